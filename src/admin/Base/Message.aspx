<%@ Page Language="C#" MasterPageFile="~/admin/admin.master" Inherits="admin_Base_Message" Title="留言管理" %>
<%@ Register TagPrefix="uc" TagName="CurrTool" Src="~/admin/Controls/CurrTool_Panel.ascx" %>
<%@ Register TagPrefix="uc" TagName="FenYe" Src="~/Control/FenYe.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc:CurrTool ID="CurrTool1" runat="server" Title="留言管理" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:DataList ID="MessageList" runat="server" Width="100%" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged">
<ItemTemplate>
<div class="Message">
<asp:Literal ID="Uid" runat="server" Visible="false" Text='<%# Eval("Uid") %>' />
<b><%# Eval("UserName") %></b> <%# Eval("MessTime") %>
邮箱：<%# Eval("MessMail") %> 电话：<%# Eval("MessTex") %> 手机：<%# Eval("MessMob") %>
QQ：<%# Eval("MessQQ") %> Skype：<%# Eval("MessSkype") %> Msn：<%# Eval("MessMsn") %>
<h4><%# Eval("MessText") %></h4>
<p><%# Eval("MessContent") %></p>
<asp:LinkButton ID="btnDelete" runat="server" CommandName="select">删除</asp:LinkButton>
</div>
</ItemTemplate>
</asp:DataList>
<uc:FenYe ID="FenYe1" runat="server" />
</ContentTemplate>
</asp:UpdatePanel>
</asp:Content>
