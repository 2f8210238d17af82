/*
 * End-to-end tests of the admin pages, run over HTTP against the running site through Browser.
 * Each test has an admin session signed in with the seeded account and a visitor session without
 * one. Each test makes fresh titles so it can find its own rows among the data earlier runs left
 * behind. A typical test adds an ad, acts through an admin page, and then checks the redirect
 * Location, the admin listings and the written page under Info/. Some tests change rows through
 * T-SQL.aspx, and one of them puts the row back afterwards.
 */
using System.Net;
using Xunit;

public class AdminTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test signs in again and the sign-out in
    /// one test leaves the others signed in.
    /// </summary>
    readonly Browser admin = Browser.Admin();
    readonly Browser visitor = new Browser();

    [Fact]
    public void PagesWithoutSigningInGoBackToLogin()
    {
        Assert.Equal("/Admin/login.aspx", Browser.Location(visitor.Get("Admin/infolist.aspx")));
        Assert.Equal("/Admin/login.aspx", Browser.Location(visitor.Get("Admin/index/left.aspx")));
        // The visitor's post leaves an ad waiting for audit, and the redirected main page must not
        // show a pending count to the visitor.
        visitor.PostAd(Browser.NewTitle());
        var main = visitor.Get("Admin/index/main.aspx");
        Assert.Equal("/Admin/login.aspx", Browser.Location(main));
        Assert.DoesNotMatch(@"待审核信息</a>: [1-9]", Browser.Body(main));
    }

    [Fact]
    public void FrameShowsTheAdminAndTheCountsAndLeaveSignsOut()
    {
        Assert.Contains("src=\"index/main.aspx\"", admin.Text("Admin/index.aspx"));
        Assert.Contains("管理员: admin", admin.Text("Admin/index/left.aspx"));
        string before = admin.Text("Admin/index/main.aspx");
        visitor.PostAd(Browser.NewTitle());
        // The whole main page is compared before and after, so any change in the counts it shows
        // makes the two texts differ.
        Assert.NotEqual(before, admin.Text("Admin/index/main.aspx"));
        Assert.Contains("window.alert('退出成功！')", admin.Text("Admin/Leave.aspx"));
        // After Leave.aspx this session is signed out, so admin pages send it back to the login
        // page.
        Assert.Equal("/Admin/login.aspx", Browser.Location(admin.Get("Admin/infolist.aspx")));
    }

    [Fact]
    public void AddedAdIsAuditedAndItsPageWritten()
    {
        string title = Browser.NewTitle();
        // AddAd adds the ad already audited, so its page is written at once and it never appears
        // in the auditing list.
        int id = admin.AddAd(title);
        Assert.Contains("<h1>" + title + "</h1>", visitor.Text("Info/027" + id + ".html"));
        Assert.DoesNotContain(title, admin.Text("Admin/auditing.aspx"));
        // A non-numeric page number sends the admin to error.html, and that page links back to
        // index/main.aspx.
        string error = Browser.Location(admin.Get("Admin/auditing.aspx?page=abc"));
        Assert.Equal("/Admin/error.html", error);
        Assert.Contains("index/main.aspx", admin.Text(error.TrimStart('/')));
    }

    [Fact]
    public void InfoListFiltersByMenuAndTitle()
    {
        string title = Browser.NewTitle();
        admin.AddAd(title, menu: 7);
        Assert.Contains(title, admin.Text("Admin/infolist.aspx?menuid=7"));
        Assert.DoesNotContain(title, admin.Text("Admin/infolist.aspx?menuid=6"));
        Assert.Contains(title, Browser.Body(admin.Post("Admin/infolist.aspx", "searchText", title)));
        // A longer term finds nothing, so the search matches on the posted text and not on a
        // shortened form of it.
        Assert.DoesNotContain(title, Browser.Body(admin.Post("Admin/infolist.aspx", "searchText", title + "x")));
    }

    [Fact]
    public void RecommendedAdIsListedUntilTakenBack()
    {
        string title = Browser.NewTitle();
        int id = admin.AddAd(title);
        Assert.Contains("推荐成功", Browser.Location(admin.Get("Admin/infolist.aspx?top=" + id)));
        Assert.Contains(title, admin.Text("Admin/topinfo.aspx"));
        // Only the part of the home page after the recommended-section heading is checked. If the
        // heading is missing, indexing [1] throws.
        Assert.Contains(title, visitor.Text("default.aspx").Split("推荐信息")[1]);
        // dow takes the recommendation back and redirects to the same list.
        Assert.Equal("/Admin/topinfo.aspx", Browser.Location(admin.Get("Admin/topinfo.aspx?dow=" + id)));
        Assert.DoesNotContain(title, admin.Text("Admin/topinfo.aspx"));
    }

    [Fact]
    public void EditedAdIsStoredAndWrittenAgainByMake()
    {
        string title = Browser.NewTitle(), changed = Browser.NewTitle();
        int id = admin.AddAd(title, menu: 1, type: 0, place: 0);
        string form = admin.Text("Admin/editinfo.aspx?id=" + id);
        Assert.Contains("action=\"editinfo.aspx?id=" + id + "&type=save\"", form);
        Assert.Contains("value=\"" + title + "\"", form);
        // The comment holds a newline so that the written page can be checked for its line break.
        var response = admin.Post("Admin/editinfo.aspx?id=" + id + "&type=save", "titletext", changed, "selectMenu", "1", "selectClass", "1",
            "Address", "3", "day", "9", "conttype", "555-0199", "comment", "one\ntwo");
        Assert.Equal("/Admin/index/out.aspx?msg=消息更新成功!&url=editinfo.aspx?id=" + id, Browser.Location(response));
        Assert.Contains("value=\"" + changed + "\"", admin.Text("Admin/editinfo.aspx?id=" + id));
        Assert.Contains("编号为: " + id + " 的信息生成成功", Browser.Location(admin.Get("Admin/make.aspx?id=" + id)));
        string page = visitor.Text("Info/027" + id + ".html");
        Assert.Contains("<h1>" + changed + "</h1>", page);
        // The newline stored in the comment is written as <br/>.
        Assert.Contains("one<br/>two", page);
        Assert.Contains("地区: 北城", page);
    }

    [Fact]
    public void MakeWritesAllPagesAndThoseOfAMenu()
    {
        string message = Browser.Location(admin.Get("Admin/make.aspx?all=1"));
        Assert.Contains("<p>恭喜！<br> 所有的信息生成成功!</p>", admin.Text(message.TrimStart('/')));
        Assert.Contains("相应信息生成成功", Browser.Location(admin.Get("Admin/make.aspx?class=1")));
        // MakeHtml.aspx offers a make link for each menu up to menu 7.
        Assert.Contains("make.aspx?class=7", admin.Text("Admin/MakeHtml.aspx"));

        // an ad whose place is gone fails, and the next ad's page is written from a clean template
        string broken = Browser.NewTitle(), next = Browser.NewTitle();
        // Both ads are in menu 0, and the first one gets a place value of 9 that has no place, so
        // writing its page fails.
        int bad = admin.AddAd(broken, menu: 0), good = admin.AddAd(next, menu: 0);
        admin.Post("Admin/T-SQL.aspx", "tsql", "update [027_InfoList] set InfoLocal=9 where Id=" + bad);
        admin.Get("Admin/make.aspx?class=0");
        // InfoLocal is put back so that later runs of the menu 0 make do not fail on this row.
        admin.Post("Admin/T-SQL.aspx", "tsql", "update [027_InfoList] set InfoLocal=0 where Id=" + bad);
        Assert.Contains("<h1>" + next + "</h1>", visitor.Text("Info/027" + good + ".html"));
    }

    [Fact]
    public void DeletedAdLosesItsPage()
    {
        string title = Browser.NewTitle();
        int id = admin.AddAd(title);
        var response = admin.Get("Admin/delete.aspx?TableName=[027_InfoList]&id=" + id + "&url=infolist.aspx");
        Assert.Equal("/Admin/infolist.aspx", Browser.Location(response));
        Assert.DoesNotContain(title, admin.Text("Admin/infolist.aspx"));
        // Deleting the row also removes its written page, so the visitor gets 404.
        Assert.Equal(HttpStatusCode.NotFound, visitor.Get("Info/027" + id + ".html").StatusCode);
    }

    [Fact]
    public void AuditedAdShowsOnTheSite()
    {
        string title = Browser.NewTitle();
        visitor.PostAd(title);
        // The pending ad's Id is read from the auditing table row that holds its title.
        int id = Browser.RowId(admin.Text("Admin/auditing.aspx"), title);
        Assert.Contains("成功的审核了一条信息", Browser.Location(admin.Get("Admin/auditing.aspx?c=" + id)));
        // After audit the home page links the title to the page with the same Id.
        Assert.Equal(id, Browser.IdOf(visitor.Text("default.aspx"), title));
        Assert.Contains("<h1>" + title + "</h1>", visitor.Text("Info/027" + id + ".html"));
    }

    [Fact]
    public void ExpiredAdsAreListedAndDeletedTogether()
    {
        string expired = Browser.NewTitle(), current = Browser.NewTitle();
        // An ad for 0 days is expired at once, and an ad for 5 days is not.
        int id = admin.AddAd(expired, day: 0);
        admin.AddAd(current, day: 5);
        string list = admin.Text("Admin/ExpiredInfo.aspx");
        Assert.Contains(expired, list);
        Assert.DoesNotContain(current, list);
        // type=all deletes only the expired ads, which is why the current ad remains listed.
        Assert.Equal("/Admin/ExpiredInfo.aspx", Browser.Location(admin.Get("Admin/delete.aspx?type=all&url=ExpiredInfo.aspx")));
        Assert.DoesNotContain(expired, admin.Text("Admin/infolist.aspx"));
        Assert.Contains(current, admin.Text("Admin/infolist.aspx"));
        Assert.Equal(HttpStatusCode.NotFound, visitor.Get("Info/027" + id + ".html").StatusCode);
    }

    [Fact]
    public void ReportIsListedAndDeleted()
    {
        string comment = Browser.NewTitle();
        visitor.Post("Report.aspx", "titletext", "Info/0279.html", "comment", comment);
        int id = Browser.RowId(admin.Text("Admin/Report.aspx"), comment);
        var response = admin.Get("Admin/delete.aspx?TableName=[027_InfoReport]&id=" + id + "&url=Report.aspx");
        Assert.Equal("/Admin/Report.aspx", Browser.Location(response));
        Assert.DoesNotContain(comment, admin.Text("Admin/Report.aspx"));
    }

    [Fact]
    public void AdminAccountsAreAddedEditedAndDeletedByAnAdminWithRight2()
    {
        string name = Browser.NewTitle();
        Assert.Equal("/Admin/index/out.aspx?msg=成功建立了一个新账户&url=adminlist.aspx",
            Browser.Location(admin.Post("Admin/addadmin.aspx", "username", name, "password", "pw1", "Competence", "1")));
        // A second account with the same name is rejected, even with another password and the same
        // rights.
        Assert.Contains("用户名已存在", Browser.Location(admin.Post("Admin/addadmin.aspx", "username", name, "password", "x", "Competence", "1")));
        int id = Browser.RowId(admin.Text("Admin/adminlist.aspx"), name);

        var editor = Browser.Admin(name, "pw1");
        // An account with right 1 only is redirected away from the two account pages, the edit
        // page and T-SQL.aspx.
        foreach (string page in new[] { "adminlist.aspx", "addadmin.aspx", "editadmin.aspx?id=1", "T-SQL.aspx" })
            Assert.Equal("/Admin/index/out.aspx?msg=你当前没有权限访问此页面！&url=index/main.aspx", Browser.Location(editor.Get("Admin/" + page)));

        string form = admin.Text("Admin/editadmin.aspx?id=" + id);
        Assert.Contains("value=\"1\" checked=\"checked\"", form);
        Assert.DoesNotContain("value=\"2\" checked", form);
        // Posting "1,2" adds right 2, after which the account opens adminlist.aspx with its new
        // password.
        admin.Post("Admin/editadmin.aspx?id=" + id, "username", name, "password", "pw2", "Competence", "1,2");
        Assert.Contains("1,2", admin.Text("Admin/adminlist.aspx"));
        Assert.Equal(HttpStatusCode.OK, Browser.Admin(name, "pw2").Get("Admin/adminlist.aspx").StatusCode);

        Assert.Contains("管理员账号删除成功", Browser.Location(admin.Get("Admin/adminlist.aspx?id=" + id)));
        Assert.DoesNotContain(name, admin.Text("Admin/adminlist.aspx"));
    }

    [Fact]
    public void AdminChangesOwnPassword()
    {
        string name = Browser.NewTitle(), fresh = Browser.NewTitle();
        admin.Post("Admin/addadmin.aspx", "username", name, "password", "old", "Competence", "1");
        var own = Browser.Admin(name, "old");
        Assert.Contains("value=\"" + name + "\"", own.Text("Admin/passadmin.aspx"));
        Assert.Contains("账户更新成功", Browser.Location(own.Post("Admin/passadmin.aspx", "username", name, "password", fresh)));
        // The old password is refused, and Browser.Admin asserts a 302 response, so signing in
        // with the new password must succeed.
        Assert.Contains("用户名密码不匹配", Browser.Body(new Browser().Post("Admin/login.aspx", "userid", name, "pwd", "old")));
        Browser.Admin(name, fresh);

        // the stored password, copied into an ad by T-SQL, is not the password itself
        int ad = admin.AddAd(Browser.NewTitle());
        // The stored Password value is copied into the ad's comment so the edit form can show it.
        // The missing "About " text shows the copy happened, and the missing fresh password shows
        // the stored value differs from it.
        admin.Post("Admin/T-SQL.aspx", "tsql", "update [027_InfoList] set InfoComment=(select Password from [O27_SystmeAdmin] where UserName='" + name + "') where Id=" + ad);
        string stored = admin.Text("Admin/editinfo.aspx?id=" + ad);
        Assert.DoesNotContain("About ", stored);
        Assert.DoesNotContain(fresh, stored);
    }

    [Fact]
    public void TSqlRunsAStatementAndReportsOneThatFails()
    {
        string title = Browser.NewTitle();
        int id = admin.AddAd(title);
        Assert.Contains("T-SQL执行成功", Browser.Location(admin.Post("Admin/T-SQL.aspx", "tsql", "update [027_InfoList] set InfoClick=4321 where Id=" + id)));
        // click.aspx writes the stored click count as a document.write call.
        Assert.Equal("document.write('4321')", visitor.Text("JS/click.aspx?id=" + id));
        // A statement on a table that does not exist redirects with the T-SQL error message
        // instead of failing the request.
        Assert.Contains("执行T-SQL时发生错误", Browser.Location(admin.Post("Admin/T-SQL.aspx", "tsql", "update [NoSuchTable] set x=1")));
    }
}
