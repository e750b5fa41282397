/*
 * Only holds a title string for the current-location bar.
 */
using System.Web.UI;

/// <summary>
/// 页面顶部的当前位置栏
/// </summary>
public partial class Admin_Controls_CurrTool_Panel : UserControl
{
    public string Title { get; set; }
}
