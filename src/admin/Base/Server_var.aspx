<%@ Page Language="C#" Inherits="admin_Base_Server_var" %>
<%@ Register TagPrefix="uc" TagName="CurrTool" Src="~/admin/Controls/CurrTool_Panel.ascx" %>
<%@ Register TagPrefix="uc" TagName="CurrImage" Src="~/admin/Controls/CurrImage_Panel.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>系统变量</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc:CurrTool ID="CurrTool1" runat="server" Title="系统变量" />
<uc:CurrImage ID="CurrImage1" runat="server" Title="管理系统变量" Tips="按值的类型修改系统变量！" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" OnEditCommand="EditData" OnCancelCommand="CancelEdit" OnUpdateCommand="UpdateData" OnItemDataBound="itemDb">
<Columns>
<asp:TemplateColumn HeaderText="编号"><ItemTemplate>
<asp:Literal ID="Uid" runat="server" Visible="false" Text='<%# Eval("Uid") %>' /><asp:Literal ID="VarCode" runat="server" Text='<%# Eval("VarCode") %>' />
<asp:Literal ID="ValueType" runat="server" Visible="false" Text='<%# Eval("ValueType") %>' /><asp:Literal ID="Choose_Value" runat="server" Visible="false" Text='<%# Eval("Choose_Value") %>' />
</ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="VarName" HeaderText="名称" ReadOnly="true" />
<asp:TemplateColumn HeaderText="值"><ItemTemplate>
<asp:Literal ID="LitVarValue" runat="server" Text='<%# Eval("VarValue") %>' /><asp:TextBox ID="txtVarValue" runat="server" Visible="false" /><asp:DropDownList ID="DropVarValue" runat="server" Visible="false" />
</ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
<asp:BoundColumn DataField="ValueType" HeaderText="值类型" Visible="false" />
<asp:BoundColumn DataField="Choose_Value" HeaderText="选择项" Visible="false" />
</Columns>
</asp:DataGrid>
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
