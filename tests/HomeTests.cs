/*
 * Checks that the home page shows the webname setting and the latest news, newest first, linked to
 * News.aspx.
 */
using Xunit;

namespace OfficialWap.Tests;

[Collection("site")]
public class HomeTests(Site site)
{
    [Fact]
    public void HomeShowsSiteNameAndNewestNewsLinkedToNewsPage()
    {
        var html = site.Get("index.aspx");
        Assert.Contains("<h1>测试游戏平台</h1>", html);
        var newest = html.IndexOf("<a href='News.aspx?id=4'");
        Assert.True(newest >= 0, html);
        // Unlike NewsList, the home list includes draft item 4 first; items 3 and 1 follow by
        // date, and item 1 carries an inline red colour.
        Assert.Contains("内部草稿</a><span>12-06</span>", html);
        Assert.True(html.IndexOf("News.aspx?id=3'") > newest && html.IndexOf("News.aspx?id=1'") > html.IndexOf("News.aspx?id=3'"));
        Assert.Contains("<a href='News.aspx?id=1' style='color:#cc0000;'>开服公告</a><span>11-01</span>", html);
    }
}
