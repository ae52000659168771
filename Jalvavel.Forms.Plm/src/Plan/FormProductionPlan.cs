/*
 * Builds a production planning form on top of FormPlanBase by adding controls and adjusting
 * inherited ones. The constructor calls InitializeComponent, which creates the extra tool buttons
 * and places them in the inherited tsBtnTools and cmBtnPlP menus. It also puts a filter panel
 * inside pnlPert, holding a project grid bound to bsProjectTable and a hidden tab strip. Disposal
 * releases the components container and then defers to the base form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Production plan
    /// </summary>
    [DesignTimeVisible(false)]
    public sealed class FormProductionPlan : FormPlanBase
    {
        #region Constructeurs
        /// -------------------------------------------------------------------------------------------------
        /// <summary>   Initializes a new instance of the plan public class. </summary>
        /// -------------------------------------------------------------------------------------------------
        public FormProductionPlan()
        {
            // The C# base constructor has run by this point, so inherited members such as pnlPert,
            // tsBtnTools and spDockingExtender already exist for InitializeComponent to modify.
            InitializeComponent();
        }
        #endregion // Constructeurs

        #region Méthodes

        /// <summary>
        /// Owns bsProjectTable and both filter tab items, which are built with it, so disposing it
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These tool buttons are only created, given icons and added to the tools submenu here,
        /// with no click handlers attached in this class.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnFeedback;
        internal DevComponents.DotNetBar.ButtonItem btnCheckPlan;
        internal DevComponents.DotNetBar.ButtonItem btnEdition;
        internal DevComponents.DotNetBar.ButtonItem btnAnalyse;
        internal DevComponents.DotNetBar.ButtonItem btnCalendar;

        internal DevComponents.DotNetBar.ButtonItem btnMef;
        internal ProductionPlanningProjectFilterSelector productionPlanningProjectFilterSelector;
        public DevComponents.DotNetBar.PanelEx pnlFilter;
        public DevComponents.DotNetBar.TabStrip tsFilter;
        public DevComponents.DotNetBar.TabItem tiFilterAny;
        /// <summary>
        /// Shows bsProjectTable rows, is attached to tiFilterProject and fills pnlFilter above
        /// tsFilter, which starts hidden.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvFilterProject;
        internal DevComponents.DotNetBar.TabItem tiFilterProject;
        internal System.Windows.Forms.BindingSource bsProjectTable;
        /// <summary>
        /// This button and btnUnlock are added as sub-items of the inherited cmBtnPlP.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnLock;
        internal DevComponents.DotNetBar.ButtonItem btnUnlock;

        /// -------------------------------------------------------------------------------------------------
        /// <summary>
        /// Clear resources used
        /// </summary>
        /// 
        /// <param name="disposing">    True to release both managed and unmanaged resources; false to
        ///  release only unmanaged resources. </param>
        /// -------------------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs in both cases so the inherited controls and resources are released too.
            base.Dispose(disposing);
        }

        /// -------------------------------------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the
        ///  code editor.
        /// </summary>
        ///-------------------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProductionPlan));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnFeedback = new DevComponents.DotNetBar.ButtonItem();
            this.btnCheckPlan = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.btnAnalyse = new DevComponents.DotNetBar.ButtonItem();
            this.btnCalendar = new DevComponents.DotNetBar.ButtonItem();
            this.btnMef = new DevComponents.DotNetBar.ButtonItem();
            this.productionPlanningProjectFilterSelector = new Jalvavel.Forms.Plm.Plan.ProductionPlanningProjectFilterSelector();
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvFilterProject = new ElnoRa.SP_DataGridView();
            this.bsProjectTable = new System.Windows.Forms.BindingSource(this.components);
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiFilterProject = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiFilterAny = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnLock = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnlock = new DevComponents.DotNetBar.ButtonItem();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
            this.pnlGant.SuspendLayout();
            this.pnlPert.SuspendLayout();
            this.pnlProjectList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbPlP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilterProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProjectTable)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ShareMode = ElnoRa.AutoDocShareMode.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).Title = "Plan";
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            // 
            // timeLineViewToolBar
            // 
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).StateButton = null;
            // 
            // ganttChartTaskListView
            // 
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).StateButton = null;
            // 
            // dgvProject
            // 
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).StateButton = null;
            // 
            // pnlGant
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).StateButton = null;
            this.pnlGant.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGant.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGant.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGant.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGant.Style.GradientAngle = 90;
            // 
            // pnlPert
            // 
            this.pnlPert.Controls.Add(this.pnlFilter);
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).StateButton = null;
            this.pnlPert.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPert.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPert.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPert.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlPert.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPert.Style.GradientAngle = 90;
            this.pnlPert.Controls.SetChildIndex(this.pnlFilter, 0);
            this.pnlPert.Controls.SetChildIndex(this.taskEditor, 0);
            this.pnlPert.Controls.SetChildIndex(this.pnlProjectList, 0);
            // 
            // pnlProjectList
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).StateButton = null;
            this.pnlProjectList.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProjectList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProjectList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProjectList.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlProjectList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProjectList.Style.GradientAngle = 90;
            // 
            // tabStrip
            // 
            this.tabStrip.SelectedTab = this.btnTabProject;
            // 
            // taskViewer
            // 
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).ImageIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).Title = "Viewer";
            // 
            // taskEditor
            // 
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).StateButton = null;
            // 
            // tabStrip
            // 
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).StateButton = null;
            this.ilBarManager.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBarManager.ImageStream")));
            this.ilBarManager.Images.SetKeyName(0, "Planification.ico");
            this.ilBarManager.Images.SetKeyName(1, "AddOp.ico");
            this.ilBarManager.Images.SetKeyName(2, "About.ico");
            // 
            // btnTabProject
            // 
            this.btnTabProject.Checked = true;
            // 
            // CmbPlP
            // 
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).StateButton = null;
            // 
            // cmBtnPlP
            // 
            this.cmBtnPlP.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLock,
            this.btnUnlock});
            // 
            // scheduleChartResourceListView
            // 
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).ImageIndex = 2;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).Order = 2;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).ShareMode = ElnoRa.AutoDocShareMode.Fill;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).Title = "Ressources";
            // 
            // btnFilter
            // 
            this.btnFilter.AttachedControl = this.pnlFilter;
            this.btnFilter.Checked = false;
            // 
            // loadDiagramView
            // 
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).ImageIndex = 2;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).Order = 1;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).ShareMode = ElnoRa.AutoDocShareMode.Fill;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).Title = "Charge";
            // 
            // tsButtonBar
            // 
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFeedback,
            this.btnCheckPlan,
            this.btnAnalyse,
            this.btnEdition,
            this.btnCalendar,
            this.btnMef,
            this.productionPlanningProjectFilterSelector});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // btnFeedback
            // 
            this.btnFeedback.Category = "Planification prod.";
            this.btnFeedback.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFeedback.Icon")));
            this.btnFeedback.Name = "btnFeedback";
            this.btnFeedback.Text = "Retour d'information";
            // 
            // btnCheckPlan
            // 
            this.btnCheckPlan.Category = "Planification prod.";
            this.btnCheckPlan.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCheckPlan.Icon")));
            this.btnCheckPlan.Name = "btnCheckPlan";
            this.btnCheckPlan.Text = "Vérifier le plan";
            // 
            // btnEdition
            // 
            this.btnEdition.CanCustomize = false;
            this.btnEdition.Category = "Planification prod.";
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEdition.Icon")));
            this.btnEdition.Name = "btnEdition";
            this.btnEdition.Text = "Edition";
            // 
            // btnAnalyse
            // 
            this.btnAnalyse.Category = "Planification prod.";
            this.btnAnalyse.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAnalyse.Icon")));
            this.btnAnalyse.Name = "btnAnalyse";
            this.btnAnalyse.Text = "Analyse";
            // 
            // btnCalendar
            // 
            this.btnCalendar.Category = "Planification prod.";
            this.btnCalendar.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCalendar.Icon")));
            this.btnCalendar.Name = "btnCalendar";
            this.btnCalendar.Text = "Calendrier";
            // 
            // btnMef
            // 
            this.btnMef.Category = "Planification prod.";
            this.btnMef.Icon = ((System.Drawing.Icon)(resources.GetObject("btnMef.Icon")));
            this.btnMef.Name = "btnMef";
            this.btnMef.Text = "Mise en fabrication";
            // 
            // productionPlanningProjectFilterSelector
            // 
            this.productionPlanningProjectFilterSelector.Category = "Planification prod.";
            this.productionPlanningProjectFilterSelector.GlobalItem = false;
            this.productionPlanningProjectFilterSelector.Name = "productionPlanningProjectFilterSelector";
            this.productionPlanningProjectFilterSelector.Value = Jalvavel.Forms.Plm.Plan.ProductionPlanningProjectFilter.Null;
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFilter.Controls.Add(this.dgvFilterProject);
            this.pnlFilter.Controls.Add(this.tsFilter);
            this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(726, 122);
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).StateButton = null;
            this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFilter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFilter.Style.GradientAngle = 90;
            this.pnlFilter.TabIndex = 4;
            // 
            // dgvFilterProject
            // 
            this.dgvFilterProject.AllowExpandButtons = false;
            this.dgvFilterProject.AllowUserToAddRows = true;
            this.dgvFilterProject.AllowUserToChangeEditGrid = true;
            this.dgvFilterProject.AllowUserToDeleteRows = true;
            this.dgvFilterProject.AllowUserToResizeColumns = true;
            this.dgvFilterProject.AllowUserToResizeRows = true;
            this.dgvFilterProject.AutoGenerateColumns = false;
            this.dgvFilterProject.BackgroundColor = System.Drawing.Color.White;
            this.dgvFilterProject.CanEditGrid = true;
            this.dgvFilterProject.CanShowToolBar = true;
            this.dgvFilterProject.ColumnHeaderVisible = true;
            this.dgvFilterProject.DataMember = "";
            this.dgvFilterProject.DataSource = this.bsProjectTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFilterProject.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFilterProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFilterProject.EditGrid = false;
            this.dgvFilterProject.EnableButtonNewInBar = true;
            this.dgvFilterProject.EnableButtonSupprInBar = true;
            this.dgvFilterProject.EnableWaitAnim = false;
            this.dgvFilterProject.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvFilterProject.Location = new System.Drawing.Point(0, 0);
            this.dgvFilterProject.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFilterProject.MultiSelect = true;
            this.dgvFilterProject.Name = "dgvFilterProject";
            this.dgvFilterProject.RowHeadersVisible = true;
            this.dgvFilterProject.SaveConfig = false;
            this.dgvFilterProject.ShowColumnContextMenu = true;
            this.dgvFilterProject.ShowToolBar = false;
            this.dgvFilterProject.Size = new System.Drawing.Size(726, 99);
            this.dgvFilterProject.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvFilterProject).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvFilterProject).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvFilterProject).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvFilterProject).StateButton = null;
            this.dgvFilterProject.SupportFiltering = false;
            this.dgvFilterProject.TabIndex = 1;
            this.dgvFilterProject.VirtualMode = false;
            // 
            // bsProjectTable
            // 
            this.bsProjectTable.DataSource = typeof(NormeLin.Base.Project.Project_Table);
            // 
            // tsFilter
            // 
            this.tsFilter.AutoSelectAttachedControl = true;
            this.tsFilter.CanReorderTabs = true;
            this.tsFilter.CloseButtonVisible = true;
            this.tsFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsFilter.Location = new System.Drawing.Point(0, 99);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.SelectedTab = this.tiFilterProject;
            this.tsFilter.Size = new System.Drawing.Size(726, 23);
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).StateButton = null;
            this.tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Tabs.Add(this.tiFilterAny);
            this.tsFilter.Tabs.Add(this.tiFilterProject);
            this.tsFilter.Visible = false;
            // 
            // tiFilterProject
            // 
            this.tiFilterProject.AttachedControl = this.dgvFilterProject;
            this.tiFilterProject.Name = "tiFilterProject";
            this.tiFilterProject.Text = "Projets";
            // 
            // tiFilterAny
            // 
            this.tiFilterAny.Name = "tiFilterAny";
            this.tiFilterAny.Text = "Tout";
            // 
            // btnLock
            // 
            this.btnLock.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLock.Icon")));
            this.btnLock.Name = "btnLock";
            this.btnLock.Text = "Verrouiller";
            // 
            // btnUnlock
            // 
            this.btnUnlock.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnlock.Icon")));
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.Text = "Déverouiller";
            // 
            // FormProductionPlan
            // 
            this.HelpId = 135;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormProductionPlan";
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Planification prod.";
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
            this.pnlGant.ResumeLayout(false);
            this.pnlPert.ResumeLayout(false);
            this.pnlProjectList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbPlP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilterProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProjectTable)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion // Méthodes
    }
}
