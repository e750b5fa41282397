/*
 * Emits alert, redirect and confirm scripts for the page handling the current request. Register
 * uses ScriptManager when the page has one, so the script also runs after an UpdatePanel partial
 * postback, and uses ClientScript otherwise; Quote makes every message and URL an encoded
 * JavaScript string literal.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SengGuipin
{
    /// <summary>
    /// 输出客户端脚本（UpdatePanel局部回发时也输出）
    /// </summary>
    public class clsJavaScript
    {
        static void Register(string script)
        {
            Page page = (Page)HttpContext.Current.Handler;
            if (ScriptManager.GetCurrent(page) != null)
            {
                // The script text is also its key, so the same script registered twice in one
                // request is emitted once.
                ScriptManager.RegisterStartupScript(page, typeof(Page), script, script, true);
            }
            else
            {
                page.ClientScript.RegisterStartupScript(typeof(Page), script, script, true);
            }
        }
        static string Quote(string msg)
        {
            return "'" + HttpUtility.JavaScriptStringEncode(msg) + "'";
        }
        public static void Show(string msg)
        {
            Register("alert(" + Quote(msg) + ");");
        }
        public static void ShowAndRedirect(string msg, string url)
        {
            Register("alert(" + Quote(msg) + ");location.href=" + Quote(url) + ";");
        }
        public static void ShowAndTopRedirect(string msg, string url)
        {
            Register("alert(" + Quote(msg) + ");top.location.href=" + Quote(url) + ";");
        }
        /// <summary>
        /// 点击时先确认
        /// </summary>
        public static void ShowConfirm(WebControl control, string msg)
        {
            control.Attributes["onclick"] = "return confirm(" + Quote(msg) + ");";
        }
    }
}
