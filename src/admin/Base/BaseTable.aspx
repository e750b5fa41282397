<%@ Page Language="C#" Inherits="admin_Base_BaseTable" %>
<%@ Register TagPrefix="uc" TagName="CurrTool" Src="~/admin/Controls/CurrTool_Panel.ascx" %>
<%@ Register TagPrefix="uc" TagName="CurrImage" Src="~/admin/Controls/CurrImage_Panel.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>基础数据</title>
<script type="text/javascript">function onlyNumAndD(o) { o.value = o.value.replace(/[^\d.]/g, ''); }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc:CurrTool ID="CurrTool1" runat="server" Title="基础数据管理" />
<uc:CurrImage ID="CurrImage1" runat="server" Title="管理基础数据" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
类别：<asp:DropDownList ID="DropBaseType" runat="server" AutoPostBack="true" DataTextField="TypeName" DataValueField="BaseType" OnSelectedIndexChanged="DropBaseType_SelectedIndexChanged" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged" SelectedItemStyle-BackColor="#FFEEBB">
<Columns>
<asp:ButtonColumn CommandName="Select" Text="选择" />
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:Literal ID="Uid" runat="server" Visible="false" Text='<%# Eval("Bid") %>' /><asp:Literal ID="LitSort" runat="server" Text='<%# Eval("Sort") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="BaseName" HeaderText="名称" />
<asp:BoundColumn DataField="BaseNo" HeaderText="编号" />
<asp:BoundColumn DataField="BaseType" HeaderText="类别项" />
<asp:BoundColumn DataField="TypeName" HeaderText="类别名称" />
<asp:BoundColumn DataField="BaseMemo" HeaderText="备注" />
</Columns>
</asp:DataGrid>
<table>
<tr id="trBaseType" runat="server"><td><asp:Literal ID="LitBaseType" runat="server" Text="类别项" /></td><td><asp:TextBox ID="BaseType" runat="server" /></td></tr>
<tr id="trTypeName" runat="server"><td><asp:Literal ID="LitTypeName" runat="server" Text="类别名称" /></td><td><asp:TextBox ID="txtTypeName" runat="server" /></td></tr>
<tr><td><asp:Literal ID="LitBaseName" runat="server" Text="名称" /></td><td><asp:TextBox ID="BaseName" runat="server" /></td></tr>
<tr><td><asp:Literal ID="LitBaseNo" runat="server" Text="编号" /></td><td><asp:TextBox ID="BaseNo" runat="server" /></td></tr>
<tr><td><asp:Literal ID="LitBaseMemo" runat="server" Text="备注" /></td><td><asp:TextBox ID="BaseMemo" runat="server" TextMode="MultiLine" /><asp:Label ID="lbBaseMemo" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtSort" runat="server" /></td></tr>
</table>
<asp:HiddenField ID="hidId" runat="server" /><asp:HiddenField ID="hidUserCard" runat="server" /><asp:HiddenField ID="hidParentClassCards" runat="server" />
<asp:Button ID="BtnInsert" runat="server" Text="增加" OnClick="BtnInsert_Click" />
<asp:Button ID="BtnEdit" runat="server" Text="修改" OnClick="BtnEdit_Click" />
<asp:Button ID="BtnDelete" runat="server" Text="删除" OnClick="BtnDelete_Click" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
