// The dashboard form, which no part holds: written from its manager (FormDashboard.FormDashboardManager.cs), with only
// the controls the manager reads: a general tab with the dashboard's name and comment boxes (bound to the dashboard row
// through their binding source), the list of gadgets and the list of the dashboard's gadgets with the add and remove
// buttons between them, as the gadget form (FormGadget) lays out its lists.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormDashboard : FormStandard
    {
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal BindingSource dashboardRowBindingSource;
        internal ElnoRa.SPTextBox tbDashNam;
        internal ElnoRa.SPTextBox tbDashCom;
        internal ListViewEx lvGadget;
        internal ListViewEx lvCurrentGadget;
        internal ButtonX btnAdd;
        internal ButtonX btnRemove;
        internal Panel pnlGeneral;
        private System.ComponentModel.IContainer components;

        public FormDashboard()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tsGeneral = new TabStrip();
            tiGeneral = new TabItem(components);
            dashboardRowBindingSource = new BindingSource(components);
            pnlGeneral = new Panel();
            tbDashNam = new ElnoRa.SPTextBox();
            tbDashCom = new ElnoRa.SPTextBox();
            lvGadget = new ListViewEx();
            lvCurrentGadget = new ListViewEx();
            btnAdd = new ButtonX();
            btnRemove = new ButtonX();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // tsGeneral: the general tab
            //
            tiGeneral.Name = "tiGeneral";
            tiGeneral.AttachedControl = pnlGeneral;
            tsGeneral.Dock = DockStyle.Top;
            tsGeneral.Name = "tsGeneral";
            tsGeneral.Tabs.Add(tiGeneral);
            //
            // pnlGeneral: the name and comment (bound to the dashboard row), the gadgets on the left, the dashboard's
            // gadgets on the right, the buttons between them
            //
            tbDashNam.Name = "tbDashNam";
            tbDashNam.Dock = DockStyle.Top;
            tbDashNam.DataBindings.Add(new Binding("Text", dashboardRowBindingSource, "DSH_NAM", true));
            tbDashCom.Name = "tbDashCom";
            tbDashCom.Dock = DockStyle.Top;
            tbDashCom.DataBindings.Add(new Binding("Text", dashboardRowBindingSource, "DSH_CMT", true));
            lvGadget.Name = "lvGadget";
            lvGadget.Dock = DockStyle.Left;
            lvCurrentGadget.Name = "lvCurrentGadget";
            lvCurrentGadget.Dock = DockStyle.Fill;
            btnAdd.Name = "btnAdd";
            btnAdd.Dock = DockStyle.Left;
            btnRemove.Name = "btnRemove";
            btnRemove.Dock = DockStyle.Left;
            pnlGeneral.Dock = DockStyle.Fill;
            pnlGeneral.Name = "pnlGeneral";
            pnlGeneral.Controls.Add(lvCurrentGadget);
            pnlGeneral.Controls.Add(btnRemove);
            pnlGeneral.Controls.Add(btnAdd);
            pnlGeneral.Controls.Add(lvGadget);
            pnlGeneral.Controls.Add(tbDashCom);
            pnlGeneral.Controls.Add(tbDashNam);
            //
            // FormDashboard
            //
            pnlPrincipal.Controls.Add(pnlGeneral);
            pnlPrincipal.Controls.Add(tsGeneral);
            Name = "FormDashboard";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
