/*
 * Changes the logged-in user's password. The new password must pass length and match checks. The
 * old one is verified by looking up the session's Uid together with the MD5 of the typed old
 * password. The MD5 of the new password is then stored, the change is logged and the top window is
 * sent to the login page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using mttShopBL;
using SengGuipin;
public partial class administrator_admin : conn
{
    clsCookie cookie = new clsCookie();
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    protected void run1(object sender, EventArgs e)
    {
        // Anything under 6 characters is rejected, so 6 is the minimum length.
        if(newPassword.Text.Length<6)
        {
            clsJavaScript.Show("登录密码必须大于五个字串!");
            return;
        }
        if (newPassword.Text != newPassword2.Text)
        {
            clsJavaScript.Show("两次密码不一至!");
            return;
        }
        string Upwd = clsCommon.strMd5(oldPassword.Text);
        string sqlWhere = " WHERE Uid=" + Session["LoginUid"].ToString() + " AND Upwd='" + Upwd + "'";
        DataTable dtbAdmin = BLUserInfo.getDtb("adminTn", sqlWhere, "Uid");
        // A null result ends the method without any message.
        if (dtbAdmin == null) { return; }
        if(dtbAdmin.Rows.Count==0)
        {
            clsJavaScript.Show("原始密码错误!");
            return;
        }

        Upwd = clsCommon.strMd5(newPassword.Text);
        sqlWhere = " WHERE Uid=" + Session["LoginUid"].ToString();
        Md_UserInfo mtUser = new Md_UserInfo();
        mtUser.Upwd = Upwd;
        BLUserInfo.Update(mtUser, sqlWhere);
        addLogs("修改登录密码",0);
        clsJavaScript.ShowAndTopRedirect("密码修改成功，请重新登录本系统", "../adminlogin.aspx");
    }
}
