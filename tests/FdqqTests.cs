/*
 * Works the floating contact grid. Each test first inserts a blank contact and finds its row by
 * counting delete buttons. It then edits that row in place or deletes it.
 */
using Xunit;

/// <summary>Floating customer-service contacts (admin/Base/fdqq.aspx).</summary>
[Collection("site")]
public class FdqqTests(Site site)
{
    [Fact]
    public void AddEditToSkypeAndUpdate()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/fdqq.aspx");
        browser.Post(new(), "BtnInsert");
        // The delete-button count gives the row number used in the control names; a count of 3
        // gives the prefix DataGrid1$ctl03$.
        int row = browser.Html.Split("$btnDelete").Length - 1;
        string item = $"DataGrid1$ctl{row:00}$";

        browser.PostBack(item + "ctl00");
        // ctl00 enters edit mode and ctl01 cancels it, so the edit textbox must be gone
        // afterwards.
        browser.PostBack(item + "ctl01");
        Assert.DoesNotContain(item + "txtqqname", browser.Html);

        browser.PostBack(item + "ctl00");
        // In edit mode, ctl00 saves the posted values; the expected text shows the long name cut
        // short on save.
        browser.PostBack(item + "ctl00", new() { [item + "txtqqname"] = "售后客服一二三四五六七八九十壹贰叁", [item + "txtqqNo"] = "live:shop", [item + "dropstype"] = "1" });
        Assert.Contains("售后客服一二三四五六七八九十壹\n</td><td>\nlive:shop\n</td><td>\nSkype", browser.Html);

        browser.PostBack(item + "ctl00");
        Assert.Contains("<option selected=\"selected\" value=\"1\">Skype</option>", browser.Html);
        browser.PostBack(item + "ctl00");
        Assert.Contains("live:shop\n</td><td>\nSkype", browser.Html);
    }

    [Fact]
    public void DeleteRemovesTheContact()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/fdqq.aspx");
        browser.Post(new(), "BtnInsert");
        int rows = browser.Html.Split("$btnDelete").Length - 1;
        Assert.Contains("confirm(&#39;确认删除", browser.Html);
        browser.PostBack($"DataGrid1$ctl{rows:00}$btnDelete");
        Assert.Equal(rows - 1, browser.Html.Split("$btnDelete").Length - 1);
    }
}
