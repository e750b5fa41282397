// 页面控件的声明
public partial class admin_Base_pay
{
    protected global::System.Web.UI.WebControls.TextBox txtpayId;
    protected global::System.Web.UI.WebControls.TextBox txtpayNo;
    protected global::System.Web.UI.WebControls.TextBox txtpayPwd;
}
