/*
 * Exercises the base-data page by its type query value. It covers picking a grid row, editing,
 * inserting and deleting entries, and the form's validation messages. It also checks the group
 * split of type 02 and the refusal shown when no type is given.
 */
using Xunit;

/// <summary>Base data by type (admin/Base/BaseTable.aspx).</summary>
[Collection("site")]
public class BaseTableTests(Site site)
{
    /// <summary>
    /// Builds a row's select-link postback target from a shifted, two-digit index; Row(1) gives
    /// DataGrid1$ctl02$ctl00.
    /// </summary>
    static string Row(int index) => $"DataGrid1$ctl{index + 1:00}$ctl00";

    [Fact]
    public void PickAddEditDeleteInTypedMode()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/BaseTable.aspx?type=08");
        Assert.Contains("物流公司信息管理", browser.Html);
        Assert.Contains("value=\"顺丰速运\"", browser.Html);
        Assert.DoesNotContain("name=\"BaseType\"", browser.Html);

        // Picking a row fills the form with that entry, so the edit that follows changes it rather
        // than adding one.
        browser.PostBack(Row(1));
        Assert.Contains("value=\"中通快递\"", browser.Html);

        browser.Post(new() { ["BaseName"] = "圆通速递" }, "BtnEdit");
        Assert.Contains("value=\"圆通速递\"", browser.Html);
        Assert.DoesNotContain("中通快递", browser.Html);

        browser.Post(new() { ["BaseName"] = "韵达快递", ["BaseNo"] = "03", ["txtSort"] = "3" }, "BtnInsert");
        Assert.Contains("<td>韵达快递</td><td>03</td>", browser.Html);

        // Reloads the page to clear the current pick before the newly inserted entry is picked and
        // deleted.
        browser.Get("admin/Base/BaseTable.aspx?type=08");
        browser.PostBack(Row(2));
        browser.Post(new(), "BtnDelete");
        Assert.DoesNotContain("韵达快递", browser.Html);
        Assert.Contains("圆通速递", browser.Html);
    }

    [Fact]
    public void RulesGuardTheForm()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/BaseTable.aspx?type=10");
        // The delete is refused because it would remove the last entry of type 10, and the reload
        // confirms the entry is still there.
        Assert.Contains("最后一条数据请勿删除", browser.Post(new(), "BtnDelete"));
        Assert.Contains("广东", browser.Get("admin/Base/BaseTable.aspx?type=10"));
        Assert.Contains("请输入“名称项”", browser.Post(new() { ["BaseName"] = "" }, "BtnInsert"));

        // For type 02, group=0 and group=1 show separate sets of entries, and each hides the
        // other's.
        browser.Get("admin/Base/BaseTable.aspx?type=02&group=0");
        Assert.Contains("VIP会员", browser.Html);
        Assert.DoesNotContain("客服", browser.Html);
        Assert.Contains("会员折扣输入错误", browser.Post(new() { ["BaseMemo"] = "九折" }, "BtnEdit"));
        Assert.Contains("会员编号前面请不要输入", browser.Post(new() { ["BaseNo"] = "A09", ["BaseMemo"] = "0.8" }, "BtnInsert"));

        browser.Get("admin/Base/BaseTable.aspx?type=02&group=1");
        Assert.Contains("客服", browser.Html);
        Assert.DoesNotContain("VIP会员", browser.Html);
        Assert.Contains("员工组编辑前面请先输入", browser.Post(new() { ["BaseNo"] = "B01" }, "BtnInsert"));
        // A refused insert must leave nothing stored.
        Assert.DoesNotContain("B01", browser.Get("admin/Base/BaseTable.aspx?type=02&group=1"));
    }

    [Fact]
    public void WithoutTypeItIsAValueAddedService()
    {
        var browser = site.SignIn();
        Assert.Contains("此项为增值服务", browser.Get("admin/Base/BaseTable.aspx"));
        // An extra admin query value does not unlock the page.
        Assert.Contains("此项为增值服务", browser.Get("admin/Base/BaseTable.aspx?admin=admin888"));
    }
}
