<%@ Page Language="C#" Inherits="admin_Base_pay" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>在线支付</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>支付宝账号：</td><td><asp:TextBox ID="txtpayNo" runat="server" /></td></tr>
<tr><td>合作者身份(PID)：</td><td><asp:TextBox ID="txtpayId" runat="server" /></td></tr>
<tr><td>安全校验码(Key)：</td><td><asp:TextBox ID="txtpayPwd" runat="server" TextMode="Password" />（不修改请留空）</td></tr>
</table>
<asp:Button ID="BtnArchive" runat="server" Text="保存" OnClick="BtnArchive_Click" />
</form>
</body>
</html>
