using System.Reflection;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

public class PluginTests
{
    static AppPlugin NewPlugin() => new AppPlugin(new Account { Code = "acc", Id = "42" }, new Form());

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
            dialog.btnOK.PerformClick();
            Assert.True(dialog.IsOK);
        }
        Assert.Equal("ali", session.Cfg.Username);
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
}
