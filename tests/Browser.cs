using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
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
        http = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false }) { BaseAddress = Site };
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
}
