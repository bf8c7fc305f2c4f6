/*
 * Test fixture that owns the site process and its SQLite file for the whole "site" collection. The
 * constructor sets the existing database aside, builds a fresh one from schema.sql plus seed rows,
 * and starts the server; Dispose stops the server and restores the saved file. In between, tests
 * use Get, Send and PostBack over Http and read or change data with Sql. Stop followed by Start
 * restarts the server against the same database.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace OfficialWap.Tests;

/// <summary>
/// Puts a fresh database made from schema.sql with the tests' own rows in src/App_Data (the one there is set aside and put
/// back at the end), runs the site through start.sh on its own port and stops it when the tests are done.
/// </summary>
public sealed class Site : IDisposable
{
    const int Port = 8190;
    static readonly string Root = FindRoot();
    static readonly string Db = Path.Combine(Root, "src/App_Data/OfficialWap.db");
    static readonly string Saved = Db + ".saved";
    Process server;
    /// <summary>
    /// Redirects are not followed, so tests can read 302 Location headers. Cookies are off, so each
    /// request starts without a session.
    /// </summary>
    public readonly HttpClient Http = new(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false })
    {
        BaseAddress = new Uri($"http://127.0.0.1:{Port}/")
    };

    public Site()
    {
        // Moves the real database aside, replacing any earlier .saved file.
        if (File.Exists(Db)) File.Move(Db, Saved, true);
        // These seed rows are the data the tests assert on: site name and download links, four
        // news items of which item 4 is an unpublished class 2 draft, one game kind with its
        // introduction, agent 7, and member01 under that agent.
        Sql(File.ReadAllText(Path.Combine(Root, "src/App_Data/schema.sql")) + """
            INSERT INTO SystemSet VALUES ('webname', '测试游戏平台'), ('RegisterRename', '0'), ('AppleDownloand', 'https://apps.example/app'),
              ('QRcodeDownload', 'https://dl.example/qr'), ('CommonDownload', 'https://dl.example/common.apk');
            INSERT INTO News (Id, Title, Body, ClassID, Status, UpdateTime) VALUES
              (1, '开服公告', '<p>第一条</p>', 1, 2, '2026-11-01 08:00:00'), (2, '充值活动', '<p>第二条</p>', 1, 2, '2026-11-20 08:00:00'),
              (3, '版本更新', '<b>新版本</b>', 1, 2, '2026-12-05 08:00:00'), (4, '内部草稿', '', 2, 1, '2026-12-06 08:00:00');
            INSERT INTO GameKinds VALUES (101, '斗地主');
            INSERT INTO GameIntroductions VALUES (101, '<p>三人扑克</p>');
            INSERT INTO ProxyInfo VALUES (7, 'agent07');
            INSERT INTO Members (Account, Password, BelongsAgent) VALUES ('member01', 'x', 7);
            """);
        Start();
    }

    public void Start()
    {
        server = Process.Start(new ProcessStartInfo("bash", [Path.Combine(Root, "start.sh")])
        {
            Environment = { ["PORT"] = Port.ToString() },
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        });
        // Both output streams are redirected and drained with empty handlers, so the child process
        // never blocks on a full pipe.
        server.OutputDataReceived += (_, _) => { };
        server.ErrorDataReceived += (_, _) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        // Polls index.aspx once a second until it answers 200. Connection failures are ignored
        // while fewer than 120 tries have been made and the process is alive; after that the
        // AggregateException escapes and the fixture fails.
        for (var tries = 0; ; tries++)
        {
            try
            {
                if (Http.GetAsync("index.aspx").Result.StatusCode == HttpStatusCode.OK) return;
            }
            catch (AggregateException) when (tries < 120 && !server.HasExited)
            {
            }
            Thread.Sleep(1000);
        }
    }

    public void Stop()
    {
        // Kill(true) ends the whole process tree, including anything start.sh launched. Waiting
        // for exit keeps Start from running while the old server is still shutting down.
        server.Kill(true);
        server.WaitForExit();
    }

    public void Dispose()
    {
        Stop();
        // Deletes the test database and puts back the one set aside, if there was one.
        File.Delete(Db);
        if (File.Exists(Saved)) File.Move(Saved, Db);
    }

    /// <summary>
    /// Blocks on .Result; a non-success status throws HttpRequestException.
    /// </summary>
    public string Get(string path) => Http.GetStringAsync(path).Result;

    public HttpResponseMessage Send(string path, string userAgent = null)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, path);
        if (userAgent != null) request.Headers.UserAgent.ParseAdd(userAgent);
        // Returns the raw response, so status codes and redirect headers can be checked.
        return Http.SendAsync(request).Result;
    }

    /// <summary>Posts a Web Forms page back with the hidden fields of <paramref name="page"/> and the given fields.</summary>
    public string PostBack(string path, string page, Dictionary<string, string> fields)
    {
        // Copies every hidden __ field, such as view state, into fields after decoding HTML
        // entities, overwriting any entry with the same name.
        foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        return Http.PostAsync(path, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
    }

    /// <summary>Runs SQL on the site's database through the sqlite3 shell and returns what it prints.</summary>
    public static string Sql(string sql)
    {
        var p = Process.Start(new ProcessStartInfo("sqlite3", [Db]) { RedirectStandardInput = true, RedirectStandardOutput = true });
        // Closing stdin lets sqlite3 reach end of input and exit. Output is read before
        // WaitForExit so a full pipe cannot stall the process.
        p.StandardInput.Write(sql);
        p.StandardInput.Close();
        var output = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        return output;
    }

    static string FindRoot()
    {
        // If start.sh is never found, GetDirectoryName eventually returns null and Path.Combine
        // throws ArgumentNullException.
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }
}

/// <summary>
/// Puts every test class marked [Collection("site")] on one Site instance, so they run one after
/// another against one server and one database.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}
