using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written form (in no part; written from FormTimeManager, which names its controls): the time question, a duration
    /// editor over a numeric pad (shown on touch screens) and a bar holding the OK and cancel buttons, laid out as the
    /// split dialog's form. Plain layout, no images.
    /// </summary>
    public class FormTime : WaFormBase
    {
        internal ElnoRa.LongTimeSpanEdit ltseTest;
        internal KeyboardControl kbcNumPad;
        public ButtonItem btnOk;
        public ButtonItem btnCancel;

        public FormTime()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ltseTest = new ElnoRa.LongTimeSpanEdit { Name = "ltseTest", Dock = DockStyle.Top };
            kbcNumPad = new KeyboardControl { Name = "kbcNumPad", Dock = DockStyle.Fill, MinimumSize = new Size(250, 250), Visible = false };
            btnOk = new ButtonItem { Name = "btnOk", ItemAlignment = eItemAlignment.Far };
            btnCancel = new ButtonItem { Name = "btnCancel", ItemAlignment = eItemAlignment.Far };
            var barBtnAction = new Bar { Name = "barBtnAction", BarType = eBarType.StatusBar, Dock = DockStyle.Bottom, Height = 44, Stretch = true };
            barBtnAction.Items.AddRange(new BaseItem[] { btnOk, btnCancel });

            Controls.Add(kbcNumPad);
            Controls.Add(ltseTest);
            Controls.Add(barBtnAction);
            ClientSize = new Size(484, 357);
            Name = "FormTime";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
