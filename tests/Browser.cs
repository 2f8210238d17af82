using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the running site over HTTP as a browser does: cookies kept for the session, redirects shown, not followed.
public class Browser
{
    public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE") ?? "http://127.0.0.1:8080/");
    readonly CookieContainer cookies = new CookieContainer();
    readonly HttpClient http;

    public Browser()
    {
        // The site's redirects carry UTF-8 in Location, as browsers read it.
        var handler = new SocketsHttpHandler { CookieContainer = cookies, AllowAutoRedirect = false, ResponseHeaderEncodingSelector = (_, _) => Encoding.UTF8 };
        http = new HttpClient(handler) { BaseAddress = Site };
    }

    public static Browser Admin(string user = "admin", string password = "admin")
    {
        var browser = new Browser();
        Assert.Equal(HttpStatusCode.Found, browser.Post("Admin/login.aspx", "userid", user, "pwd", password).StatusCode);
        return browser;
    }

    public HttpResponseMessage Get(string url) => http.GetAsync(url).Result;

    public string Text(string url) => Body(Get(url));

    public HttpResponseMessage Post(string url, params string[] fields)
    {
        var form = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
        return http.PostAsync(url, new FormUrlEncodedContent(form)).Result;
    }

    public string Cookie(string name) => cookies.GetCookies(Site)[name]?.Value;

    public static string Body(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

    // Where a redirect leads, as an absolute path with its query decoded.
    public static string Location(HttpResponseMessage response) => Uri.UnescapeDataString(new Uri(Site, response.Headers.Location).PathAndQuery);

    public static string NewTitle() => "ad" + Guid.NewGuid().ToString("N").Substring(0, 10);

    // The Id of the ad whose title a page links to its written page Info/027{Id}.html.
    public static int IdOf(string page, string title)
    {
        var match = Regex.Match(page, @"027(\d+)\.html"">" + Regex.Escape(title) + "<");
        Assert.True(match.Success, title + " is not linked on the page");
        return int.Parse(match.Groups[1].Value);
    }

    // The Id of the row of an admin table that holds the text.
    public static int RowId(string page, string text)
    {
        var match = Regex.Match(page, @"<tr><td>(\d+)</td><td>[^\n]*" + Regex.Escape(text));
        Assert.True(match.Success, text + " is not in the table");
        return int.Parse(match.Groups[1].Value);
    }

    // Adds an audited ad through Admin/addinfo.aspx and returns its Id.
    public int AddAd(string title, int menu = 1, int type = 0, int place = 0, int day = 30)
    {
        var response = Post("Admin/addinfo.aspx", "titletext", title, "selectMenu", menu.ToString(), "selectClass", type.ToString(),
            "Address", place.ToString(), "day", day.ToString(), "conttype", "555-0100", "comment", "About " + title);
        Assert.StartsWith("/Admin/index/out.aspx", Location(response));
        return IdOf(Text("Admin/infolist.aspx?menuid=" + menu), title);
    }

    // The captcha code that News.aspx?c=1 kept in the session, as the test run's captcha.aspx reads it.
    public string Captcha() => Text("captcha.aspx").Trim();

    // Posts an ad through the public form, with a new captcha's code unless one is given.
    public HttpResponseMessage PostAd(string title, string captcha = null)
    {
        Get("News.aspx?c=1");
        return RepostAd(title, captcha ?? Captcha());
    }

    // Posts the public form again without asking for a new captcha.
    public HttpResponseMessage RepostAd(string title, string captcha)
    {
        return Post("News.aspx", "titletext", title, "selectMenu", "3", "selectClass", "1", "Address", "2", "day", "7",
            "conttype", "555-0101", "comment", "Posted " + title, "cook", captcha);
    }
}
