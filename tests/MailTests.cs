/*
 * Sends mail through the logged-in Index.aspx form and checks what the SMTP server stored in its
 * mail directory, matching messages by a subject that is unique to each test. Send fills the
 * compose form and posts it, and Mails and To read the stored messages back. The tests cover
 * several plain addresses, game accounts resolved to player addresses, an unknown account that
 * ends on the error page, and pages that send visitors to login.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Tests;

public class MailTests
{
    /// <summary>The mails that the SMTP server stored with this subject.</summary>
    public static List<string> Mails(string subject) =>
        Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "../../../../.run/mail/new"))
            .Select(File.ReadAllText)
            .Where(mail => mail.Contains($"\nSubject: {subject}\n"))
            .ToList();

    public static string To(string mail) => Regex.Match(mail, "\nTo: (.*)").Groups[1].Value;

    /// <summary>A file that the tests attach, and how it shows in a mail.</summary>
    public static string Attachment(out string encoded)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "附件内容");
        // The encoded form is the Base64 of the file's bytes, which is how the attachment shows
        // inside the stored mail.
        encoded = Convert.ToBase64String(File.ReadAllBytes(file));
        return file;
    }

    /// <summary>
    /// Index.aspx is reloaded first so that PostBack sends that page's hidden fields. An empty
    /// attachment goes as a plain empty field, because no file has an empty name.
    /// </summary>
    static string Send(Browser browser, string to, string type, string subject, string attachment = "")
    {
        browser.Get("Index.aspx");
        return browser.PostBack(("txtTo", to), ("rbtlType", type), ("txtSubject", subject), ("txtBody", "你好，勇士"),
            ("fnAttachment", attachment), ("btnSend", "发送"));
    }

    [Fact]
    public void SendsToEachAddress()
    {
        string subject = "Subject" + Guid.NewGuid().ToString("N");
        var browser = Browser.LoggedIn(out _);
        string attachment = Attachment(out string encoded);
        Assert.Contains("发送成功,共发送2封邮件", Send(browser, "a@mail.test;b@mail.test", "1", subject, attachment));
        var mails = Mails(subject);
        // Order sorts the recipients, so the check does not depend on the order in which mails
        // were sent.
        Assert.Equal(new[] { "a@mail.test", "b@mail.test" }, mails.Select(To).Order());
        Assert.All(mails, mail => Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("你好，勇士")), mail));
        Assert.All(mails, mail => Assert.Contains(encoded, mail));
        // Continuing to write posts back to a fresh form, and that page no longer reports success.
        Assert.DoesNotContain("发送成功", browser.PostBack(("btnCSend", "继续写信")));
    }

    [Fact]
    public void SendsToEachGameAccount()
    {
        string subject = "Subject" + Guid.NewGuid().ToString("N");
        Send(Browser.LoggedIn(out _), "tiger;phoenix", "2", subject);
        // Type "2" treats each entry as a game account, and the mail goes to that player's
        // address.
        Assert.Equal(new[] { "phoenix@players.test", "tiger@players.test" }, Mails(subject).Select(To).Order());
    }

    [Fact]
    public void UnknownAccountEndsOnErrorPage()
    {
        var browser = Browser.LoggedIn(out _);
        Assert.Contains("游戏账号不存在！", Send(browser, "nobody", "2", "Subject"));
        Assert.StartsWith("/Error.aspx", browser.Location);
        // The msg query's '$' becomes a "</br>" line break on the error page.
        Assert.Contains("第一行</br>第二行", browser.Get("Error.aspx?msg=第一行$第二行"));
    }

    [Fact]
    public void VisitorIsSentToLogin()
    {
        // A new Browser is made for each page so that no session cookie exists, and every page
        // must redirect to login.
        foreach (string page in new[] { "Index.aspx", "Error.aspx?msg=x", "Search.aspx?type=1", "TempEmail.aspx" })
        {
            var browser = new Browser();
            browser.Get(page);
            Assert.Equal("/Login.aspx", browser.Location);
        }
    }
}
