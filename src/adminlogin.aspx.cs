/*
 * Finds the UserInfo row matching the name and the MD5 password hash, stores its Uid in session as
 * LoginUid and opens the admin frame.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using mttShopBL;
using SengGuipin;

/// <summary>
/// 后台登录
/// </summary>
public partial class adminlogin : Page
{
    protected TextBox UserName;
    protected TextBox Upwd;
    protected Button BtnLogin;

    protected void BtnLogin_Click(object sender, EventArgs e)
    {
        // Doubled quotes keep the name inside its SQL literal; the password is compared as its MD5
        // hex digest.
        string sqlWhere = " WHERE UserName='" + UserName.Text.Replace("'", "''") + "' AND Upwd='" + clsCommon.strMd5(Upwd.Text) + "'";
        DataTable dtbUser = BLUserInfo.getDtb("LoginTn", sqlWhere, "Uid");
        if (dtbUser == null) { return; }
        if (dtbUser.Rows.Count == 0)
        {
            clsJavaScript.Show("用户名或密码错误!");
            return;
        }
        Session["LoginUid"] = dtbUser.Rows[0][0].ToString();
        Response.Redirect("admin/FrameMain.aspx");
    }
}
