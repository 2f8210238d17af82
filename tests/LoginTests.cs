/*
 * Checks the seeded admin/admin account: the right password redirects to Admin/index.aspx and the
 * session cookie then opens admin pages. A wrong password gets the alert page instead.
 */
using System.Net;
using Xunit;

public class LoginTests
{
    [Fact]
    public void SeededAdminSignsInAndKeepsTheSession()
    {
        var browser = new Browser();
        var response = browser.Post("Admin/login.aspx", "userid", "admin", "pwd", "admin");
        Assert.Equal("/Admin/index.aspx", Browser.Location(response));
        Assert.Equal(HttpStatusCode.OK, browser.Get("Admin/index/main.aspx").StatusCode);
    }

    [Fact]
    public void WrongPasswordGetsTheAlert()
    {
        string page = Browser.Body(new Browser().Post("Admin/login.aspx", "userid", "admin", "pwd", "wrong"));
        Assert.Contains("window.alert('用户名密码不匹配！')", page);
    }
}
