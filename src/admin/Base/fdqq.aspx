<%@ Page Language="C#" Inherits="admin_Base_fdqq" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>在线客服</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="BtnInsert" runat="server" Text="增加客服" OnClick="BtnInsert_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" OnEditCommand="EditData" OnCancelCommand="CancelEdit" OnUpdateCommand="UpdateData" OnDeleteCommand="DataGrid1_DeleteCommand" OnItemDataBound="itemDb">
<Columns>
<asp:TemplateColumn HeaderText="名称"><ItemTemplate>
<asp:Literal ID="Uid" runat="server" Visible="false" Text='<%# Eval("Uid") %>' />
<asp:Literal ID="Litqqname" runat="server" Text='<%# Eval("qqName") %>' /><asp:TextBox ID="txtqqname" runat="server" Visible="false" />
</ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="号码"><ItemTemplate>
<asp:Literal ID="LitqqNo" runat="server" Text='<%# Eval("qqNo") %>' /><asp:TextBox ID="txtqqNo" runat="server" Visible="false" />
</ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="类型"><ItemTemplate>
<asp:Literal ID="Litstype" runat="server" Text='<%# Eval("stype") %>' />
<asp:DropDownList ID="dropstype" runat="server" Visible="false"><asp:ListItem Value="0">QQ</asp:ListItem><asp:ListItem Value="1">Skype</asp:ListItem><asp:ListItem Value="2">Msn</asp:ListItem></asp:DropDownList>
</ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" CommandName="Delete">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
