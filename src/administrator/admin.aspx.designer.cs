// 页面控件的声明
public partial class administrator_admin
{
    protected global::System.Web.UI.WebControls.TextBox oldPassword;
    protected global::System.Web.UI.WebControls.TextBox newPassword;
    protected global::System.Web.UI.WebControls.TextBox newPassword2;
}
