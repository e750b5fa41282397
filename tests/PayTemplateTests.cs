/*
 * Covers the payment-account form, where an empty password field keeps the stored one. Also covers
 * the template editor, which lists template files, loads a picked file into its textbox and writes
 * edits back to disk.
 */
using Xunit;

/// <summary>The payment account (admin/Base/pay.aspx) and template editing (admin/Base/EditTemplate.aspx).</summary>
[Collection("site")]
public class PayTemplateTests(Site site)
{
    [Fact]
    public void PaySavesAndAnEmptyPasswordKeepsTheStoredOne()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/pay.aspx");
        browser.Post(new() { ["txtpayNo"] = "shop@example.com", ["txtpayId"] = "2088111", ["txtpayPwd"] = "newkey" }, "BtnArchive");
        Assert.Contains("value=\"shop@example.com\"", browser.Html);
        browser.Post(new() { ["txtpayId"] = "2088222", ["txtpayPwd"] = "" }, "BtnArchive");
        Assert.Contains("value=\"2088222\"", browser.Html);
        // Read from the database because the second post sent an empty password field.
        Assert.Equal("newkey", Site.Sqlite("SELECT payPwd FROM OnlinePay"));
    }

    [Fact]
    public void TemplatePickSaveHtmlAndReadBack()
    {
        string path = Path.Combine(Site.Root, "src/templets/default/style.css");
        string indexPath = Path.Combine(Site.Root, "src/templets/default/index.html");
        // Keeps the bytes of both template files so the finally block can restore them whatever
        // the outcome.
        byte[] original = File.ReadAllBytes(path), index = File.ReadAllBytes(indexPath);
        try
        {
            var browser = site.SignIn();
            browser.Get("admin/Base/EditTemplate.aspx");
            Assert.Contains("<td>style.css</td>", browser.Html);
            browser.PostBack("DataGrid1$ctl02$ctl00");
            Assert.Contains("body { font-size: 12px; }", browser.Html);
            // A second session opens the editor between pick and save; the save below must still
            // reach the file picked in this browser.
            site.SignIn().Get("admin/Base/EditTemplate.aspx");

            string text = "<style>/* 模板 */ p { color: red; }</style>";
            browser.Post(new() { ["txtFile"] = text }, "BtnArchive");
            Assert.Contains("模板编辑成功", browser.Html);
            Assert.Equal(text, File.ReadAllText(path));
            browser.Get("admin/Base/EditTemplate.aspx");
            browser.PostBack("DataGrid1$ctl02$ctl00");
            // The textarea holds the text HTML-encoded, so the expected value is encoded the same
            // way.
            Assert.Contains(System.Net.WebUtility.HtmlEncode(text), browser.Html);
        }
        finally
        {
            File.WriteAllBytes(path, original);
            File.WriteAllBytes(indexPath, index);
        }
    }
}
