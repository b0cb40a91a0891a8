/*
 * Stand-in for the host program that loads this plug-in, playing its part and no more: one account
 * (code and id from the arguments), a menu window that shows the plug-in's page, and buttons that
 * call Start, ResetCount and Stop.
 */
using System;
using System.Windows.Forms;
using Obsalin;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var account = new Account { Code = args.Length > 0 ? args[0] : "demo", Id = args.Length > 1 ? args[1] : "1" };
        var menu = new Form { Width = 900, Height = 600 };
        var plugin = new AppPlugin(account, menu);
        menu.Text = plugin.Name();

        FrmTemplate page = plugin.PluginForm();
        page.TopLevel = false;
        page.FormBorderStyle = FormBorderStyle.None;
        page.Dock = DockStyle.Fill;
        var start = new Button { Text = "Start" };
        var reset = new Button { Text = "Reset count", AutoSize = true };
        var stop = new Button { Text = "Stop" };
        start.Click += async (s, e) => await plugin.Start();
        reset.Click += (s, e) => plugin.ResetCount();
        stop.Click += (s, e) => plugin.Stop();
        var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 35 };
        bar.Controls.AddRange(new Control[] { start, reset, stop });
        menu.Controls.AddRange(new Control[] { page, bar });
        page.Show();
        Application.Run(menu);
    }
}
