/*
 * xUnit tests that drive the plug-in through AppPlugin against a local site server, started once
 * on a free loopback port and reached through OPENSOOQ_URL. Run tests set a search, zero every
 * wait, clear the filters and apply one change. They then pump Windows messages until IsProcessing
 * clears, since each continuation after an await is posted back to this thread. Dialog tests set
 * its private text boxes through reflection and press OK.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// The static initializer runs once, so every test shares one server.
    /// </summary>
    static readonly string Site = StartSite();

    static string StartSite()
    {
        // Port 0 makes the system pick a free port. It is read, released and then handed to the
        // server.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        new SiteServer(port);
        return "http://127.0.0.1:" + port;
    }

    static AppPlugin NewPlugin() => new AppPlugin(new Account { Code = "acc", Id = "42" }, new Form());

    /// <summary>A plug-in set to search "car" in cars on the stand-in site, with no waits or filters.</summary>
    static AppPlugin RunPlugin(Action<AppSettings> setUp)
    {
        // Start reads the variable at the beginning of each run.
        Environment.SetEnvironmentVariable("OPENSOOQ_URL", Site);
        AppPlugin plugin = NewPlugin();
        AppSession session = plugin.FrmPlugin.Session;
        session.SearchKeyword = "car";
        session.Category = "cars";
        AppSettings cfg = session.Cfg;
        cfg.FilterPhoneInitial = cfg.FilterUrls = "";
        // With all waits at 0, Random.Next(0, 1) returns 0 and every Task.Delay is zero.
        cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
        setUp(cfg);
        return plugin;
    }

    /// <summary>Pumps this thread's messages, as the host's window does, while the run goes on.</summary>
    static AppSession Finish(AppPlugin plugin, Func<AppSession, bool> until = null)
    {
        AppSession session = plugin.FrmPlugin.Session;
        // This polls for at most about 10 seconds, 1000 rounds of 10 ms. DoEvents runs the
        // continuations that the form's synchronization context posts to this thread.
        for (int i = 0; i < 1000 && session.IsProcessing && !(until?.Invoke(session) ?? false); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return session;
    }

    static void Login(AppSettings cfg, string password)
    {
        cfg.Username = "demo";
        // The password is stored encrypted with the same key that Start decrypts it with.
        cfg.Password = Extensions.EncryptAes(password, FrmTrOpensooqComSetting.PasswordKey);
    }

    static UITextBox Box(FrmTrOpensooqComSetting dialog, string name) =>
        (UITextBox)typeof(FrmTrOpensooqComSetting).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

    [Fact]
    public void NameJoinsAccountCodeAndId()
    {
        string name = NewPlugin().Name();
        Assert.NotNull(name);
        Assert.StartsWith("acc", name);
        Assert.EndsWith("42", name);
    }

    [Fact]
    public void ResetCountZeroesTheCounts()
    {
        AppPlugin plugin = NewPlugin();
        AppSession session = plugin.FrmPlugin.Session;
        session.JmlInsert = 3;
        session.JmlUpdate = 2;
        session.JmlIgnored = 1;
        plugin.ResetCount();
        Assert.Equal(new[] { 0, 0, 0 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });
    }

    [Fact]
    public void SettingsOkSavesTypedValuesAndPasswordComesBack()
    {
        AppSession session = NewPlugin().FrmPlugin.Session;
        using (var dialog = new FrmTrOpensooqComSetting(session))
        {
            dialog.Show();
            Box(dialog, "Username").Text = "ali";
            Box(dialog, "Password").Text = "secret";
            Box(dialog, "IntervalDetailMax").Text = "9";
            Box(dialog, "FilterUrls").Text = "/ad/1";
            // PerformClick runs the OK handler, which saves only if CheckData accepts.
            dialog.btnOK.PerformClick();
            Assert.True(dialog.IsOK);
        }
        Assert.Equal("ali", session.Cfg.Username);
        // The password is kept encrypted; reopening the dialog must decrypt it back into the box.
        Assert.NotEqual("secret", session.Cfg.Password);
        Assert.Equal(9, session.Cfg.IntervalDetailMax);
        Assert.Equal("/ad/1", session.Cfg.FilterUrls);
        using (var dialog = new FrmTrOpensooqComSetting(session))
        {
            dialog.Show();
            Assert.Equal("secret", Box(dialog, "Password").Text);
        }
    }

    [Fact]
    public void SettingsNonNumberIntervalKeepsDialogOpen()
    {
        AppSession session = NewPlugin().FrmPlugin.Session;
        using (var dialog = new FrmTrOpensooqComSetting(session))
        {
            dialog.Show();
            Box(dialog, "Username").Text = "ali";
            Box(dialog, "IntervalListMin").Text = "x";
            dialog.btnOK.PerformClick();
            Assert.False(dialog.IsOK);
            Assert.True(dialog.Visible);
        }
        // No field is copied when any value fails, so Username and IntervalListMin keep their
        // defaults.
        Assert.Equal("", session.Cfg.Username);
        Assert.Equal(1, session.Cfg.IntervalListMin);
    }

    [Fact]
    public void FilterPhoneInitialDropsMarkerAndIsStored()
    {
        AppSession session = NewPlugin().FrmPlugin.Session;
        using (var dialog = new FrmTrOpensooqComSetting(session))
        {
            dialog.Show();
            Box(dialog, "FilterPhoneInitial").Text = "90😘532";
            Assert.Equal("90532", Box(dialog, "FilterPhoneInitial").Text);
        }
        Assert.Equal("90532", session.Cfg.FilterPhoneInitial);
    }

    [Fact]
    public void RunCollectsLeadsAcrossPagesOnce()
    {
        AppPlugin plugin = RunPlugin(cfg => Login(cfg, "secret"));
        plugin.Start();
        // This call returns at once because the first call has already set IsProcessing.
        plugin.Start();
        AppSession session = Finish(plugin);
        Assert.Single(session.Logs, l => l.Message.StartsWith("Start"));
        // The run stops on the first list page that brings no new ad, and Page has already moved
        // past it.
        Assert.Equal(4, session.Page);
        Assert.Equal(new[] { "11 905321112233 Istanbul", "12 905441234567 Ankara", "13  Izmir", "14 905551112222 Bursa" },
            session.Results.Select(l => l.Id + " " + l.Phone + " " + l.City));
        Assert.Equal(Site + "/ad/104?member=11", session.Results[0].Url);
        // Five leads make four rows: one seller appears in two ads, so that seller counts as one
        // update.
        Assert.Equal(new[] { 4, 1, 0 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });
    }

    [Fact]
    public void RunWithWrongPasswordCollectsNothing()
    {
        AppPlugin plugin = RunPlugin(cfg => Login(cfg, "wrong"));
        plugin.Start();
        AppSession session = Finish(plugin);
        // The run returns before any list page is read.
        Assert.Contains(session.Logs, l => l.Message == "Login refused: 401");
        Assert.Empty(session.Targets);
        Assert.Empty(session.Results);
    }

    [Fact]
    public void RunFilters()
    {
        AppPlugin plugin = RunPlugin(cfg => cfg.IsSaveOnlyHasPhone = true);
        plugin.Start();
        AppSession session = Finish(plugin);
        Assert.Empty(session.Results);
        // With IsSaveOnlyHasPhone set and no login, the test expects all five leads to lack a
        // phone and be ignored.
        Assert.Equal(5, session.JmlIgnored);

        plugin = RunPlugin(cfg =>
        {
            Login(cfg, "secret");
            cfg.PhoneFormat = "🤩9😍";
            // The key "9" makes the prefixes "90555" and "90532". The lead with Id 12, phone
            // "905441234567", is ignored, and Id 13, with no phone, is kept.
            cfg.FilterPhoneInitial = "0555😆0532";
        });
        plugin.Start();
        session = Finish(plugin);
        Assert.Equal(new[] { 11, 13, 14 }, session.Results.Select(l => l.Id));
        Assert.Equal(1, session.JmlIgnored);

        // The blank entry is dropped, and "/ad/102?" matches only ad 102. That ad is ignored but
        // never becomes a target, which leaves four targets.
        plugin = RunPlugin(cfg => cfg.FilterUrls = "\r\n/ad/102?");
        plugin.Start();
        session = Finish(plugin);
        Assert.Equal(new[] { 11, 13, 14 }, session.Results.Select(l => l.Id));
        Assert.Equal(4, session.Targets.Count);
        Assert.Equal(1, session.JmlIgnored);
    }

    [Fact]
    public void RunEndsAtTargetLimit()
    {
        AppPlugin plugin = RunPlugin(cfg => { });
        plugin.FrmPlugin.Session.TargetLimit = 2;
        plugin.Start();
        AppSession session = Finish(plugin);
        // The limit breaks the loop inside the first page read, so only the first two ads get
        // profiles.
        Assert.Equal(2, session.Page);
        Assert.Equal(new[] { 11, 12 }, session.Results.Select(l => l.Id));
    }

    [Fact]
    public void StopEndsTheRun()
    {
        // A one-second wait before each profile leaves time to stop between them.
        AppPlugin plugin = RunPlugin(cfg => cfg.IntervalDetailMin = cfg.IntervalDetailMax = 1);
        plugin.Start();
        Finish(plugin, s => s.Results.Count > 0);
        // The run checks IsDisposed after each profile wait, so the test expects exactly one saved
        // lead and "Stopped" as the last log line.
        plugin.Stop();
        AppSession session = Finish(plugin);
        Assert.False(session.IsProcessing);
        Assert.Single(session.Results);
        Assert.Equal("Stopped", session.Logs.Last().Message);
    }
}
