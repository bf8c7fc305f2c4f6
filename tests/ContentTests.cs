/*
 * Checks the news, game, download, service and error pages of the running site against the rows
 * Site seeds. Each test fetches through the shared Site fixture and matches HTML fragments or
 * redirect targets. In the patterns, \w+ matches whatever prefix the page adds to server control
 * ids.
 */
using System.Net;
using Xunit;

namespace OfficialWap.Tests;

[Collection("site")]
public class ContentTests(Site site)
{
    [Fact]
    public void NewsListShowsFivePublishedItemsOfClassOneNewestFirst()
    {
        var html = site.Get("NewsList.aspx");
        // Class 1 has three published items, so the five-slot list ends with two empty borderNone
        // entries. Item 4 is class 2 with status 1 and must not appear.
        Assert.Contains("<li><a href=\"News.aspx?id=3\"><h3>版本更新</h3><p>2026-12-05</p></a></li>"
            + "<li><a href=\"News.aspx?id=2\"><h3>充值活动</h3><p>2026-11-20</p></a></li>"
            + "<li><a href=\"News.aspx?id=1\"><h3>开服公告</h3><p>2026-11-01</p></a></li>"
            + "<li class=\"borderNone\"></li><li class=\"borderNone\"></li></ul>", html);
        Assert.DoesNotContain("内部草稿", html);
    }

    [Fact]
    public void NewsShowsTitleDateAndBody()
    {
        var html = site.Get("News.aspx?id=3");
        Assert.Matches("<h2 id=\"\\w+NewsTitle\">版本更新</h2>", html);
        // The date pattern pins only the year and leaves the rest of the format free.
        Assert.Matches("<p id=\"\\w+NewsDate\">[^<]*2026[^<]*</p>", html);
        Assert.Matches("<div id=\"\\w+NewsBody\"><b>新版本</b></div>", html);
    }

    [Fact]
    public void GamesShowsKindNameAndIntroduction()
    {
        var html = site.Get("Games.aspx?id=101");
        Assert.Matches("<h2 id=\"\\w+GameNameH2\">斗地主</h2>", html);
        Assert.Matches("<div id=\"\\w+gameIntroductionDiv\"><p>三人扑克</p></div>", html);
    }

    [Theory]
    [InlineData("News.aspx")]
    [InlineData("News.aspx?id=abc")]
    [InlineData("Games.aspx")]
    public void PagesWithoutAUsableIdRedirectHome(string path)
    {
        var response = site.Send(path);
        // The fixture's client does not follow redirects, so the 302 status and its Location
        // header are visible here.
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.Equal("/index.aspx", response.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task DownloadSendsIPhoneToAppleLinkAfterQrAlertAndOthersToCommonLink()
    {
        var iphone = site.Send("Download.aspx", "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X)");
        // iPhone user agents get a script that alerts the seeded QRcodeDownload link and then
        // sends the top window to the AppleDownloand link.
        Assert.StartsWith("<script language = 'javascript'>alert(\"https://dl.example/qr\");top.location.href = \"https://apps.example/app\";</script>",
            await iphone.Content.ReadAsStringAsync());

        var other = site.Send("Download.aspx", "Mozilla/5.0 (X11; Linux x86_64)");
        // Any other user agent gets a plain 302 to the seeded CommonDownload value.
        Assert.Equal(HttpStatusCode.Found, other.StatusCode);
        Assert.Equal("https://dl.example/common.apk", other.Headers.Location.OriginalString);
    }

    [Fact]
    public void ServiceAndErrorPagesOpen()
    {
        Assert.Contains("在线客服</title>", site.Get("Service.aspx"));
        Assert.Contains("<h2>页面出错了</h2>", site.Get("ErrorPage.aspx"));
    }
}
