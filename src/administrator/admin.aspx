<%@ Page Language="C#" Inherits="administrator_admin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改登录密码</title></head>
<body>
<form id="form1" runat="server">
<table class="form">
<tr><td>原始密码：</td><td><asp:TextBox ID="oldPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox ID="newPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码：</td><td><asp:TextBox ID="newPassword2" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button ID="BtnArchive" runat="server" Text="修改密码" OnClick="run1" /></td></tr>
</table>
</form>
</body>
</html>
