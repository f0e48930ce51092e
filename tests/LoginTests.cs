/*
 * Checks the site's login and name-availability answers. A newly registered user gets "OK", and a
 * wrong password gets "Fail". Register.aspx's regname query answers "RegFail" for a taken name and
 * "RegOK" for a free one.
 */
namespace Tests;

public class LoginTests
{
    [Fact]
    public void RegisteredUserLogsIn()
    {
        var browser = Browser.LoggedIn(out _);
        Assert.StartsWith("OK", browser.Page);
    }

    [Fact]
    public void WrongPasswordFails()
    {
        Browser.LoggedIn(out string name);
        Assert.StartsWith("Fail", new Browser().Get($"Login.aspx?name={name}&pass=wrong"));
    }

    [Fact]
    public void TakenNameIsRefused()
    {
        Browser.LoggedIn(out string name);
        var browser = new Browser();
        Assert.StartsWith("RegFail", browser.Get($"Register.aspx?regname={name}"));
        Assert.StartsWith("RegOK", browser.Get("Register.aspx?regname=nobody" + Guid.NewGuid().ToString("N")));
    }
}
