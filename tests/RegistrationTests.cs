/*
 * Drives the two registration pages by posting them back as a browser would, then reads the
 * Members table directly to check what was stored. Register uses the master-page form with a
 * referrer field; RegisterInvited uses the invitation page, whose uid names the agent. All tests
 * share one database through Site, so accounts they create stay for later tests, and each new
 * account name is used only once.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace OfficialWap.Tests;

[Collection("site")]
public class RegistrationTests(Site site)
{
    /// <summary>
    /// Control names on Registered.aspx carry this content-placeholder prefix; Registered01.aspx
    /// uses bare names.
    /// </summary>
    const string Field = "ctl00$ContentPlaceHolder1$";

    /// <summary>
    /// The page is fetched first so PostBack can copy its view-state fields. "xk2" is the sex radio
    /// value the tests expect to be stored as 1.
    /// </summary>
    string Register(string account, string referrer) => site.PostBack("Registered.aspx", site.Get("Registered.aspx"), new()
    {
        [Field + "uname"] = account, [Field + "passwordText"] = "Secret1", ["sex"] = "xk2", [Field + "rname"] = referrer,
        [Field + "butSubmit"] = "注册",
    });

    string RegisterInvited(string uid, string account)
    {
        var path = "Registered01.aspx?uid=" + uid;
        return site.PostBack(path, site.Get(path), new()
        {
            ["uname"] = account, ["passwordText"] = "Secret1", ["sex"] = "proxyRadio", ["butSubmit"] = "注册",
        });
    }

    /// <summary>An agent's id encrypted as the agent platform does for its invitation links.</summary>
    static string Uid(int agentId)
    {
        // Encrypts the decimal text of the id with one key used as both key and IV, as
        // DESEncrypt.Decrypt expects, and encodes the result as uppercase hex.
        using var des = DES.Create();
        var key = Encoding.ASCII.GetBytes("QNWap#18");
        var data = Encoding.UTF8.GetBytes(agentId.ToString());
        return Convert.ToHexString(des.CreateEncryptor(key, key).TransformFinalBlock(data, 0, data.Length));
    }

    /// <summary>
    /// sqlite3 prints the columns joined by '|', for example "&lt;md5&gt;|agent07|0|7", and prints
    /// an empty string when no row matches.
    /// </summary>
    static string Member(string account) => Site.Sql($"SELECT Password, RealName, Sex, BelongsAgent FROM Members WHERE Account = '{account}';");

    [Theory]
    [InlineData("newbie", "", "", 0)]
    [InlineData("byagent", "agent07", "agent07", 7)]
    [InlineData("bymember", "member01", "member01", 7)]
    public void MemberRegistersUnderTheReferrersAgent(string account, string referrer, string realName, int agent)
    {
        var html = Register(account, referrer);
        Assert.Contains($"<script alog='dev'>alert('会员名【{account}】注册成功。');window.location.href='/Index_Default.aspx';</script>", html);
        // The stored password must be the uppercase MD5 hex of "Secret1". A member used as
        // referrer passes on its own agent, so member01 gives agent 7 while RealName keeps the
        // referrer name as typed.
        Assert.Equal($"{Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("Secret1")))}|{realName}|1|{agent}", Member(account));
    }

    [Theory]
    [InlineData("member01", "", "该会员名已存在，请更换后重试！")]
    [InlineData("agent07", "", "该会员名已存在，请更换后重试！")]
    [InlineData("stranger", "nobody", "会员推荐人错误！")]
    public void MemberRegistrationRefusesTakenAccountAndUnknownReferrer(string account, string referrer, string message)
    {
        var before = Site.Sql("SELECT COUNT(*) FROM Members;");
        Assert.Contains($"<script alog='dev'>alert('{message}');</script>", Register(account, referrer));
        // An equal row count shows that a refused registration wrote nothing; an agent's account
        // name counts as taken too.
        Assert.Equal(before, Site.Sql("SELECT COUNT(*) FROM Members;"));
    }

    [Fact]
    public void RenameSettingRequiresAReferrer()
    {
        // RegisterRename set to 1 makes the referrer field required. The finally block sets it
        // back to 0 and restarts the server, so later tests in the shared collection see the
        // default again.
        Site.Sql("UPDATE SystemSet SET Value = '1' WHERE Name = 'RegisterRename';");
        site.Stop();
        site.Start();
        try
        {
            Assert.Contains("spRename\">", site.Get("Registered.aspx"));
            Assert.Contains("alert('会员账户名称不可为空！');</script>", Register("noreferrer", ""));
            // An empty result means no Members row was written.
            Assert.Equal("", Member("noreferrer"));
        }
        finally
        {
            Site.Sql("UPDATE SystemSet SET Value = '0' WHERE Name = 'RegisterRename';");
            site.Stop();
            site.Start();
        }
    }

    [Fact]
    public void CodeGoesToTheWapIndex()
    {
        Assert.Equal("/wap/Index_Default.aspx?code=AB12", site.Send("Registered.aspx?code=AB12").Headers.Location.OriginalString);
    }

    [Fact]
    public void InvitedMemberRegistersUnderTheAgentAndSeesGameId()
    {
        // Opening the invitation fills the hidden rname with the account of the agent encrypted in
        // uid.
        Assert.Contains("<input name=\"rname\" id=\"rname\" type=\"hidden\" value=\"agent07\" />", site.Get("Registered01.aspx?uid=" + Uid(7)));
        var html = RegisterInvited(Uid(7), "invited");
        var id = Site.Sql("SELECT UserID FROM Members WHERE Account = 'invited';");
        // The new UserID is read back from the table; it must be at least 10000 and must appear in
        // the success alert.
        Assert.True(int.Parse(id) >= 10000);
        Assert.Contains($"alert('注册成功，账号：invited，ID：{id}');window.location.href='/index.aspx';</script>", html);
        // Invited members are stored with RealName agent07 and Sex 0, the value that comes from
        // proxyRadio.
        Assert.EndsWith("|agent07|0|7", Member("invited"));
    }

    [Fact]
    public void InvitationRefusesMissingOrBadUidAndTakenAccount()
    {
        var none = site.Send("Registered01.aspx");
        Assert.Equal(HttpStatusCode.Found, none.StatusCode);
        Assert.Equal("/index.aspx", none.Headers.Location.OriginalString);
        // "zz" is not valid hex, so the uid cannot be decrypted, and the page answers with an
        // alert instead of a redirect.
        Assert.Contains("alert('您访问的页面不存在');window.location.href='/index.aspx';</script>", site.Get("Registered01.aspx?uid=zz"));
        // A taken account sends the user back to the same invitation link.
        Assert.Contains($"alert('账号已经存在，换个新账号进行注册');window.location.href='/Registered01.aspx?uid={Uid(7)}';</script>",
            RegisterInvited(Uid(7), "member01"));
    }
}
