/*
 * Stand-in for the Sunny.UI control library, which no package registry here serves: only the types
 * the plug-in uses, each a plain Windows Forms control of the same role.
 */
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    /// <summary>A dialog with OK and Cancel; OK closes it only when CheckData accepts.</summary>
    public class UIEditForm : Form
    {
        public readonly Button btnOK = new Button { Text = "OK" };
        public readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public bool IsOK { get; private set; }

        public UIEditForm()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(bar);
            CancelButton = btnCancel;
            btnOK.Click += (s, e) =>
            {
                if (!CheckData()) return;
                IsOK = true;
                DialogResult = DialogResult.OK;
                Close();
            };
        }

        protected virtual bool CheckData() => true;
    }

    /// <summary>One shared settings object of type T.</summary>
    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }
}
