/*
 * Test harness. Site builds the web project, deletes its database and runs start.sh on three free
 * ports. It then polls the login page until it answers, and one instance is shared by every class
 * in the "site" collection. Browser keeps cookies and the last response. It scrapes the current
 * form's fields with regular expressions and posts them back, so each Post or PostBack relies on
 * an earlier request having left that form in Html.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Builds the site, starts it with start.sh on free ports from a fresh database, and stops it.
/// </summary>
public class Site : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly string Url;
    readonly Process process;

    static string FindRoot()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    static int FreePort()
    {
        // Port 0 lets the OS pick a free port; it is released at once, so the site binds it later.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public Site()
    {
        var build = Process.Start("dotnet", $"build \"{Root}/src/shop.csproj\" -v q -nologo");
        build.WaitForExit();
        Assert.Equal(0, build.ExitCode);
        // Removing the database file means the site starts from a fresh database, not the previous
        // run's data.
        File.Delete(Path.Combine(Root, "src/App_Data/shop.db"));
        var start = new ProcessStartInfo("bash", $"\"{Root}/start.sh\"") { RedirectStandardOutput = true };
        int port = FreePort();
        start.Environment["PORT"] = port.ToString();
        start.Environment["FCGI_PORT"] = FreePort().ToString();
        start.Environment["STUB_PORT"] = FreePort().ToString();
        process = Process.Start(start);
        Url = $"http://127.0.0.1:{port}/";
        using var http = new HttpClient();
        // Polls up to 120 times, 500 ms apart, about a minute; connection failures come out of
        // .Result wrapped in AggregateException.
        for (int i = 0; i < 120; i++)
        {
            try { if (http.GetAsync(Url + "adminlogin.aspx").Result.IsSuccessStatusCode) return; }
            catch (AggregateException) { }
            Thread.Sleep(500);
        }
        throw new Exception("the site did not start");
    }

    /// <summary>A browser signed in through adminlogin.aspx.</summary>
    public Browser SignIn(string user = "admin", string password = "admin888")
    {
        var browser = new Browser(Url);
        browser.Get("adminlogin.aspx");
        browser.Post(new() { ["UserName"] = user, ["Upwd"] = password }, "BtnLogin");
        return browser;
    }

    /// <summary>Reads the site's database.</summary>
    public static string Sqlite(string sql)
    {
        // The SQL sits inside double quotes on the command line, so statements use single-quoted
        // literals; sqlite3 separates columns with a bar, and the output is trimmed.
        var p = Process.Start(new ProcessStartInfo("sqlite3", $"\"{Root}/src/App_Data/shop.db\" \"{sql}\"") { RedirectStandardOutput = true });
        return p.StandardOutput.ReadToEnd().Trim();
    }

    public void Dispose()
    {
        // Sends a plain kill first, then waits up to ten seconds before killing the whole process
        // tree.
        Process.Start("kill", process.Id.ToString()).WaitForExit();
        if (!process.WaitForExit(10000)) process.Kill(true);
    }
}

/// <summary>
/// Binds one Site to every class marked with the "site" collection; xUnit runs those classes one
/// after another.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>
/// Uses pages as a browser does: posts a page's form back with its fields, hidden ones included.
/// </summary>
public class Browser
{
    readonly HttpClient http;
    public string Html = "";
    public Uri Url;

    public Browser(string root)
    {
        // The cookie container carries the session cookie across requests, so one Browser stays
        // signed in.
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(root) };
    }

    string Send(HttpRequestMessage request)
    {
        var response = http.Send(request);
        // Url is the final request URI after any redirects the handler followed, which is how
        // tests see where a request landed.
        Url = response.RequestMessage.RequestUri;
        return Html = response.Content.ReadAsStringAsync().Result;
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(http.BaseAddress, path)));

    /// <summary>
    /// Reads only double-quoted attributes; names are lowercased and values HTML-decoded, so a
    /// value with &amp;quot; inside is still read whole.
    /// </summary>
    static Dictionary<string, string> Attributes(string tag) =>
        Regex.Matches(tag, "([\\w:-]+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value.ToLower(), m => WebUtility.HtmlDecode(m.Groups[2].Value));

    /// <summary>The form's fields as the browser would post them.</summary>
    public Dictionary<string, string> Fields()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input\\s[^>]*>"))
        {
            var a = Attributes(m.Value);
            string type = a.GetValueOrDefault("type", "text");
            // Buttons are skipped so that only the one named in Post is sent, as a browser posts
            // just the clicked button.
            if (!a.ContainsKey("name") || a.ContainsKey("disabled") || type is "submit" or "button" or "image") continue;
            // Unchecked checkboxes and radios are left out, as a browser leaves them out of the
            // form data.
            if (type is "checkbox" or "radio" && !a.ContainsKey("checked")) continue;
            fields[a["name"]] = a.GetValueOrDefault("value", type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(Html, "<textarea\\s([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            fields[Attributes(m.Groups[1].Value)["name"]] = WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", ""));
        foreach (Match m in Regex.Matches(Html, "<select\\s([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var a = Attributes(m.Groups[1].Value);
            var options = Regex.Matches(m.Groups[2].Value, "<option\\s[^>]*>").Select(o => Attributes(o.Value)).ToList();
            if (a.ContainsKey("disabled") || options.Count == 0) continue;
            // A list with no selected option posts its first option's value.
            fields[a["name"]] = (options.FirstOrDefault(o => o.ContainsKey("selected")) ?? options[0])["value"];
        }
        return fields;
    }

    /// <summary>Posts the form back with these values, clicking the named button (or none: fields then carry __EVENTTARGET).</summary>
    public string Post(Dictionary<string, string> values, string button = null)
    {
        var fields = Fields();
        foreach (var kv in values) fields[kv.Key] = kv.Value;
        // WebForms picks the clicked button by its field name, so any value will do.
        if (button != null) fields[button] = "x";
        // The form's action is resolved against the current URL, so a relative action still works
        // after a redirect.
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = new FormUrlEncodedContent(fields) });
    }

    /// <summary>Posts back as a link button or an auto-postback list does.</summary>
    public string PostBack(string target, Dictionary<string, string> values = null)
    {
        values ??= new();
        // Sets __EVENTTARGET to the control that raised the postback, as the page's postback
        // script would, with no button added.
        values["__EVENTTARGET"] = target;
        values["__EVENTARGUMENT"] = "";
        return Post(values);
    }
}
