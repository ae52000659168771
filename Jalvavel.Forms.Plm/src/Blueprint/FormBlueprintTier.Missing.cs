// The blueprint tier form, which no part holds: written from its manager (FormBlueprintTierManager.cs), with only the
// controls the manager reads: an info tab with the tier's name and description boxes (bound to the tier row through
// bsBlueprintTierRow) and the contact editor of the tier's contacts.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Blueprint
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormBlueprintTier : FormStandard
    {
        internal TabStrip tsCustomer;
        internal TabItem tiInfo;
        internal BindingSource bsBlueprintTierRow;
        internal SPTextBox tbBPT_NAM;
        internal SPTextBox tbBPT_DES;
        internal ContactEditor contactEditor;
        internal Panel pnlInfo;
        private System.ComponentModel.IContainer components;

        public FormBlueprintTier()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tsCustomer = new TabStrip();
            tiInfo = new TabItem(components);
            bsBlueprintTierRow = new BindingSource(components);
            pnlInfo = new Panel();
            tbBPT_NAM = new SPTextBox();
            tbBPT_DES = new SPTextBox();
            contactEditor = new ContactEditor();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // tsCustomer: the info tab
            //
            tiInfo.Name = "tiInfo";
            tiInfo.AttachedControl = pnlInfo;
            tsCustomer.Dock = DockStyle.Top;
            tsCustomer.Name = "tsCustomer";
            tsCustomer.Tabs.Add(tiInfo);
            tsCustomer.SelectedTab = tiInfo;
            //
            // pnlInfo: the name and description (bound to the tier row) and the contacts
            //
            bsBlueprintTierRow.DataSource = typeof(NormeLin.Plm.BlueprintTier.BlueprintTier_Row);
            tbBPT_NAM.Name = "tbBPT_NAM";
            tbBPT_NAM.Dock = DockStyle.Top;
            tbBPT_NAM.DataBindings.Add(new Binding("Text", bsBlueprintTierRow, "BPT_NAM", true, DataSourceUpdateMode.OnPropertyChanged));
            tbBPT_DES.Name = "tbBPT_DES";
            tbBPT_DES.Dock = DockStyle.Top;
            tbBPT_DES.DataBindings.Add(new Binding("Text", bsBlueprintTierRow, "BPT_DES", true, DataSourceUpdateMode.OnPropertyChanged));
            contactEditor.Name = "contactEditor";
            contactEditor.Dock = DockStyle.Fill;
            pnlInfo.Dock = DockStyle.Fill;
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Controls.Add(contactEditor);
            pnlInfo.Controls.Add(tbBPT_DES);
            pnlInfo.Controls.Add(tbBPT_NAM);
            //
            // FormBlueprintTier
            //
            pnlPrincipal.Controls.Add(pnlInfo);
            pnlPrincipal.Controls.Add(tsCustomer);
            Name = "FormBlueprintTier";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
