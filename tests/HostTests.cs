using Xunit;

public class HostTests
{
    [Fact]
    public void MessagePageShowsTheMessageAndLeadsOnToTheUrl()
    {
        string page = new Browser().Text("Admin/index/out.aspx?msg=hello&url=infolist.aspx");
        Assert.Contains("hello", page);
        Assert.Contains("href=\"../infolist.aspx\"", page);
    }
}
