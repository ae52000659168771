using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written form (in no part; written from FormPartsManager, which names its controls): the parts list, a grid
    /// filling the window over a bar holding the OK, bundle split and cancel buttons, laid out as the plate remnants
    /// form, whose designer was drawn from this one and reads this form's resources (FormParts.Missing.resx: its OK
    /// button's and window's icons, blank). OK and bundle split start hidden and disabled: the manager shows them in
    /// bundle mode. Plain layout.
    /// </summary>
    public class FormParts : WaFormBase
    {
        internal ElnoRa.SP_DataGridView dgvParts;
        internal ButtonItem btnOk;
        internal ButtonItem btnBundleSplit;
        internal ButtonItem btnCancel;

        public FormParts()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvParts = new ElnoRa.SP_DataGridView { Name = "dgvParts", Dock = DockStyle.Fill, AutoGenerateColumns = false };
            btnOk = new ButtonItem { Name = "btnOk", ItemAlignment = eItemAlignment.Far, Visible = false, Enabled = false };
            btnBundleSplit = new ButtonItem { Name = "btnBundleSplit", ItemAlignment = eItemAlignment.Far, Visible = false, Enabled = false };
            btnCancel = new ButtonItem { Name = "btnCancel", ItemAlignment = eItemAlignment.Far };
            var tmBar = new Bar { Name = "tmBar", BarType = eBarType.StatusBar, Dock = DockStyle.Bottom, Height = 44, Stretch = true };
            tmBar.Items.AddRange(new BaseItem[] { btnBundleSplit, btnOk, btnCancel });

            Controls.Add(dgvParts);
            Controls.Add(tmBar);
            ClientSize = new Size(936, 496);
            KeyPreview = true;
            Name = "FormParts";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
