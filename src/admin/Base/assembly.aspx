<%@ Page Language="C#" Inherits="admin_Base_assembly" %>
<%@ Register TagPrefix="uc" TagName="CurrTool" Src="~/admin/Controls/CurrTool_Panel.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>授权码</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc:CurrTool ID="CurrTool1" runat="server" Title="邦定授权码" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
授权码：<asp:TextBox ID="txtassembly" runat="server" Width="300" />
<asp:Button ID="button1" runat="server" Text="邦定" OnClick="run1" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
