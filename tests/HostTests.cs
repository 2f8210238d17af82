/*
 * Checks that the message page is sent as UTF-8, shows msg and links url relative to its folder,
 * and shows a default text when no msg is given.
 */
using Xunit;

public class HostTests
{
    [Fact]
    public void MessagePageShowsTheMessageAndLeadsOnToTheUrl()
    {
        var response = new Browser().Get("Admin/index/out.aspx?msg=hello&url=infolist.aspx");
        Assert.Equal("utf-8", response.Content.Headers.ContentType.CharSet);
        string page = Browser.Body(response);
        Assert.Contains("hello", page);
        Assert.Contains("href=\"../infolist.aspx\"", page);
        string plain = new Browser().Text("Admin/index/out.aspx");
        Assert.Contains("<p>操作完成!</p>", plain);
    }
}
