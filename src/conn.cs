/*
 * Base page for admin pages: OnInit redirects any request without LoginUid in session to the login
 * page, which ends the response, and the helpers use that Uid to check menu rights and to write
 * log rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using mttShopBL;

/// <summary>
/// 后台页面的基类：未登录转到登录页，权限、日志、网站设置
/// </summary>
public class conn : Page
{
    protected override void OnInit(EventArgs e)
    {
        if (Session["LoginUid"] == null)
        {
            Response.Redirect("~/adminlogin.aspx");
        }
        base.OnInit(e);
    }
    /// <summary>
    /// 登录用户是否有此网址（小写，去掉/admin/）所在菜单的权限
    /// </summary>
    public bool UserRight(string url)
    {
        DataTable dtbUser = BLUserInfo.getDtb("UserRight", " WHERE Uid=" + Session["LoginUid"], "MemuRight");
        if (dtbUser == null || dtbUser.Rows.Count == 0) { return false; }
        string right = dtbUser.Rows[0][0].ToString();
        DataTable dtbMenu = BLMenuInfo.getDtb("UserRight", " WHERE Url<>''", "Uid,Url");
        foreach (DataRow row in dtbMenu.Rows)
        {
            // Menu Uids are matched as ",Uid,", so the stored rights must start and end with
            // commas: rights ",3,7," allow menu 7 when its lowercased Url, say goods/, prefixes
            // url.
            if (url.StartsWith(row[1].ToString().ToLower()) && right.IndexOf("," + row[0] + ",") > -1)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 记录操作日志
    /// </summary>
    public void addLogs(string text, int type)
    {
        SqlHelper.Execute("INSERT INTO Logs(UserId,LogText,LogType,LogTime) VALUES(@p0,@p1,@p2,@p3)",
            new ArrayList(new object[] { Session["LoginUid"], text, type, DateTime.Now }));
    }
    /// <summary>
    /// 网站设置
    /// </summary>
    public DataTable webBase()
    {
        return BLwebBase.getDtb("webBase", "", "*");
    }
}
