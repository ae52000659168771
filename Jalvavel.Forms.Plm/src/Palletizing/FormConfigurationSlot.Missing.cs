// The slot configuration form, which no part holds: written from its manager (FormConfigurationSlotManager.cs), with
// only the controls the manager reads: one tab with the slot's name and description boxes (bound to the slot row
// through their binding source), the pallet search box and the storage/location picker.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Palletizing
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormConfigurationSlot : FormStandard
    {
        internal TabStrip tabStrip;
        internal TabItem tiSlot;
        internal BindingSource bsSlot;
        internal TextBoxX tbSlotName;
        internal TextBoxX tbSlotDes;
        internal DBSearchTextBox dbstbPallet;
        internal SourceDest sourceDestStorage;
        internal Panel pnlSlot;
        private System.ComponentModel.IContainer components;

        public FormConfigurationSlot()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabStrip = new TabStrip();
            tiSlot = new TabItem(components);
            bsSlot = new BindingSource(components);
            pnlSlot = new Panel();
            tbSlotName = new TextBoxX();
            tbSlotDes = new TextBoxX();
            dbstbPallet = new DBSearchTextBox();
            sourceDestStorage = new SourceDest();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // tabStrip: the slot tab
            //
            tiSlot.Name = "tiSlot";
            tiSlot.AttachedControl = pnlSlot;
            tabStrip.Dock = DockStyle.Top;
            tabStrip.Name = "tabStrip";
            tabStrip.Tabs.Add(tiSlot);
            tabStrip.SelectedTab = tiSlot;
            //
            // pnlSlot: the name and description (bound to the slot row), the pallet and the storage picker
            //
            tbSlotName.Name = "tbSlotName";
            tbSlotName.Dock = DockStyle.Top;
            tbSlotName.DataBindings.Add(new Binding("Text", bsSlot, "SLO_NAM", true));
            tbSlotDes.Name = "tbSlotDes";
            tbSlotDes.Dock = DockStyle.Top;
            tbSlotDes.DataBindings.Add(new Binding("Text", bsSlot, "SLO_DES", true));
            dbstbPallet.Name = "dbstbPallet";
            dbstbPallet.Dock = DockStyle.Top;
            sourceDestStorage.Name = "sourceDestStorage";
            sourceDestStorage.Dock = DockStyle.Fill;
            pnlSlot.Dock = DockStyle.Fill;
            pnlSlot.Name = "pnlSlot";
            pnlSlot.Controls.Add(sourceDestStorage);
            pnlSlot.Controls.Add(dbstbPallet);
            pnlSlot.Controls.Add(tbSlotDes);
            pnlSlot.Controls.Add(tbSlotName);
            //
            // FormConfigurationSlot
            //
            pnlPrincipal.Controls.Add(pnlSlot);
            pnlPrincipal.Controls.Add(tabStrip);
            Name = "FormConfigurationSlot";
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
