/*
 * Sets menu rights for a staff member through the rights page, then checks that the staff account
 * can open only the granted page. A second test checks that picking a member in one session shows
 * that member's stored rights, even while another session switches the group.
 */
using Xunit;

/// <summary>Menu rights of a staff member (admin/Base/StaffRight.aspx).</summary>
[Collection("site")]
public class StaffRightTests(Site site)
{
    [Fact]
    public void GivenRightOpensThatPageOnly()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/StaffRight.aspx");
        Assert.Contains("id=\"chkFisrt_1_10_12\"", browser.Html);
        // Choosing group A01 posts back automatically; the staff account becomes selected and no
        // rights are ticked yet.
        browser.PostBack("DropHeadFlag", new() { ["DropHeadFlag"] = "A01" });
        Assert.Contains("<option selected=\"selected\" value=\"2\">staff</option>", browser.Html);
        Assert.DoesNotContain("checked=", browser.Html);

        // hidRight carries the ticked menu ids posted as the new rights, here only 12.
        browser.Post(new() { ["hidRight"] = "12" }, "BtnArchive");
        Assert.Contains("权限修改成功", browser.Html);
        browser.Get("admin/Base/StaffRight.aspx");
        Assert.Contains("value=\"12\" checked=\"ckecked\"", browser.Html);
        Assert.Contains("<option selected=\"selected\" value=\"A01\">", browser.Html);

        var staff = site.SignIn("staff", "staff888");
        staff.Get("admin/Base/Message.aspx");
        Assert.EndsWith("/admin/Base/Message.aspx", staff.Url.AbsolutePath);
        staff.Get("admin/Base/BaseTable.aspx?type=08");
        Assert.Equal("/admin/FrameMain.aspx?Err=2", staff.Url.PathAndQuery);
    }

    [Fact]
    public void AnotherAdminsGroupDoesNotReachThisPage()
    {
        // Inserts a member straight into the database under group A00, with right 13 stored in
        // MemuRight.
        Site.Sqlite("INSERT INTO UserInfo(UserName, Upwd, HeadFlag, MemuRight) VALUES ('kefu', '', 'A00', ',admin,13,')");
        var browser = site.SignIn();
        browser.Get("admin/Base/StaffRight.aspx");
        var other = site.SignIn();
        other.Get("admin/Base/StaffRight.aspx");
        other.PostBack("DropHeadFlag", new() { ["DropHeadFlag"] = "A01" });
        // The member's id comes from the database, since it was assigned on insert.
        browser.PostBack("DropStaffList", new() { ["DropStaffList"] = Site.Sqlite("SELECT Uid FROM UserInfo WHERE UserName='kefu'") });
        Assert.Contains("value=\"13\" checked=\"ckecked\"", browser.Html);
    }
}
