// 页面控件的声明
public partial class admin_Base_fdqq
{
    protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
}
