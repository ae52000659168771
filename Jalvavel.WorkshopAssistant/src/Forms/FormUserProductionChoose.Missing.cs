using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written form (in no part; written from FormUserProductionChooseManager, which names its controls): the list of
    /// the productions already started on a part, a grid filling the window over a bar holding the start and cancel
    /// buttons, laid out as the join dialog's form. Plain layout, no images.
    /// </summary>
    public class FormUserProductionChoose : WaFormBase
    {
        internal ElnoRa.SP_DataGridView dgvJobStarted;
        public ButtonItem btnOk;
        public ButtonItem btnCancel;

        public FormUserProductionChoose()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvJobStarted = new ElnoRa.SP_DataGridView { Name = "dgvJobStarted", Dock = DockStyle.Fill };
            btnOk = new ButtonItem { Name = "btnOk", ItemAlignment = eItemAlignment.Far };
            btnCancel = new ButtonItem { Name = "btnCancel", ItemAlignment = eItemAlignment.Far };
            var barBtnAction = new Bar { Name = "barBtnAction", BarType = eBarType.StatusBar, Dock = DockStyle.Bottom, Height = 44, Stretch = true };
            barBtnAction.Items.AddRange(new BaseItem[] { btnOk, btnCancel });

            Controls.Add(dgvJobStarted);
            Controls.Add(barBtnAction);
            ClientSize = new Size(880, 357);
            Name = "FormUserProductionChoose";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
