/*
 * The working form of one account: the search inputs that a run reads, the settings button, and the
 * run's results, log and counts. Start runs one collection from the site named by OPENSOOQ_URL
 * (tr.opensooq.com when unset); closing the form stops it at its next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;

namespace Obsalin.TrOpensooqCom
{
    /// <summary>
    /// Holds one account's search inputs, results grid, log list and counts, all backed by the
    /// AppSession it creates; the input boxes write into that session as they change. Start drives
    /// a run: an optional login, then list pages scanned for ad links into Session.Targets, then
    /// one profile request for each new target, which SaveLead turns into a Lead. Every log line
    /// goes through AddLog, which redraws the grid, log and counts from the session while the form
    /// is alive. A run checks IsDisposed between steps, so disposing the form ends it early.
    /// </summary>
    public class FrmTrOpensooqCom : Form
    {
        /// <summary>
        /// The settings dialog gets this same session, so what it writes into Cfg is what the next
        /// run reads.
        /// </summary>
        public readonly AppSession Session;

        private readonly Random Random = new Random();

        private readonly UITextBox SearchKeyword = new UITextBox { Width = 150 };
        private readonly UITextBox Category = new UITextBox { Width = 100 };
        private readonly UITextBox TargetLimit = new UITextBox { Width = 50 };
        private readonly UISymbolButton BtnSetting = new UISymbolButton { Text = "Settings", AutoSize = true };
        private readonly UILabel LblCount = new UILabel { AutoSize = true };
        private readonly DataGridView GridResults = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly ListBox ListLogs = new ListBox { Dock = DockStyle.Bottom, Height = 120, DisplayMember = "Message" };

        public FrmTrOpensooqCom(Account account, Form frmMenu)
        {
            Session = new AppSession(account.Code, account.Id, new AppSettings());
            // This is set before the TextChanged handler is attached, so showing the starting
            // limit does not write it back.
            TargetLimit.Text = Session.TargetLimit.ToString();
            SearchKeyword.TextChanged += (s, e) => Session.SearchKeyword = SearchKeyword.Text;
            Category.TextChanged += (s, e) => Session.Category = Category.Text;
            TargetLimit.TextChanged += (s, e) =>
            {
                // Text that is not a whole number leaves the last good limit in place; for
                // example, clearing the box to type a new value keeps the old limit until digits
                // appear.
                if (int.TryParse(TargetLimit.Text, out int limit)) Session.TargetLimit = limit;
            };
            BtnSetting.Click += (s, e) =>
            {
                // The dialog is modal over the host's menu window and is disposed when it closes.
                using (var frm = new FrmTrOpensooqComSetting(Session)) frm.ShowDialog(frmMenu);
            };

            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 35 };
            bar.Controls.AddRange(new Control[]
            {
                new UILabel { Text = "Keyword", AutoSize = true }, SearchKeyword,
                new UILabel { Text = "Category", AutoSize = true }, Category,
                new UILabel { Text = "Limit", AutoSize = true }, TargetLimit, BtnSetting, LblCount
            });
            Controls.AddRange(new Control[] { GridResults, ListLogs, bar });
            ShowData();
        }

        public void ResetCount()
        {
            // Only the counters are cleared; Results, Targets, ListIds and Logs stay, so a later
            // run still skips ads it has already seen.
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            ShowData();
        }

        /// <summary>
        /// Reads list pages into Session.Targets until a page brings no new ad or TargetLimit ads are
        /// found, then turns each new target into a Lead from its seller's profile.
        /// </summary>
        public async Task Start()
        {
            // The flag is checked and set before the first await, so a second Start called right
            // after the first returns at once.
            if (Session.IsProcessing) return;
            Session.IsProcessing = true;
            AppSettings cfg = Session.Cfg;
            try
            {
                string site = Environment.GetEnvironmentVariable("OPENSOOQ_URL") ?? "https://tr.opensooq.com";
                AddLog("Start: " + Session.SearchKeyword + " in " + site);
                using (var client = new HttpClient())
                {
                    // With no username, no login is tried and the run reads the site as a visitor.
                    if (!string.IsNullOrEmpty(cfg.Username))
                    {
                        var login = new FormUrlEncodedContent(new Dictionary<string, string>
                        {
                            ["username"] = cfg.Username,
                            ["password"] = Extensions.DecryptAes(cfg.Password, FrmTrOpensooqComSetting.PasswordKey)
                        });
                        // HttpClient's default handler keeps cookies, so any session cookie set by
                        // the login goes with every later request on this client.
                        HttpResponseMessage response = await client.PostAsync(site + "/login", login);
                        if (!response.IsSuccessStatusCode)
                        {
                            AddLog("Login refused: " + (int)response.StatusCode);
                            // The finally block still clears IsProcessing, but the closing "Done"
                            // or "Stopped" line is never logged on this path.
                            return;
                        }
                        AddLog("Logged in as " + cfg.Username);
                    }

                    // Blank lines are dropped; for example, "\r\n/ad/102?" gives one entry.
                    string[] blockedUrls = cfg.FilterUrls.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    // Targets builds up across runs; only the ones added after this index count
                    // toward the limit and get profiles.
                    int first = Session.Targets.Count;
                    // found starts at -1 so the first page is always fetched. The loop ends when a
                    // page brings no new ad, when this run's targets reach TargetLimit, or when
                    // the form is disposed. Page goes up after every fetched page, the last one
                    // included.
                    for (int found = -1; found != 0 && Session.Targets.Count - first < Session.TargetLimit && !IsDisposed; Session.Page++)
                    {
                        // found is above zero on every pass except the first, so each page but the
                        // first waits first.
                        if (found > 0) await Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax);
                        string html = await client.GetStringAsync($"{site}/find?term={Uri.EscapeDataString(Session.SearchKeyword)}&cat={Uri.EscapeDataString(Session.Category)}&page={Session.Page}");
                        found = 0;
                        // In href="/ad/104?member=11", group 1 is "/ad/104?member=11" and group 2
                        // is the member id "11".
                        foreach (Match ad in Regex.Matches(html, "href=\"(/ad/\\d+\\?member=(\\d+))\""))
                        {
                            string url = site + ad.Groups[1].Value;
                            // ListIds holds full URLs from every page and run. A blocked ad is
                            // recorded and counted as found too, so it is never checked again.
                            if (Session.ListIds.Contains(url)) continue;
                            Session.ListIds.Add(url);
                            found++;
                            // A blocked entry matches anywhere in the full URL. Such an ad counts
                            // as ignored and never becomes a target.
                            if (blockedUrls.Any(url.Contains)) Session.JmlIgnored++;
                            else Session.Targets.Add(new LeadTarget { Url = url, MemberId = ad.Groups[2].Value });
                            // Breaking here leaves the rest of the page unrecorded, but Page still
                            // advances, so a later run starts on the next page.
                            if (Session.Targets.Count - first >= Session.TargetLimit) break;
                        }
                        AddLog("Page " + Session.Page + ": " + found + " new ads");
                        // This wait follows every page, in addition to the next-page wait before
                        // the following one.
                        await Wait(cfg.IntervalListMin, cfg.IntervalListMax);
                    }

                    // The snapshot holds only this run's targets.
                    foreach (LeadTarget target in Session.Targets.Skip(first).ToList())
                    {
                        await Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax);
                        // The check follows the wait, so closing the form during a wait stops the
                        // run before the next profile request.
                        if (IsDisposed) break;
                        // A failed request or unparsable JSON throws, which ends the whole run
                        // through the catch below.
                        OlxUserData user = JsonConvert.DeserializeObject<OlxUser>(await client.GetStringAsync(site + "/api/users/" + target.MemberId)).Data;
                        // A seller without showroom_address gets a null City.
                        SaveLead(new Lead { Id = user.id, Name = user.name, Phone = user.phone, City = user.showroom_address?.city, Url = target.Url });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged as one line, and execution then falls through to the
                // closing log line.
                AddLog(ex.Message);
            }
            finally
            {
                // This is cleared on every path, so a later Start is not refused.
                Session.IsProcessing = false;
            }
            AddLog(IsDisposed ? "Stopped" : "Done");
        }

        /// <summary>
        /// Ignores a lead without a phone when only leads with one are saved, and one whose phone
        /// starts with none of the prefixes that the settings dialog previews; else inserts it, or
        /// updates the lead with the same Id.
        /// </summary>
        private void SaveLead(Lead lead)
        {
            AppSettings cfg = Session.Cfg;
            // The key is the text between the two markers; for example, a PhoneFormat of "🤩9😍"
            // gives "9".
            string searchKey = StringHelper.GetBetween(cfg.PhoneFormat, "🤩", "😍");
            // With key "9" and initials "0555😆0532", a phone must start with "90555" or "90532":
            // "905321112233" is kept and "905441234567" is ignored. An empty phone is kept unless
            // IsSaveOnlyHasPhone is set. Empty initials keep every phone.
            bool keep = string.IsNullOrEmpty(lead.Phone) ? !cfg.IsSaveOnlyHasPhone
                : string.IsNullOrEmpty(cfg.FilterPhoneInitial)
                  || cfg.FilterPhoneInitial.Split("😆", StringSplitOptions.None).Any(f => lead.Phone.StartsWith(searchKey + f, StringComparison.Ordinal));
            // Leads are matched by seller Id, so the same seller reached through two ads replaces
            // the first lead and counts as an update.
            int index = Session.Results.FindIndex(r => r.Id == lead.Id);
            if (!keep) Session.JmlIgnored++;
            else if (index >= 0)
            {
                Session.Results[index] = lead;
                Session.JmlUpdate++;
            }
            else
            {
                Session.Results.Add(lead);
                Session.JmlInsert++;
            }
            AddLog((keep ? "Saved " : "Ignored ") + lead.Name);
        }

        private Task Wait(int min, int max)
        {
            // Random.Next's upper bound is exclusive, hence max + 1: 2 and 5 give a wait of 2 to 5
            // whole seconds. A min above max makes Next throw ArgumentOutOfRangeException.
            return Task.Delay(Random.Next(min, max + 1) * 1000);
        }

        private void AddLog(string message)
        {
            Session.Logs.Add(new Log { Time = DateTime.Now, Message = message });
            // After disposal the line is still stored but not drawn.
            if (!IsDisposed) ShowData();
        }

        private void ShowData()
        {
            // Each call binds new array copies, since a List does not tell the grid or the list
            // box that it changed.
            GridResults.DataSource = Session.Results.ToArray();
            ListLogs.DataSource = Session.Logs.ToArray();
            LblCount.Text = $"Insert: {Session.JmlInsert}  Update: {Session.JmlUpdate}  Ignored: {Session.JmlIgnored}";
        }
    }
}
