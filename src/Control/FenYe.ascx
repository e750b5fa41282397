<%@ Control Language="C#" Inherits="Control_FenYe" %>
<div class="FenYe">
<asp:LinkButton ID="btnFirst" runat="server" CommandArgument="first" OnCommand="Go">首页</asp:LinkButton>
<asp:LinkButton ID="btnPrev" runat="server" CommandArgument="prev" OnCommand="Go">上一页</asp:LinkButton>
<asp:LinkButton ID="btnNext" runat="server" CommandArgument="next" OnCommand="Go">下一页</asp:LinkButton>
<asp:LinkButton ID="btnLast" runat="server" CommandArgument="last" OnCommand="Go">尾页</asp:LinkButton>
<asp:Literal ID="LitPage" runat="server" />
</div>
