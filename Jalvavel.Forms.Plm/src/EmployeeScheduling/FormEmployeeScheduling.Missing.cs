// The employee scheduling form, which no part holds: written from its manager (FormEmployeeScheduling.Manager.cs),
// with only the controls the manager reads: the week selector (141's time-line tool bar), the summary grid with its
// context button (its "back to default" item), the employees' summary grid and the planning grid that the tab strip
// shows in planning mode, the refresh button and the three binding sources the manager fills.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormEmployeeScheduling : FormStandard
    {
        internal ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar timeLineViewToolBar;
        internal TabStrip tabStrip1;
        internal ElnoRa.SP_DataGridView dgvSummary;
        internal ElnoRa.SP_DataGridView dgvSummaryEmployees;
        internal ElnoRa.SP_DataGridView dgvPlanning;
        internal ContextMenuBar cmSummary;
        internal ButtonItem cmbSummary;
        internal ButtonItem btnBackToDefault;
        internal ButtonX btnRefresh;
        internal BindingSource bsFbkSummaryView;
        internal BindingSource bsFbkEmployeeView;
        internal BindingSource bsFbkTypDefault;
        private System.ComponentModel.IContainer components;

        public FormEmployeeScheduling()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timeLineViewToolBar = new ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar();
            tabStrip1 = new TabStrip();
            dgvSummary = new ElnoRa.SP_DataGridView();
            dgvSummaryEmployees = new ElnoRa.SP_DataGridView();
            dgvPlanning = new ElnoRa.SP_DataGridView();
            cmSummary = new ContextMenuBar();
            cmbSummary = new ButtonItem();
            btnBackToDefault = new ButtonItem();
            btnRefresh = new ButtonX();
            bsFbkSummaryView = new BindingSource(components);
            bsFbkEmployeeView = new BindingSource(components);
            bsFbkTypDefault = new BindingSource(components);
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // timeLineViewToolBar
            //
            timeLineViewToolBar.Dock = DockStyle.Top;
            timeLineViewToolBar.Name = "timeLineViewToolBar";
            //
            // btnRefresh
            //
            btnRefresh.Dock = DockStyle.Top;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = "Refresh";
            //
            // cmbSummary: the summary grid's context menu, whose item puts the selected value back to the default
            //
            btnBackToDefault.Name = "btnBackToDefault";
            btnBackToDefault.Text = "Back to default";
            cmbSummary.Name = "cmbSummary";
            cmbSummary.SubItems.Add(btnBackToDefault);
            cmSummary.Items.Add(cmbSummary);
            cmSummary.SetContextMenuEx(dgvSummary, cmbSummary);
            //
            // dgvSummary
            //
            dgvSummary.DataSource = bsFbkTypDefault;
            dgvSummary.Dock = DockStyle.Fill;
            dgvSummary.Name = "dgvSummary";
            //
            // dgvSummaryEmployees
            //
            dgvSummaryEmployees.DataSource = bsFbkSummaryView;
            dgvSummaryEmployees.Dock = DockStyle.Bottom;
            dgvSummaryEmployees.Name = "dgvSummaryEmployees";
            //
            // tabStrip1: gives access to the planning grid (planning mode only)
            //
            tabStrip1.Dock = DockStyle.Top;
            tabStrip1.Name = "tabStrip1";
            //
            // dgvPlanning
            //
            dgvPlanning.DataSource = bsFbkEmployeeView;
            dgvPlanning.Dock = DockStyle.Bottom;
            dgvPlanning.Name = "dgvPlanning";
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(dgvSummary);
            pnlPrincipal.Controls.Add(dgvSummaryEmployees);
            pnlPrincipal.Controls.Add(dgvPlanning);
            pnlPrincipal.Controls.Add(tabStrip1);
            pnlPrincipal.Controls.Add(btnRefresh);
            pnlPrincipal.Controls.Add(timeLineViewToolBar);
            //
            // FormEmployeeScheduling
            //
            Name = "FormEmployeeScheduling";
            Text = "Employee scheduling";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
