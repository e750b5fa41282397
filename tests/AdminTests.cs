/*
 * Drives sign-in and the password-change page through Browser against the shared running Site. A
 * good sign-in lands on the frame page and a bad one stays on the login page. A staff account is
 * sent to Err=2 when it opens a page it has no right to. Password changes are checked for each
 * refusal, then for success, the log row and the forced new sign-in.
 */
using Xunit;

/// <summary>Sign-in, rights and the password change (administrator/admin.aspx).</summary>
[Collection("site")]
public class AdminTests(Site site)
{
    [Fact]
    public void SignInLandsOnFrameMainAndWrongPasswordIsRefused()
    {
        var browser = site.SignIn();
        Assert.EndsWith("/admin/FrameMain.aspx", browser.Url.AbsolutePath);
        Assert.Contains("Base/Message.aspx", browser.Html);

        var wrong = site.SignIn("admin", "wrong");
        Assert.EndsWith("/adminlogin.aspx", wrong.Url.AbsolutePath);
        Assert.Contains("用户名或密码错误", wrong.Html);
        // A refused sign-in leaves no session, so asking for the frame page directly is sent back
        // to the login page.
        wrong.Get("admin/FrameMain.aspx");
        Assert.EndsWith("/adminlogin.aspx", wrong.Url.AbsolutePath);
    }

    [Fact]
    public void PageWithoutRightSendsToFrameMainErr2()
    {
        var staff = site.SignIn("staff", "staff888");
        staff.Get("admin/Base/BaseTable.aspx?type=09");
        Assert.Equal("/admin/FrameMain.aspx?Err=2", staff.Url.PathAndQuery);
        Assert.Contains("没有访问该页面的权限", staff.Html);
    }

    string ChangePassword(Browser browser, string old, string new1, string new2)
    {
        browser.Get("administrator/admin.aspx");
        // Loads the form first so its hidden fields, such as view state, are posted along with the
        // three values.
        return browser.Post(new() { ["oldPassword"] = old, ["newPassword"] = new1, ["newPassword2"] = new2 }, "BtnArchive");
    }

    [Fact]
    public void PasswordChangeIsRefusedWhenShortUnlikeOrOldWrong()
    {
        var browser = site.SignIn("staff", "staff888");
        Assert.Contains("登录密码必须大于五个字串", ChangePassword(browser, "staff888", "12345", "12345"));
        Assert.Contains("两次密码不一至", ChangePassword(browser, "staff888", "123456", "654321"));
        Assert.Contains("原始密码错误", ChangePassword(browser, "wrong1", "123456", "123456"));
        // Signing in with the unchanged password proves that none of the refused attempts altered
        // it.
        Assert.EndsWith("/admin/FrameMain.aspx", site.SignIn("staff", "staff888").Url.AbsolutePath);
    }

    [Fact]
    public void PasswordChangeLogsAndSendsBackToSignIn()
    {
        var browser = site.SignIn("staff", "staff888");
        Assert.Contains("密码修改成功", ChangePassword(browser, "staff888", "newpass1", "newpass1"));
        Assert.Contains("top.location.href='../adminlogin.aspx'", browser.Html);
        Assert.Contains("2|修改登录密码", Site.Sqlite("SELECT UserId, LogText FROM Logs"));
        Assert.EndsWith("/adminlogin.aspx", site.SignIn("staff", "staff888").Url.AbsolutePath);
        var again = site.SignIn("staff", "newpass1");
        Assert.EndsWith("/admin/FrameMain.aspx", again.Url.AbsolutePath);
        // Puts the original password back, because the Site and its database are shared with the
        // other classes in the collection.
        ChangePassword(again, "newpass1", "staff888", "staff888");
        Assert.Contains("密码修改成功", again.Html);
    }
}
