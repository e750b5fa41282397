/*
 * Keeps named strings in the current session, readable within the same request; CkeSession returns
 * this same object, and an unset name reads as null.
 */
using System.Web;

namespace SengGuipin
{
    /// <summary>
    /// 记住用户的选择（存于会话，同一请求内设了即可读回）
    /// </summary>
    public class clsCookie
    {
        public clsCookie CkeSession { get { return this; } }
        public string this[string name]
        {
            get { return (string)HttpContext.Current.Session[name]; }
        }
        public void AddCkeSession(string name, string value)
        {
            HttpContext.Current.Session[name] = value;
        }
    }
}
