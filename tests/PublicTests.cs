using Xunit;

/// <summary>
/// Tests the visitor pages over HTTP: home, list, search, the posting form with its captcha, the
/// report form and the written ad pages. Ads are added through the admin session, so they are
/// already audited and have their pages written. The visitor session reads the site as the public
/// does. Fresh titles let each test find its own ads among the data that earlier runs leave behind.
/// </summary>
public class PublicTests
{
    readonly Browser admin = Browser.Admin();
    readonly Browser visitor = new Browser();

    [Fact]
    public void HomeLinksTheLatestAdsAndCountsEachMenu()
    {
        string title = Browser.NewTitle();
        int id = admin.AddAd(title, menu: 5);
        string home = visitor.Text("default.aspx");
        Assert.Equal(id, Browser.IdOf(home, title));
        // The menu 5 link on the home page is followed by a positive count in parentheses.
        Assert.Matches(@"list\.aspx\?t=5,-1"">服务</a> \([1-9]\d*\)", home);
    }

    [Fact]
    public void ListShowsTheAdsOfAMenuClassAndPlace()
    {
        string title = Browser.NewTitle(), other = Browser.NewTitle();
        admin.AddAd(title, menu: 2, type: 1, place: 3);
        admin.AddAd(other, menu: 2, type: 1, place: 0);
        // t is menu, class, place. The place 0 ad is left out of the place 3 list, and t=2,-1
        // shows it with the rest of menu 2.
        string page = visitor.Text("list.aspx?t=2,1,3");
        Assert.Contains("地区:北城", page);
        Assert.Contains(title + "</a></td><td>", page);
        Assert.DoesNotContain(other + "</a></td><td>", page);
        Assert.Contains(other, visitor.Text("list.aspx?t=2,-1"));
    }

    [Fact]
    public void ListPagesTwentyAdsAtATime()
    {
        // 21 ads, one more than the page size, force a second page. The first page links
        // HyperLink3 to page 2 and gives HyperLink2 no href.
        for (int i = 0; i < 21; i++) admin.AddAd(Browser.NewTitle(), menu: 6, type: 1, place: 1);
        string first = visitor.Text("list.aspx?t=6,1,1");
        Assert.Matches(@"id=""HyperLink3"" href=""/list\.aspx\?t=6,1,1&amp;page=2""", first);
        Assert.DoesNotContain("id=\"HyperLink2\" href", first);
        Assert.Contains("当前第&nbsp;<b>2</b>", visitor.Text("list.aspx?t=6,1,1&page=2"));
    }

    [Fact]
    public void ListWithAnEmptyMenuGoesHome()
    {
        Assert.Equal("/default.aspx", Browser.Location(visitor.Get("list.aspx?t=")));
    }

    [Fact]
    public void SearchMarksTheWordInTheTitles()
    {
        string word = Browser.NewTitle();
        admin.AddAd("Sofa " + word + " cheap");
        Assert.Contains("Sofa <font color=red>" + word + "</font> cheap", visitor.Text("search.aspx?search=" + word));
    }

    [Fact]
    public void SearchWithoutAWordListsTheLatestAds()
    {
        string title = Browser.NewTitle();
        admin.AddAd(title);
        string page = visitor.Text("search.aspx");
        Assert.Contains("信息列表", page);
        Assert.Contains(title, page);
    }

    [Fact]
    public void PostedAdWithTheRightCaptchaWaitsForAudit()
    {
        // The captcha request returns an image whose first two bytes are the JPEG start-of-image
        // marker. The code is kept in the session and not in an ImageV cookie.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, visitor.Get("News.aspx?c=1").Content.ReadAsByteArrayAsync().Result[..2]);
        Assert.Null(visitor.Cookie("ImageV"));
        string title = Browser.NewTitle(), code = visitor.Captcha();
        Assert.Equal("/yes.html", Browser.Location(visitor.RepostAd(title, code)));
        // Reusing the same code is refused with error.html, and the second ad is not stored.
        Assert.Equal("/error.html", Browser.Location(visitor.RepostAd(title + "again", code)));
        Assert.Contains(title, admin.Text("Admin/auditing.aspx"));
        Assert.DoesNotContain(title + "again", admin.Text("Admin/auditing.aspx"));
        // An ad waiting for audit is not shown on the home page.
        Assert.DoesNotContain(title, visitor.Text("default.aspx"));
    }

    [Fact]
    public void PostedAdWithAWrongCaptchaGetsTheAlert()
    {
        string title = Browser.NewTitle();
        var response = visitor.PostAd(title, "WRONG1");
        Assert.Contains("window.alert('验证码不正确!')", Browser.Body(response));
        Assert.DoesNotContain(title, admin.Text("Admin/auditing.aspx"));
    }

    [Fact]
    public void ReportIsStoredAndThanked()
    {
        string comment = Browser.NewTitle();
        // The reported url is prefilled in the form's field.
        Assert.Contains("value=\"Info/0271.html\"", visitor.Text("Report.aspx?url=Info/0271.html"));
        string page = Browser.Body(visitor.Post("Report.aspx", "titletext", "Info/0271.html", "comment", comment));
        Assert.Contains("alert('举报成功！谢谢您的支持！')", page);
        Assert.Contains(comment, admin.Text("Admin/Report.aspx"));
    }

    [Fact]
    public void WrittenAdPageShowsTheAdItsClicksAndDays()
    {
        string title = Browser.NewTitle();
        // Menu 4 with class 1 gives the class link checked below, and place 2 gives the place
        // text.
        int id = admin.AddAd(title, menu: 4, type: 1, place: 2, day: 30);
        string page = visitor.Text("Info/027" + id + ".html");
        Assert.Contains("<h1>" + title + "</h1>", page);
        Assert.Contains("<a href=../list.aspx?t=4,1>求购</a>", page);
        Assert.Contains("地区: 南城", page);
        Assert.Contains("About " + title, page);
        Assert.Contains("555-0100", page);
        Assert.Contains("<script src='../JS/click.aspx?id=" + id + "'></script>", page);
        Assert.Equal("document.write('0')", visitor.Text("JS/click.aspx?id=" + id));
        Assert.Matches(@"^document\.write\('[1-8]'\)$", visitor.Text("JS/click.aspx?id=" + id));
        // day.aspx writes the days, 30 from the added ad, followed by a date and time.
        Assert.Matches(@"^document\.write\('30 / \d\d/\d\d/\d{4} \d\d:\d\d:\d\d'\)$", visitor.Text("JS/day.aspx?id=" + id));
    }
}
