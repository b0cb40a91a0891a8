namespace Obsalin
{
    using Sunny.UI;
    using System.Drawing;
    using System.Windows.Forms;

    partial class FrmTrOpensooqComSetting
    {
        private void InitializeComponent()
        {
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            LblLogin = new UILabel { Bounds = new Rectangle(10, 10, 300, 23) };
            LblUsername = new UILabel { Bounds = new Rectangle(20, 40, 100, 23) };
            Username = new UITextBox { Bounds = new Rectangle(130, 40, 200, 23) };
            LblPassword = new UILabel { Bounds = new Rectangle(20, 70, 100, 23) };
            Password = new UITextBox { Bounds = new Rectangle(130, 70, 200, 23), UseSystemPasswordChar = true };
            LblOptions = new UILabel { Bounds = new Rectangle(10, 105, 300, 23) };
            IsSaveOnlyHasPhone = new UICheckBox { Bounds = new Rectangle(20, 135, 300, 23) };
            LblInterval = new UILabel { Bounds = new Rectangle(10, 170, 300, 23) };
            LblIntervalList = new UILabel { Bounds = new Rectangle(20, 200, 100, 23) };
            IntervalListMin = new UITextBox { Bounds = new Rectangle(130, 200, 50, 23) };
            uiLabel11 = new UILabel { Bounds = new Rectangle(185, 200, 15, 23), Text = "-" };
            IntervalListMax = new UITextBox { Bounds = new Rectangle(205, 200, 50, 23) };
            LblSecond1 = new UILabel { Bounds = new Rectangle(260, 200, 80, 23) };
            LblIntervalNextPage = new UILabel { Bounds = new Rectangle(20, 230, 100, 23) };
            IntervalNextPageMin = new UITextBox { Bounds = new Rectangle(130, 230, 50, 23) };
            uiLabel7 = new UILabel { Bounds = new Rectangle(185, 230, 15, 23), Text = "-" };
            IntervalNextPageMax = new UITextBox { Bounds = new Rectangle(205, 230, 50, 23) };
            LblSecond2 = new UILabel { Bounds = new Rectangle(260, 230, 80, 23) };
            LblIntervalDetail = new UILabel { Bounds = new Rectangle(20, 260, 100, 23) };
            IntervalDetailMin = new UITextBox { Bounds = new Rectangle(130, 260, 50, 23) };
            uiLabel1 = new UILabel { Bounds = new Rectangle(185, 260, 15, 23), Text = "-" };
            IntervalDetailMax = new UITextBox { Bounds = new Rectangle(205, 260, 50, 23) };
            LblSecond3 = new UILabel { Bounds = new Rectangle(260, 260, 80, 23) };
            BtnReset = new UISymbolButton { Bounds = new Rectangle(20, 300, 150, 30) };
            LblPhoneFormat = new UILabel { Bounds = new Rectangle(10, 10, 120, 23), Text = "Phone format" };
            PhoneFormat = new UIComboBox { Bounds = new Rectangle(140, 10, 330, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            LblFilterPhoneInitial = new UILabel { Bounds = new Rectangle(10, 45, 120, 23), Text = "Phone initials" };
            FilterPhoneInitial = new UITextBox { Bounds = new Rectangle(140, 45, 330, 23) };
            FilterPhoneInitialInfo = new UILabel { Bounds = new Rectangle(140, 75, 330, 40) };
            LblFilterUrls = new UILabel { Bounds = new Rectangle(10, 125, 300, 23) };
            FilterUrls = new UITextBox { Bounds = new Rectangle(10, 150, 460, 150), Multiline = true, ScrollBars = ScrollBars.Vertical };

            PhoneFormat.Items.Add(new AppSettings().PhoneFormat);
            TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, IsSaveOnlyHasPhone, LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1, LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2, LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3, BtnReset });
            TabFilters.Controls.AddRange(new Control[] { LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, LblFilterUrls, FilterUrls });
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();
            ClientSize = new Size(500, 420);

            Load += FrmTrOpensooqComSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            BtnReset.Click += BtnReset_Click;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
        }
    }
}
