// 页面控件的声明
public partial class admin_Base_EditTemplate
{
    protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
    protected global::System.Web.UI.WebControls.TextBox txtFile;
}
