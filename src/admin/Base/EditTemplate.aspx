<%@ Page Language="C#" Inherits="admin_Base_EditTemplate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>模板编辑</title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged" SelectedItemStyle-BackColor="#FFEEBB">
<Columns>
<asp:ButtonColumn CommandName="Select" Text="编辑" />
<asp:BoundColumn DataField="FileTime" HeaderText="修改时间" />
<asp:BoundColumn DataField="FileName" HeaderText="文件名" />
</Columns>
</asp:DataGrid>
<asp:TextBox ID="txtFile" runat="server" TextMode="MultiLine" Rows="25" Columns="100" />
<br /><asp:Button ID="BtnArchive" runat="server" Text="保存" OnClick="BtnArchive_Click" />
</form>
</body>
</html>
