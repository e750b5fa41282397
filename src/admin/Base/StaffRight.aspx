<%@ Page Language="C#" Inherits="admin_Base_StaffRight" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>员工权限</title>
<style type="text/css">.itemList { margin-left: 20px; }</style>
<script type="text/javascript">
function boxes() { return document.querySelectorAll("input[id^='chkFisrt_']"); }
// 勾选或清除一个菜单下的全部菜单
function RigthSelect(box) {
    var all = boxes();
    for (var i = 0; i < all.length; i++) { if (all[i].id.indexOf(box.id + "_") == 0) { all[i].checked = box.checked; } }
}
// 保存前把勾选的菜单编号以逗号分隔放入hidRight
function SaveRight() {
    var all = boxes(), ids = [];
    for (var i = 0; i < all.length; i++) { if (all[i].checked) { ids.push(all[i].value); } }
    document.getElementById("hidRight").value = ids.join(",");
}
</script>
</head>
<body>
<form id="form1" runat="server">
员工组：<asp:DropDownList ID="DropHeadFlag" runat="server" AutoPostBack="true" DataTextField="BaseName" DataValueField="BaseNo" OnSelectedIndexChanged="DropHeadFlag_SelectedIndexChanged" />
员工：<asp:DropDownList ID="DropStaffList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropStaffList_SelectedIndexChanged" />
<asp:Literal ID="LitRight" runat="server" />
<input type="hidden" id="hidRight" name="hidRight" />
<asp:Button ID="BtnArchive" runat="server" Text="保存" OnClientClick="SaveRight()" OnClick="BtnArchive_Click" />
</form>
</body>
</html>
