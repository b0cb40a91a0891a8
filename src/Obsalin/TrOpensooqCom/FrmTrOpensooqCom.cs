/*
 * The working form of one account: the search inputs that a run reads, the settings button, and the
 * run's results, log and counts.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin.TrOpensooqCom
{
    public class FrmTrOpensooqCom : Form
    {
        public readonly AppSession Session;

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
            TargetLimit.Text = Session.TargetLimit.ToString();
            SearchKeyword.TextChanged += (s, e) => Session.SearchKeyword = SearchKeyword.Text;
            Category.TextChanged += (s, e) => Session.Category = Category.Text;
            TargetLimit.TextChanged += (s, e) =>
            {
                if (int.TryParse(TargetLimit.Text, out int limit)) Session.TargetLimit = limit;
            };
            BtnSetting.Click += (s, e) =>
            {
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
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            ShowData();
        }

        public Task Start()
        {
            return Task.CompletedTask;
        }

        private void ShowData()
        {
            GridResults.DataSource = Session.Results.ToArray();
            ListLogs.DataSource = Session.Logs.ToArray();
            LblCount.Text = $"Insert: {Session.JmlInsert}  Update: {Session.JmlUpdate}  Ignored: {Session.JmlIgnored}";
        }
    }
}
