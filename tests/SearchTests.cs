/*
 * Exercises Search.aspx for a logged-in user: its filters over a fixed set of players, writing
 * chosen players into the opener's txtTo field, date validation, and reset. DraftTests saves a
 * draft, reopens it from TempEmail.aspx, and sends it with its attachment. SearchPage logs in
 * fresh and opens the search page for a type, and each later PostBack posts that page's form.
 */
using System.Text.RegularExpressions;

namespace Tests;

public class SearchTests
{
    /// <summary>
    /// The expected lists are drawn from these players, and a player counts as listed only when a
    /// table cell holds exactly its name.
    /// </summary>
    static readonly string[] Players = { "dragon01", "dragon02", "tiger", "phoenix" };

    static Browser SearchPage(string type)
    {
        var browser = Browser.LoggedIn(out _);
        browser.Get("Search.aspx?type=" + type);
        return browser;
    }

    [Theory]
    [InlineData("dragon", "", "", "", "", "dragon01 dragon02")]
    [InlineData("", "2026-02-14", "", "", "", "tiger phoenix")]
    [InlineData("", "", "2026-02-20", "", "", "dragon01 tiger")]
    [InlineData("", "", "", "100", "", "dragon01 tiger")]
    [InlineData("dragon", "", "", "", "5", "dragon01")]
    public void EachFilterNarrowsTheList(string account, string registered, string offline, string online, string rank, string expected)
    {
        string page = SearchPage("1").PostBack(("txtGameAccount", account), ("txtRegisterTime", registered),
            ("txtOffLineTime", offline), ("txtOnlineTime", online), ("txtUserRank", rank), ("btnSearch", "查找"));
        // Names are joined in Players order, so a page with cells for tiger and dragon01 gives
        // "dragon01 tiger".
        Assert.Equal(expected, string.Join(" ", Players.Where(player => page.Contains($"<td>{player}</td>"))));
    }

    [Theory]
    [InlineData("1", "1,2", "'dragon01@players.test;dragon02@players.test;'")]
    [InlineData("2", "5", "'o\\u0027neil'")]
    public void SelectWritesTheChosenPlayersIntoTheOpener(string type, string ids, string written)
    {
        var browser = SearchPage(type);
        browser.PostBack(("txtGameAccount", ""), ("btnSearch", "查找"));
        // Each chosen id becomes a separate chkid field, so "1,2" sends two values, as a browser
        // sends ticked boxes.
        string page = browser.PostBack(ids.Split(',').Select(id => ("chkid", id)).Append(("btnSelect", "选择")).ToArray());
        Assert.Contains($"getElementById('txtTo').value={written};window.close();", page);
    }

    [Fact]
    public void WrongDateIsRefusedAndResetClears()
    {
        var browser = SearchPage("1");
        Assert.Contains("日期格式如 2026-01-31", browser.PostBack(("txtRegisterTime", "2026/01/31"), ("btnSearch", "查找")));
        browser.PostBack(("txtGameAccount", "tiger"), ("btnSearch", "查找"));
        // After the reset, both the results and the select button are gone from the page.
        string page = browser.PostBack(("txtGameAccount", "tiger"), ("btnReset", "重置"));
        Assert.DoesNotContain("tiger", page);
        Assert.DoesNotContain("btnSelect", page);
    }
}

public class DraftTests
{
    [Fact]
    public void SavedDraftIsListedOpenedEditedAndSentWithItsAttachment()
    {
        string subject = "Draft" + Guid.NewGuid().ToString("N"), attachment = MailTests.Attachment(out string encoded);
        var browser = Browser.LoggedIn(out _);
        browser.Get("Index.aspx");
        Assert.Contains("存稿成功！", browser.PostBack(("txtTo", "tiger"), ("rbtlType", "2"),
            ("txtSubject", subject), ("txtBody", "草稿正文"), ("fnAttachment", attachment), ("btnSave", "存稿")));

        // The draft id is read from the link whose text is the unique subject.
        string id = Regex.Match(browser.Get("TempEmail.aspx"), $"Index.aspx\\?id=(\\d+)\">{subject}<").Groups[1].Value;
        string page = browser.Get("Index.aspx?id=" + id);
        foreach (string shown in new[] { "value=\"tiger\" name=\"txtTo\"", "value=\"2\" checked=\"checked\"",
            $"value=\"{subject}\"", "草稿正文</textarea>", $"/{Path.GetFileName(attachment)}</span>" })
            Assert.Contains(shown, page);

        // This post omits fnAttachment, yet the stored mail still has to carry the draft's file.
        Assert.Contains("共发送1封邮件", browser.PostBack(("txtTo", "tiger"), ("rbtlType", "2"),
            ("txtSubject", "Edited" + subject), ("txtBody", "草稿正文"), ("btnSend", "发送")));
        string mail = Assert.Single(MailTests.Mails("Edited" + subject));
        Assert.Equal("tiger@players.test", MailTests.To(mail));
        Assert.Contains($"filename={Path.GetFileName(attachment)}", mail);
        Assert.Contains(encoded, mail);
        // Sending the draft removes it from the TempEmail.aspx list.
        Assert.DoesNotContain(subject, browser.Get("TempEmail.aspx"));
    }
}
