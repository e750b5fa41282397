<%@ Page Language="C#" Inherits="adminlogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>后台登录</title></head>
<body>
<form id="form1" runat="server">
<div class="login">
<h2>商城后台管理</h2>
<p>用户名：<asp:TextBox ID="UserName" runat="server" /></p>
<p>密　码：<asp:TextBox ID="Upwd" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="BtnLogin" runat="server" Text="登录" OnClick="BtnLogin_Click" /></p>
</div>
</form>
</body>
</html>
