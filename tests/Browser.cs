using System.Net;
using System.Text.RegularExpressions;

// Registering and saving drafts take the next free id, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>Drives the site that run.sh serves as a browser would: cookies, GETs and postbacks.</summary>
public class Browser
{
    readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/")
    };

    /// <summary>Where the last answer came from, after redirects.</summary>
    public string Location = "";

    public string Page = "";

    public string Get(string url) => Answer(client.GetAsync(url).Result);

    /// <summary>Posts the last page's form back to its own URL, with its hidden fields and the given ones;
    /// a value that names an existing file is sent as that file, under its name alone.</summary>
    public string PostBack(params (string Name, string Value)[] fields)
    {
        var form = new MultipartFormDataContent();
        foreach (Match hidden in Regex.Matches(Page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            form.Add(new StringContent(WebUtility.HtmlDecode(hidden.Groups[2].Value)), hidden.Groups[1].Value);
        foreach (var (name, value) in fields)
            if (File.Exists(value))
                form.Add(new ByteArrayContent(File.ReadAllBytes(value)), name, Path.GetFileName(value));
            else
                form.Add(new StringContent(value), name);
        return Answer(client.PostAsync(Location, form).Result);
    }

    string Answer(HttpResponseMessage response)
    {
        Location = response.RequestMessage!.RequestUri!.PathAndQuery;
        return Page = response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>Registers a new user through Register.aspx and logs in with it.</summary>
    public static Browser LoggedIn(out string name)
    {
        const string password = "secret";
        var browser = new Browser();
        name = "user" + Guid.NewGuid().ToString("N")[..10];
        browser.Get("Register.aspx");
        browser.PostBack(("txtRegName", name), ("txtPwd", password), ("txtRePwd", password), ("btnAdd", "注册"));
        browser.Get($"Login.aspx?name={name}&pass={password}");
        return browser;
    }
}
