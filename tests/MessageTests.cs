/*
 * Lists guest-book messages through the page's list and pager. The first page shows ten messages,
 * newest first. A row's delete button removes that message, and the pager's next and first buttons
 * move between the two pages.
 */
using Xunit;

/// <summary>Guest-book messages (admin/Base/Message.aspx).</summary>
[Collection("site")]
public class MessageTests(Site site)
{
    /// <summary>
    /// Counts shown messages by the names of their delete buttons, one per row.
    /// </summary>
    static int Count(string html) => html.Split("$btnDelete").Length - 1;

    [Fact]
    public void ListsNewestFirstAndDeletesThePickedMessage()
    {
        var browser = site.SignIn();
        string html = browser.Get("admin/Base/Message.aspx");
        Assert.True(html.IndexOf("留言12<") < html.IndexOf("留言11<"));
        Assert.Contains("confirm(&#39;确认删除此留言！", html);
        Assert.Equal(10, Count(html));

        browser.PostBack("ctl00$ContentPlaceHolder1$MessageList$ctl01$btnDelete");
        Assert.DoesNotContain("留言11<", browser.Html);
        Assert.Contains("留言12<", browser.Html);
        // A fresh load confirms the delete reached the database, not just the posted-back page.
        Assert.DoesNotContain("留言11<", browser.Get("admin/Base/Message.aspx"));
    }

    [Fact]
    public void PagerMovesBetweenPages()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/Message.aspx");
        // The pager buttons are reached by their full nested control names inside the content
        // placeholder.
        browser.PostBack("ctl00$ContentPlaceHolder1$FenYe1$btnNext");
        Assert.Contains("第2/2页", browser.Html);
        Assert.Contains("留言1<", browser.Html);
        Assert.DoesNotContain("留言12<", browser.Html);

        browser.PostBack("ctl00$ContentPlaceHolder1$FenYe1$btnFirst");
        Assert.Contains("第1/2页", browser.Html);
        Assert.Contains("留言12<", browser.Html);
    }
}
