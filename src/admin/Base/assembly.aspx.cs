/*
 * Binds this site to a licence code by asking a remote service. Page_Load shows any stored code.
 * run1 sends the site's host name and the entered code. A reply of "1" stores the code and sets
 * IsAss, and "0" reports a wrong code and reloads the page. Any other reply is shown as it is.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using mttShopBL;
using SengGuipin;
/// <summary>
/// 授权码验证
/// </summary>
public partial class admin_Base_assembly : conn, IRequiresSessionState
{
    protected Admin_Controls_CurrTool_Panel CurrTool1;
    protected ScriptManager ScriptManager1;
    protected TextBox txtassembly;
    protected Button button1;
    protected UpdatePanel UpdatePanel1;

    clsCookie cookie = new clsCookie();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            System.Data.DataTable dt = BLwebBase.getDtb("GetAssemTn", "", "assembly");
            if (dt == null) { return; }
            if (dt.Rows.Count > 0)
            {
                txtassembly.Text = dt.Rows[0][0].ToString();
            }
        }
    }
    protected void run1(object sender, EventArgs e)
    {
        //取得域名
        string url = Request.Url.AbsoluteUri;
        string[] urlArr = url.Split('/');
        //查看端口号
        url = urlArr[2];
        if (url.IndexOf(":") > -1)
        {
            string[] urlArr2 = url.Split(':');
            url = urlArr2[0];
        }
        url = url.ToLower().Replace("www.", "");
        string AssNo = txtassembly.Text;
        string htm = Acquisition.getRemoteHtml.GetHtml("http://www.license-host.example/AssWeb.aspx?eName=" + url + "&AssNo=" + AssNo, "utf-8");
        // Only the exact replies "1" and "0" are recognised; anything else, such as an error text,
        // is passed through to the user.
        if (htm == "1")
        {//邦定成功
            Md_webBase web = new Md_webBase();
            web.IsAss = true;
            web.assembly = AssNo ;
            BLwebBase.Update(web, "");
            clsJavaScript.Show("感谢使用正版！");
        }
        else if (htm == "0")
        {//邦定出错
            clsJavaScript.ShowAndRedirect("授权码错误，如有疑问请登录vendor.example并询问", "assembly.aspx");
        }
        else
        {//邦定失败
            clsJavaScript.Show(htm);
        }
    }
}
