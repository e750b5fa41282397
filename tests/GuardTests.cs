/*
 * Checks that the licence page rejects a code without storing it. It also checks that the
 * system-variables page stays refused, even with an admin query value.
 */
using Xunit;

/// <summary>The licence code (admin/Base/assembly.aspx) and system variables (admin/Base/Server_var.aspx) stay guarded.</summary>
[Collection("site")]
public class GuardTests(Site site)
{
    [Fact]
    public void LicenceServerStandInRefusesAndNothingIsStored()
    {
        var browser = site.SignIn();
        browser.Get("admin/Base/assembly.aspx");
        browser.Post(new() { ["txtassembly"] = "ABCD-1234" }, "button1");
        Assert.Contains("授权码错误", browser.Html);
        // sqlite3 prints the two columns joined by a bar: an empty assembly value and IsAss 0.
        Assert.Equal("|0", Site.Sqlite("SELECT assembly, IsAss FROM webBase"));
        Assert.DoesNotContain("ABCD-1234", browser.Get("admin/Base/assembly.aspx"));
    }

    [Fact]
    public void SystemVariablesAreAValueAddedService()
    {
        var browser = site.SignIn();
        Assert.Contains("此项为增值服务", browser.Get("admin/Base/Server_var.aspx"));
        Assert.Contains("此项为增值服务", browser.Get("admin/Base/Server_var.aspx?admin=admin888"));
    }
}
