// 页面控件的声明
public partial class admin_Base_StaffRight
{
    protected global::System.Web.UI.WebControls.DropDownList DropHeadFlag;
    protected global::System.Web.UI.WebControls.DropDownList DropStaffList;
    protected global::System.Web.UI.WebControls.Literal LitRight;
    protected global::System.Web.UI.WebControls.Button BtnArchive;
}
