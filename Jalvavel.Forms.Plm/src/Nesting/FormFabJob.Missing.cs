// The job screen's form, which no part holds: written from its manager (FormFabJobManager.cs), with only the controls
// the manager reads: the job's name, description, status and priority above a tab strip; the parts of the job (general
// tab), its figures with their load indicators (information tab), the workstation summary beside its chart and the
// chart's measure picker (summary tab), its tooling grid, its feedback-type dates, its simulation and status tables,
// and the binding sources the manager hands the job row and tables to (the name, description and priority boxes are
// bound to the row's MEF_NAM, MEF_DES and MEF_PRI).
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Nesting
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormFabJob : FormStandard
    {
        internal TextBox tbName;
        internal TextBox tbDescription;
        internal LabelX lblStatut;
        internal ComboBoxEx cbMEF_STA;
        internal LabelX lblPriority;
        internal IntegerInput iiPriority;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal TabItem tiInfo;
        internal TabItem tiSynthese;
        internal TabItem tiToolings;
        internal TabItem tiDates;
        internal TabItem tiSimulationInfo;
        internal TabItem tiStatus;
        internal ElnoRa.SP_DataGridView dgvComposition;
        internal ElnoRa.Data.Alridex.SP_DataGridViewPartTool dgvToolings;
        internal ElnoRa.TexteBoxMesure tbmPoids;
        internal ElnoRa.TexteBoxMesure tbmSurface;
        internal TextBox tbNbPart;
        internal TextBox tbNbFabdet;
        internal TextBox tbNbNestdet;
        internal ProgressBarX pbWeight;
        internal ProgressBarX pbArea;
        internal ProgressBarX pbPartQty;
        internal ProgressBarX pbNbFabdet;
        internal ProgressBarX pbNbNestdet;
        internal ElnoRa.Data.Alridex.SpMefSummary spMefSummary1;
        internal Panel pnlChart;
        internal Bar barChart;
        internal ComboBoxEx cbChart;
        internal ComboItem cbiQty;
        internal ComboItem cbiWeight;
        internal ComboItem cbiTime;
        internal ElnoRa.Chart.ChartControl mefChartControl;
        internal Jalvavel.Forms.Plm.Analysis.TvFeedbackTypeDates tvFeedbackTypeDates1;
        internal BindingSource bsFabJobRow;
        internal BindingSource bsFabjobPiTable;
        internal BindingSource bsFabjobStatusTable;
        private System.ComponentModel.IContainer components;

        public FormFabJob()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bsFabJobRow = new BindingSource(components);
            bsFabJobRow.DataSource = typeof(NormeLin.Plm.Fabjob.Fabjob_Row);
            bsFabjobPiTable = new BindingSource(components);
            bsFabjobStatusTable = new BindingSource(components);
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // the job's header: name, description, status, priority
            //
            tbName = new TextBox { Name = "tbName", Width = 200 };
            tbName.DataBindings.Add("Text", bsFabJobRow, "MEF_NAM", true);
            tbDescription = new TextBox { Name = "tbDescription", Width = 200 };
            tbDescription.DataBindings.Add("Text", bsFabJobRow, "MEF_DES", true);
            lblStatut = new LabelX { Name = "lblStatut", Text = "Statut", AutoSize = true };
            cbMEF_STA = new ComboBoxEx { Name = "cbMEF_STA", DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            lblPriority = new LabelX { Name = "lblPriority", Text = "Priorité", AutoSize = true };
            iiPriority = new IntegerInput { Name = "iiPriority", Width = 60 };
            iiPriority.DataBindings.Add("Value", bsFabJobRow, "MEF_PRI", true);
            var pnlHeader = new FlowLayoutPanel { Name = "pnlHeader", Dock = DockStyle.Top, Height = 30 };
            pnlHeader.Controls.AddRange(new Control[] { tbName, tbDescription, lblStatut, cbMEF_STA, lblPriority, iiPriority });
            //
            // general tab: the parts of the job
            //
            dgvComposition = new ElnoRa.SP_DataGridView { Name = "dgvComposition", Dock = DockStyle.Fill, AutoGenerateColumns = false };
            tiGeneral = Tab("tiGeneral", "Général", dgvComposition);
            //
            // information tab: the job's weight, area and counts, each with its load indicator
            //
            tbmPoids = new ElnoRa.TexteBoxMesure { Name = "tbmPoids" };
            tbmSurface = new ElnoRa.TexteBoxMesure { Name = "tbmSurface" };
            tbNbPart = new TextBox { Name = "tbNbPart", ReadOnly = true };
            tbNbFabdet = new TextBox { Name = "tbNbFabdet", ReadOnly = true };
            tbNbNestdet = new TextBox { Name = "tbNbNestdet", ReadOnly = true };
            pbWeight = Progress("pbWeight");
            pbArea = Progress("pbArea");
            pbPartQty = Progress("pbPartQty");
            pbNbFabdet = Progress("pbNbFabdet");
            pbNbNestdet = Progress("pbNbNestdet");
            var pnlInfo = new FlowLayoutPanel { Name = "pnlInfo", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            pnlInfo.Controls.AddRange(new Control[] { tbmPoids, pbWeight, tbmSurface, pbArea, tbNbPart, pbPartQty, tbNbFabdet, pbNbFabdet, tbNbNestdet, pbNbNestdet });
            tiInfo = Tab("tiInfo", "Informations", pnlInfo);
            //
            // summary tab: the workstation summary beside its chart and the chart's measure picker
            //
            cbiQty = new ComboItem("Quantité");
            cbiWeight = new ComboItem("Poids");
            cbiTime = new ComboItem("Temps");
            cbChart = new ComboBoxEx { Name = "cbChart", DropDownStyle = ComboBoxStyle.DropDownList };
            cbChart.Items.AddRange(new object[] { cbiQty, cbiWeight, cbiTime });
            barChart = new Bar { Name = "barChart", Dock = DockStyle.Top };
            barChart.Items.Add(new ControlContainerItem { Name = "cciChart", Control = cbChart });
            mefChartControl = new ElnoRa.Chart.ChartControl { Name = "mefChartControl", Dock = DockStyle.Fill };
            pnlChart = new Panel { Name = "pnlChart", Dock = DockStyle.Right, Width = 300 };
            pnlChart.Controls.Add(mefChartControl);
            pnlChart.Controls.Add(barChart);
            spMefSummary1 = new ElnoRa.Data.Alridex.SpMefSummary { Name = "spMefSummary1", Dock = DockStyle.Fill };
            var pnlSynthese = new Panel { Name = "pnlSynthese", Dock = DockStyle.Fill };
            pnlSynthese.Controls.Add(spMefSummary1);
            pnlSynthese.Controls.Add(pnlChart);
            tiSynthese = Tab("tiSynthese", "Synthèse", pnlSynthese);
            //
            // tooling, dates, simulation and status tabs
            //
            dgvToolings = new ElnoRa.Data.Alridex.SP_DataGridViewPartTool { Name = "dgvToolings", Dock = DockStyle.Fill };
            tiToolings = Tab("tiToolings", "Outillages", dgvToolings);
            tvFeedbackTypeDates1 = new Jalvavel.Forms.Plm.Analysis.TvFeedbackTypeDates { Name = "tvFeedbackTypeDates1", Dock = DockStyle.Fill };
            tiDates = Tab("tiDates", "Dates", tvFeedbackTypeDates1);
            tiSimulationInfo = Tab("tiSimulationInfo", "Simulation", new DataGridView { Name = "dgvSimulationInfo", Dock = DockStyle.Fill, ReadOnly = true, DataSource = bsFabjobPiTable });
            tiStatus = Tab("tiStatus", "Statuts", new DataGridView { Name = "dgvStatus", Dock = DockStyle.Fill, ReadOnly = true, DataSource = bsFabjobStatusTable });
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top };
            //
            // pnlPrincipal
            //
            foreach (TabItem tab in new[] { tiGeneral, tiInfo, tiSynthese, tiToolings, tiDates, tiSimulationInfo, tiStatus })
            {
                tsGeneral.Tabs.Add(tab);
                pnlPrincipal.Controls.Add(tab.AttachedControl);
            }
            pnlPrincipal.Controls.Add(tsGeneral);
            pnlPrincipal.Controls.Add(pnlHeader);
            //
            // FormFabJob
            //
            Name = "FormFabJob";
            Text = "Ordre de fabrication";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }

        private static TabItem Tab(string name, string text, Control control)
        {
            control.Dock = DockStyle.Fill;
            return new TabItem { Name = name, Text = text, AttachedControl = control };
        }

        private static ProgressBarX Progress(string name)
        {
            return new ProgressBarX { Name = name, Visible = false, Width = 100 };
        }
    }
}
