<%@ Page Language="C#" Inherits="conn" %>
<%@ Import Namespace="mttShopBL" %>
<!DOCTYPE html>
<html>
<head><title>商城后台管理</title></head>
<body>
<h2>商城后台管理</h2>
<% if (Request.QueryString["Err"] == "2") { %><p class="err">您没有访问该页面的权限！</p><% } %>
<ul>
<% foreach (System.Data.DataRow row in BLMenuInfo.getDtb("FrameMain", " WHERE Url<>'' ORDER BY BackId,Sort", "MenuName,Url").Rows) { %>
<li><a href="<%= row["Url"] %>"><%= row["MenuName"] %></a></li>
<% } %>
</ul>
</body>
</html>
