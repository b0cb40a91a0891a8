/*
 * A settings dialog that shows an AppSettings object in its controls and writes edits back to the
 * session's settings. On Load, SetCfg fills the controls from Session.Cfg, and only then is
 * SdhInit set, so the phone-prefix preview is rebuilt just once by Load and afterwards on each
 * edit. The checkbox, the phone format and the prefix filter write to Session.Cfg as soon as they
 * change. Username, password, intervals and URL filter are written only by CheckData when the
 * dialog is accepted. The password is stored AES-encrypted with PasswordKey and decrypted for
 * display.
 */
namespace Obsalin
{
    using Sunny.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class FrmTrOpensooqComSetting : UIEditForm
    {
        /// <summary>
        /// SetCfg decrypts and CheckData encrypts with this one key, so changing it makes passwords
        /// saved earlier unreadable.
        /// </summary>
        public const string PasswordKey = "D9QHPBJ625SC3LRGRNS";
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has filled every control, so change events raised while SetCfg
        /// runs do not rebuild the preview.
        /// </summary>
        private bool SdhInit = false;

        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmTrOpensooqComSetting(AppSession session)
        {
            InitializeComponent();
            this.Session = session;
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;
            // The form is added to App.TranslateForms, then its texts are applied once right away.
            App.TranslateForms.Add(this);
            this.TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including the one SetCfg causes, so
            // Session.Cfg.PhoneFormat follows the combo box even before Load finishes.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmTrOpensooqComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            // Called explicitly because the prefix handlers were still gated while SetCfg set
            // their text.
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // A new AppSettings supplies the default values. After Load the change handlers are
            // live, so phone format, prefix filter and checkbox reach Session.Cfg at once, while
            // the other fields wait for CheckData.
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so that an empty stored password leaves the box empty instead of
            // showing the earlier value.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact gives -1 when no item matches, which leaves nothing selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (!string.IsNullOrEmpty(cfg.Password))
            {
                Password.Text = Extensions.DecryptAes(cfg.Password, PasswordKey);
            }

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// On OK, writes the values that SetCfg shows and no handler saves; an interval that is not a
        /// whole number keeps the dialog open and changes nothing.
        /// </summary>
        protected override bool CheckData()
        {
            // Array order fixes the seconds indexes used below: 0 and 1 list, 2 and 3 next page, 4
            // and 5 detail.
            UITextBox[] boxes = { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax };
            int[] seconds = new int[boxes.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                // Returns at the first box that is not an int, before any setting is assigned, so
                // a partly valid form changes nothing.
                if (!int.TryParse(boxes[i].Text, out seconds[i])) return false;
            }

            AppSettings cfg = Session.Cfg;
            cfg.Username = Username.Text;
            // An empty password is encrypted as well; SetCfg decrypts only a non-empty stored
            // value.
            cfg.Password = Extensions.EncryptAes(Password.Text, PasswordKey);
            cfg.IntervalListMin = seconds[0];
            cfg.IntervalListMax = seconds[1];
            cfg.IntervalNextPageMin = seconds[2];
            cfg.IntervalNextPageMax = seconds[3];
            cfg.IntervalDetailMin = seconds[4];
            cfg.IntervalDetailMax = seconds[5];
            cfg.FilterUrls = FilterUrls.Text;
            return true;
        }

        public void TranslateForm()
        {
            // All texts come from the current BaseConfig instance, so they follow whichever
            // language it holds when this runs.
            CT t = Sunny.UI.BaseConfig<CT>.Current;

            this.Text = t.Options;
            TabOptions.Text = t.Options;
            TabFilters.Text = t.Filters;
            LblLogin.Text = t.Login;
            LblUsername.Text = t.Username;
            LblPassword.Text = t.Password;
            LblOptions.Text = t.Options;
            IsSaveOnlyHasPhone.Text = t.IsSaveOnlyHasPhone;
            LblInterval.Text = t.Interval;
            LblIntervalList.Text = t.GetList;
            LblIntervalNextPage.Text = t.NextPage;
            LblIntervalDetail.Text = t.GetDetail;
            LblSecond1.Text = t.Seconds;
            LblSecond2.Text = t.Seconds;
            LblSecond3.Text = t.Seconds;
            LblFilterUrls.Text = t.FilterBlockedUrls;
            BtnReset.Text = t.ResetDefault;
        }

        /// <summary>
        /// Builds the preview label by taking the part of PhoneFormat between two marker strings as
        /// a key and splitting the prefix text on a separator. Each piece becomes key + piece +
        /// closing marker, and the pieces are joined with another marker. Example: prefixes X and Y
        /// give two entries joined once.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string result = "";
            try
            {
                // Strips that marker from the typed text before it is stored, so it cannot appear
                // inside a prefix.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("😘", "");
                this.Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    string searchKey = StringHelper.GetBetween(PhoneFormat.Text, "🤩", "😍");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // StringSplitOptions.None keeps empty pieces, so a trailing separator
                        // yields an entry made of just the key and the closing marker.
                        var initials = FilterPhoneInitial.Text.Split("😆", StringSplitOptions.None);
                        var list = new List<string>();

                        foreach (var f in initials)
                        {
                            list.Add(searchKey + f + "😜");
                        }

                        result = string.Join("🤗", list);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; result stays empty, so the label then shows only the
                // translated suffix.
                App.Debug(ex.Message, "[][][]");
            }
            // Runs on every call, including on error or empty input, so the label always ends with
            // the PhoneInitial text.
            FilterPhoneInitialInfo.Text = result + "🤣" + Sunny.UI.BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
