/*
 * Only holds a title and a tip set by the hosting page.
 */
using System.Web.UI;

/// <summary>
/// 页面的标题与提示
/// </summary>
public partial class Admin_Controls_CurrImage_Panel : UserControl
{
    public string Title { get; set; }
    public string Tips { get; set; }
}
