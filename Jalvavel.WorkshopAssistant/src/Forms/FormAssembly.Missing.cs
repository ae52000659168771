// The assembly parts window (in no part), written from its manager FormAssemblyManager, which names its controls.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// The assembly's parts grid and its documents (111's document list), one tab each, over a bar holding the cancel
    /// button; the manager hides the tab strip and switches the tabs itself. Plain layout.
    /// </summary>
    public class FormAssembly : WaFormBase
    {
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal TabItem tiAttachments;
        internal ElnoRa.SP_DataGridView dgvParts;
        internal ElnoRa.Data.Documents.DocumentList dlAttachments;
        internal ButtonItem btnCancel;

        public FormAssembly()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvParts = new ElnoRa.SP_DataGridView { Name = "dgvParts", Dock = DockStyle.Fill, AutoGenerateColumns = false };
            dlAttachments = new ElnoRa.Data.Documents.DocumentList { Name = "dlAttachments", Dock = DockStyle.Fill };
            tiGeneral = new TabItem { Name = "tiGeneral", AttachedControl = dgvParts };
            tiAttachments = new TabItem { Name = "tiAttachments", AttachedControl = dlAttachments };
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top, Height = 26 };
            tsGeneral.Tabs.Add(tiGeneral);
            tsGeneral.Tabs.Add(tiAttachments);
            tsGeneral.SelectedTab = tiGeneral;
            btnCancel = new ButtonItem { Name = "btnCancel", ItemAlignment = eItemAlignment.Far };
            var tmBar = new Bar { Name = "tmBar", BarType = eBarType.StatusBar, Dock = DockStyle.Bottom, Height = 44, Stretch = true };
            tmBar.Items.Add(btnCancel);

            Controls.Add(dgvParts);
            Controls.Add(dlAttachments);
            Controls.Add(tsGeneral);
            Controls.Add(tmBar);
            ClientSize = new Size(936, 496);
            KeyPreview = true;
            Name = "FormAssembly";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
