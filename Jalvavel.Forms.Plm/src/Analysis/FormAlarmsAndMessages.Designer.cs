namespace Jalvavel.Forms.Plm.Analysis
{
    using global::ElnoRa.Data;
    using global::ElnoRa.Data.Alridex;
    using global::ElnoRa.Data.Alridex.Plan;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::ElnoRa;
    using global::ElnoRa.Graphics;
    using DevComponents.DotNetBar;

    [global::System.ComponentModel.DesignTimeVisibleAttribute(false)]
    public class FormAlarmsAndMessages : global::Jalvavel.Forms.Data.FormStandard
    {
        private global::System.ComponentModel.IContainer components;
        internal global::DevComponents.DotNetBar.ButtonItem btnAlarms;
        internal global::DevComponents.DotNetBar.ButtonItem btnMessages;
        internal global::DevComponents.DotNetBar.PanelEx pnlMain;
        internal global::ElnoRa.SP_DataGridView dgvWorkstationFilter;
        internal global::ElnoRa.SP_DataGridView dgvAlarms;
        private global::DevComponents.DotNetBar.PanelEx pnlFilter;
        internal global::ElnoRa.Data.ButtonLevel btnLevelWorkstation;
        internal global::ElnoRa.Data.ButtonLevel btnLevelAlarmsAndMessages;
        private global::DevComponents.DotNetBar.ButtonItem btnPrevious;
        private global::DevComponents.DotNetBar.ButtonItem btnNext;
        internal global::System.Windows.Forms.BindingSource bsWorkstation;
        internal global::System.Windows.Forms.BindingSource bsFeedbackAlrCsl;
        internal global::DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal global::ElnoRa.Data.Alridex.PeriodToolBar periodToolBar1;
        internal global::ElnoRa.SpDockingExtender spDockingExtender;
        internal global::DevComponents.DotNetBar.PanelEx pnlAlarms;
        internal global::DevComponents.DotNetBar.PanelEx pnlChart1;
        internal global::System.Windows.Forms.ImageList ilDock;
        internal global::DevComponents.DotNetBar.ButtonItem btnGraphics;
        internal ButtonItem btnImport;
        internal PanelEx pnlFill;
        internal PanelEx pnlChart2;
        internal global::System.ComponentModel.BackgroundWorker bgwLoadGraphs;
        internal System.Windows.Forms.SaveFileDialog saveFileDialogExport;
        internal DevComponents.DotNetBar.ButtonItem btnExport;
        internal DevComponents.DotNetBar.PanelEx pnlChart3;
        internal DevComponents.DotNetBar.PanelEx pnlChart4;
        internal ElnoRa.Data.SpTabStrip spTabStrip1;
        internal ElnoRa.BackgroundWorkerChart bgwChart1;
        internal DevComponents.DotNetBar.ContextMenuBar cmbWorkstation;
        internal DevComponents.DotNetBar.ButtonItem btnCmbWorkstation;
        internal DevComponents.DotNetBar.ButtonItem btnSelectWs;
        internal ElnoRa.BackgroundWorkerChart bgwChart2;
        internal ElnoRa.BackgroundWorkerChart bgwChart3;
        internal ElnoRa.BackgroundWorkerChart bgwChart4;
        internal ElnoRa.Data.Alridex.Plan.PeriodSelector periodSelector;

        public FormAlarmsAndMessages()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = default(global::System.Windows.Forms.DataGridViewCellStyle);
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = default(global::System.Windows.Forms.DataGridViewCellStyle);
            System.ComponentModel.ComponentResourceManager resources = default(global::System.ComponentModel.ComponentResourceManager);
            this.components = new System.ComponentModel.Container();
            dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAlarmsAndMessages));
            this.periodToolBar1 = new ElnoRa.Data.Alridex.PeriodToolBar();
            this.periodSelector = new global::ElnoRa.Data.Alridex.Plan.PeriodSelector();
            this.btnAlarms = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnMessages = new global::DevComponents.DotNetBar.ButtonItem();
            this.pnlMain = new global::DevComponents.DotNetBar.PanelEx();
            this.dgvWorkstationFilter = new global::ElnoRa.SP_DataGridView();
            this.bsWorkstation = new global::System.Windows.Forms.BindingSource(this.components);
            this.cmbWorkstation = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbWorkstation = new DevComponents.DotNetBar.ButtonItem();
            this.btnSelectWs = new DevComponents.DotNetBar.ButtonItem();
            this.dgvAlarms = new global::ElnoRa.SP_DataGridView();
            this.bsFeedbackAlrCsl = new global::System.Windows.Forms.BindingSource(this.components);
            this.pnlFilter = new global::DevComponents.DotNetBar.PanelEx();
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelWorkstation = new global::ElnoRa.Data.ButtonLevel();
            this.btnLevelAlarmsAndMessages = new global::ElnoRa.Data.ButtonLevel();
            this.btnPrevious = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnNext = new global::DevComponents.DotNetBar.ButtonItem();
            this.pnlChart3 = new DevComponents.DotNetBar.PanelEx();
            this.pnlChart4 = new DevComponents.DotNetBar.PanelEx();
            this.bgwChart3 = new ElnoRa.BackgroundWorkerChart();
            this.bgwChart4 = new ElnoRa.BackgroundWorkerChart();
            this.btnRefresh = new global::DevComponents.DotNetBar.ButtonItem();
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlAlarms = new global::DevComponents.DotNetBar.PanelEx();
            this.pnlFill = new DevComponents.DotNetBar.PanelEx();
            this.pnlChart1 = new global::DevComponents.DotNetBar.PanelEx();
            this.bgwChart1 = new ElnoRa.BackgroundWorkerChart();
            this.pnlChart2 = new DevComponents.DotNetBar.PanelEx();
            this.bgwChart2 = new ElnoRa.BackgroundWorkerChart();
            this.btnGraphics = new global::DevComponents.DotNetBar.ButtonItem();
            this.ilDock = new global::System.Windows.Forms.ImageList(this.components);
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.bgwLoadGraphs = new global::System.ComponentModel.BackgroundWorker();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.periodToolBar1)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvWorkstationFilter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsWorkstation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbWorkstation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvAlarms)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFeedbackAlrCsl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            this.pnlChart3.SuspendLayout();
            this.pnlChart4.SuspendLayout();
            this.pnlAlarms.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.pnlChart1.SuspendLayout();
            this.pnlChart2.SuspendLayout();
            this.SuspendLayout();
            //
            //tsButtonBar
            //
            this.tsButtonBar.Size = new System.Drawing.Size(1239, 41);
            //
            //spDockingExtender.GetSpDockProperties(Me.tsButtonBar)
            //
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            //
            //pnlRecherche
            //
            this.pnlRecherche.Size = new System.Drawing.Size(1239, 30);
            //
            //spDockingExtender.GetSpDockProperties(Me.pnlRecherche)
            //
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
                            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            //
            //pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.pnlAlarms);
            this.pnlPrincipal.Size = new System.Drawing.Size(1239, 591);
            //
            //spDockingExtender.GetSpDockProperties(Me.pnlPrincipal)
            //
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
                            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            //lblCle0
            //
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = global::aps.aicm(556067);
            //
            //tsBtnTools
            //
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.periodSelector, this.btnAlarms, this.btnMessages, this.btnGraphics, this.btnImport, this.btnExport, this.btnRefresh });
            //
            //lblCle1
            //
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            //
            //ecCle1
            //
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            //
            //dockSiteTop
            //
            this.dockSiteTop.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            //
            //dockSiteBottom
            //
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 662);
            this.dockSiteBottom.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            //
            //dockSiteLeft
            //
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            //
            //dockSiteRight
            //
            this.dockSiteRight.Location = new System.Drawing.Point(1239, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            //
            //barManager
            //
            this.barManager.Images = this.ilDock;
            this.barManager.UseHook = true;
            //
            //toolBarDockSiteLeft
            //
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            //
            //toolBarDockSiteRight
            //
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1239, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            //
            //toolBarDockSiteTop
            //
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            //
            //toolBarDockSiteBottom
            //
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 662);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            //
            //ecCle0
            //
            this.ecCle0.Champ = global::aps.aicm(556042);
            this.ecCle0.ChampCle = global::aps.aicm(556050);
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = global::aps.aicm(556057);
            this.ecCle0.Titre = global::aps.aicm(556067);
            //
            //periodToolBar1
            //
            this.periodToolBar1.AntiAlias = true;
            this.periodToolBar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.periodToolBar1.CanAutoHide = false;
            this.periodToolBar1.CanCustomize = false;
            this.periodToolBar1.CanUndock = false;
            this.periodToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.periodToolBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.periodToolBar1.Font = new System.Drawing.Font(global::aps.aicm(556693), 9F);
            this.periodToolBar1.IsMaximized = false;
            this.periodToolBar1.Location = new System.Drawing.Point(0, 0);
            this.periodToolBar1.Name = "periodToolBar1";
            this.periodToolBar1.PaddingBottom = 3;
            this.periodToolBar1.PaddingTop = 3;
            this.periodToolBar1.PeriodSelector = null;
            this.periodToolBar1.RoundCorners = false;
            this.periodToolBar1.ShowFindButton = true;
            this.periodToolBar1.Size = new System.Drawing.Size(1237, 32);
            this.spDockingExtender.GetSpDockProperties(this.periodToolBar1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.periodToolBar1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.periodToolBar1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.periodToolBar1).StateButton = null;
            this.periodToolBar1.Stretch = true;
            this.periodToolBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.periodToolBar1.TabIndex = 4;
            this.periodToolBar1.TabStop = false;
            this.periodToolBar1.View = ElnoRa.Data.Alridex.Plan.CalendarView.Null;
            //
            //periodSelector
            //
            this.periodSelector.GlobalItem = false;
            this.periodSelector.Name = "periodSelector";
            this.periodSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.periodSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Null;
            //
            //btnAlarms
            //
            this.btnAlarms.BeginGroup = true;
            this.btnAlarms.Category = global::aps.aicm(555750);
            this.btnAlarms.GlobalItem = false;
            this.btnAlarms.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(555765))));
            this.btnAlarms.Name = "btnAlarms";
            this.btnAlarms.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF2);
            this.btnAlarms.Text = global::aps.aicm(555736);
            this.btnAlarms.Tooltip = global::aps.aicm(555736);
            //
            //btnMessages
            //
            this.btnMessages.BeginGroup = true;
            this.btnMessages.Category = global::aps.aicm(555750);
            this.btnMessages.GlobalItem = false;
            this.btnMessages.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(555282))));
            this.btnMessages.Name = "btnMessages";
            this.btnMessages.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF3);
            this.btnMessages.Text = global::aps.aicm(556876);
            this.btnMessages.Tooltip = global::aps.aicm(556876);
            //
            //pnlMain
            //
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.dgvWorkstationFilter);
            this.pnlMain.Controls.Add(this.cmbWorkstation);
            this.pnlMain.Controls.Add(this.dgvAlarms);
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(418, 557);
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).Order = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).StateButton = null;
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 3;
            //
            //dgvWorkstationFilter
            //
            this.dgvWorkstationFilter.AllowExpandButtons = false;
            this.dgvWorkstationFilter.AllowUserToAddRows = false;
            this.dgvWorkstationFilter.AllowUserToChangeEditGrid = true;
            this.dgvWorkstationFilter.AllowUserToDeleteRows = false;
            this.dgvWorkstationFilter.AllowUserToResizeColumns = true;
            this.dgvWorkstationFilter.AllowUserToResizeRows = false;
            this.dgvWorkstationFilter.AutoGenerateColumns = false;
            this.dgvWorkstationFilter.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            this.dgvWorkstationFilter.CanEditGrid = false;
            this.dgvWorkstationFilter.CanShowToolBar = true;
            this.dgvWorkstationFilter.ColumnHeaderVisible = true;
            this.dgvWorkstationFilter.DataMember = "";
            this.dgvWorkstationFilter.DataSource = this.bsWorkstation;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font(global::aps.aicm(556107), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvWorkstationFilter.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvWorkstationFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWorkstationFilter.EditGrid = false;
            this.dgvWorkstationFilter.EnableButtonNewInBar = true;
            this.dgvWorkstationFilter.EnableButtonSupprInBar = true;
            this.dgvWorkstationFilter.EnableWaitAnim = false;
            this.dgvWorkstationFilter.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvWorkstationFilter.Location = new System.Drawing.Point(0, 33);
            this.dgvWorkstationFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvWorkstationFilter.MultiSelect = true;
            this.dgvWorkstationFilter.Name = "dgvWorkstationFilter";
            this.dgvWorkstationFilter.RowHeadersVisible = true;
            this.dgvWorkstationFilter.SaveConfig = true;
            this.dgvWorkstationFilter.ShowColumnContextMenu = true;
            this.dgvWorkstationFilter.ShowToolBar = false;
            this.dgvWorkstationFilter.Size = new System.Drawing.Size(418, 524);
            this.dgvWorkstationFilter.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvWorkstationFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvWorkstationFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvWorkstationFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvWorkstationFilter).StateButton = null;
            this.dgvWorkstationFilter.StringAlphaNumeric = true;
            this.dgvWorkstationFilter.SupportFiltering = false;
            this.dgvWorkstationFilter.TabIndex = 0;
            this.dgvWorkstationFilter.VirtualMode = false;
            //
            //bsWorkstation
            //
            this.bsWorkstation.DataSource = typeof(NormeLin.Plm.Ws.Ws_Table);
            //
            //cmbWorkstation
            //
            this.cmbWorkstation.AntiAlias = true;
            this.cmbWorkstation.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbWorkstation.Font = new System.Drawing.Font(global::aps.aicm(556693), 9F);
            this.cmbWorkstation.IsMaximized = false;
            this.cmbWorkstation.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnCmbWorkstation });
            this.cmbWorkstation.Location = new System.Drawing.Point(160, 267);
            this.cmbWorkstation.Name = "cmbWorkstation";
            this.cmbWorkstation.Size = new System.Drawing.Size(101, 25);
            this.spDockingExtender.GetSpDockProperties(this.cmbWorkstation).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbWorkstation).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbWorkstation).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbWorkstation).StateButton = null;
            this.cmbWorkstation.Stretch = true;
            this.cmbWorkstation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbWorkstation.TabIndex = 22;
            this.cmbWorkstation.TabStop = false;
            //
            //btnCmbWorkstation
            //
            this.btnCmbWorkstation.AutoExpandOnClick = true;
            this.btnCmbWorkstation.Name = "btnCmbWorkstation";
            this.btnCmbWorkstation.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnSelectWs });
            this.btnCmbWorkstation.Text = global::aps.aicm(557022);
            //
            //btnSelectWs
            //
            this.btnSelectWs.BeginGroup = true;
            this.btnSelectWs.Category = global::aps.aicm(556162);
            this.btnSelectWs.Name = "btnSelectWs";
            this.btnSelectWs.Text = global::aps.aicm(556261);
            //
            //dgvAlarms
            //
            this.dgvAlarms.AllowExpandButtons = false;
            this.dgvAlarms.AllowUserToAddRows = false;
            this.dgvAlarms.AllowUserToChangeEditGrid = true;
            this.dgvAlarms.AllowUserToDeleteRows = false;
            this.dgvAlarms.AllowUserToResizeColumns = true;
            this.dgvAlarms.AllowUserToResizeRows = false;
            this.dgvAlarms.AutoGenerateColumns = false;
            this.dgvAlarms.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            this.dgvAlarms.CanEditGrid = false;
            this.dgvAlarms.CanShowToolBar = true;
            this.dgvAlarms.ColumnHeaderVisible = true;
            this.dgvAlarms.DataMember = "";
            this.dgvAlarms.DataSource = this.bsFeedbackAlrCsl;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font(global::aps.aicm(556107), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAlarms.DefaultCellStyle = dataGridViewCellStyle10;
            this.dgvAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAlarms.EditGrid = false;
            this.dgvAlarms.EnableButtonNewInBar = true;
            this.dgvAlarms.EnableButtonSupprInBar = true;
            this.dgvAlarms.EnableWaitAnim = false;
            this.dgvAlarms.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvAlarms.Location = new System.Drawing.Point(0, 33);
            this.dgvAlarms.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAlarms.MultiSelect = true;
            this.dgvAlarms.Name = "dgvAlarms";
            this.dgvAlarms.RowHeadersVisible = true;
            this.dgvAlarms.SaveConfig = true;
            this.dgvAlarms.ShowColumnContextMenu = true;
            this.dgvAlarms.ShowToolBar = false;
            this.dgvAlarms.Size = new System.Drawing.Size(420, 526);
            this.dgvAlarms.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvAlarms).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvAlarms).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvAlarms).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvAlarms).StateButton = null;
            this.dgvAlarms.StringAlphaNumeric = true;
            this.dgvAlarms.SupportFiltering = false;
            this.dgvAlarms.TabIndex = 2;
            this.dgvAlarms.VirtualMode = false;
            //
            //bsFeedbackAlrCsl
            //
            this.bsFeedbackAlrCsl.DataSource = typeof(NormeLin.Plm.Feedback.FeedbackAlrCsl.FeedbackAlrCsl_Table);
            //
            //pnlFilter
            //
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(0, 33);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(418, 524);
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
            this.pnlFilter.TabIndex = 1;
            //
            //spTabStrip1
            //
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.spTabStrip1.Font = new System.Drawing.Font(global::aps.aicm(556693), 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnLevelWorkstation, this.btnLevelAlarmsAndMessages, this.btnPrevious, this.btnNext });
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelWorkstation;
            this.spTabStrip1.Size = new System.Drawing.Size(418, 33);
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).StateButton = null;
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spTabStrip1.TabIndex = 0;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            //
            //btnLevelWorkstation
            //
            this.btnLevelWorkstation.AttachedControl = this.dgvWorkstationFilter;
            this.btnLevelWorkstation.BeginGroup = true;
            this.btnLevelWorkstation.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelWorkstation.Checked = true;
            this.btnLevelWorkstation.DataBindings.Add(new System.Windows.Forms.Binding(global::aps.aicm(556934), this.bsWorkstation, global::aps.aicm(556950), true));
            this.btnLevelWorkstation.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(557046))));
            this.btnLevelWorkstation.LevelText = global::aps.aicm(557022);
            this.btnLevelWorkstation.Name = "btnLevelWorkstation";
            this.btnLevelWorkstation.SelectedElement = "";
            this.btnLevelWorkstation.SelectedElementColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.btnLevelWorkstation.SelectedGUID = "";
            this.btnLevelWorkstation.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelWorkstation.Stretch = true;
            this.btnLevelWorkstation.Tag = global::aps.aicm(556640);
            //
            //btnLevelAlarmsAndMessages
            //
            this.btnLevelAlarmsAndMessages.AttachedControl = this.dgvAlarms;
            this.btnLevelAlarmsAndMessages.BeginGroup = true;
            this.btnLevelAlarmsAndMessages.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelAlarmsAndMessages.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(556283))));
            this.btnLevelAlarmsAndMessages.LevelText = "AlarmsHistory";
            this.btnLevelAlarmsAndMessages.Name = "btnLevelAlarmsAndMessages";
            this.btnLevelAlarmsAndMessages.SelectedElement = "";
            this.btnLevelAlarmsAndMessages.SelectedElementColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.btnLevelAlarmsAndMessages.SelectedGUID = "";
            this.btnLevelAlarmsAndMessages.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF3);
            this.btnLevelAlarmsAndMessages.Stretch = true;
            this.btnLevelAlarmsAndMessages.Tag = global::aps.aicm(556640);
            //
            //btnPrevious
            //
            this.btnPrevious.BeginGroup = true;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject(global::aps.aicm(555784))));
            this.btnPrevious.Name = global::aps.aicm(555876);
            this.btnPrevious.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnPrevious.Tag = global::aps.aicm(555896);
            this.btnPrevious.Text = global::aps.aicm(555842);
            this.btnPrevious.Tooltip = global::aps.aicm(555842);
            //
            //btnNext
            //
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject(global::aps.aicm(555938))));
            this.btnNext.Name = global::aps.aicm(555964);
            this.btnNext.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnNext.Tag = global::aps.aicm(555918);
            this.btnNext.Text = global::aps.aicm(555928);
            this.btnNext.Tooltip = global::aps.aicm(555928);
            //
            //pnlChart3
            //
            this.pnlChart3.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart3.Controls.Add(this.bgwChart3);
            this.pnlChart3.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlChart3.Location = new System.Drawing.Point(982, 0);
            this.pnlChart3.Name = "pnlChart3";
            this.pnlChart3.Size = new System.Drawing.Size(255, 557);
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).DockSite = System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).Order = 3;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart3).Title = global::aps.aicm(553084);
            this.pnlChart3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlChart3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart3.Style.GradientAngle = 90;
            this.pnlChart3.TabIndex = 8;
            //
            //pnlChart4
            //
            this.pnlChart4.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart4.Controls.Add(this.bgwChart4);
            this.pnlChart4.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart4.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlChart4.Location = new System.Drawing.Point(982, 0);
            this.pnlChart4.Name = "pnlChart4";
            this.pnlChart4.Size = new System.Drawing.Size(255, 557);
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).DockSite = System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).Order = 3;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart4).Title = global::aps.aicm(553084);
            this.pnlChart4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlChart4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart4.Style.GradientAngle = 90;
            this.pnlChart4.TabIndex = 9;
            //
            //bgwChart3
            //
            this.bgwChart3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgwChart3.Location = new System.Drawing.Point(0, 0);
            this.bgwChart3.MinimumSize = new System.Drawing.Size(200, 150);
            this.bgwChart3.Name = "bgwChart3";
            this.bgwChart3.ShowbarDateMenu = false;
            this.bgwChart3.ShowLabelOption = false;
            this.bgwChart3.ShowSeriesButton = false;
            this.bgwChart3.Size = new System.Drawing.Size(255, 557);
            this.spDockingExtender.GetSpDockProperties(this.bgwChart3).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.bgwChart3).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart3).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart3).StateButton = null;
            this.bgwChart3.TabIndex = 0;
            //
            //bgwChart4
            //
            this.bgwChart4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgwChart4.Location = new System.Drawing.Point(0, 0);
            this.bgwChart4.MinimumSize = new System.Drawing.Size(200, 150);
            this.bgwChart4.Name = "bgwChart4";
            this.bgwChart4.ShowbarDateMenu = false;
            this.bgwChart4.ShowLabelOption = false;
            this.bgwChart4.ShowSeriesButton = false;
            this.bgwChart4.Size = new System.Drawing.Size(255, 557);
            this.bgwChart4.TabIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart4).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.bgwChart4).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart4).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart4).StateButton = null;
            //
            //btnRefresh
            //
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = global::aps.aicm(555549);
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(555629))));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = global::aps.aicm(555608);
            this.btnRefresh.Tooltip = global::aps.aicm(555608);
            //
            //spDockingExtender
            //
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.None;
            //
            //pnlAlarms
            //
            this.pnlAlarms.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAlarms.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlAlarms.Controls.Add(this.pnlFill);
            this.pnlAlarms.Controls.Add(this.periodToolBar1);
            this.pnlAlarms.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAlarms.Location = new System.Drawing.Point(1, 1);
            this.pnlAlarms.Name = "pnlAlarms";
            this.pnlAlarms.Size = new System.Drawing.Size(1237, 589);
            this.spDockingExtender.GetSpDockProperties(this.pnlAlarms).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlAlarms).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlAlarms).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlAlarms).StateButton = null;
            this.pnlAlarms.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAlarms.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAlarms.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlAlarms.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAlarms.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAlarms.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAlarms.Style.GradientAngle = 90;
            this.pnlAlarms.TabIndex = 5;
            //
            //pnlFill
            //
            this.pnlFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFill.Controls.Add(this.pnlMain);
            this.pnlFill.Controls.Add(this.pnlChart1);
            this.pnlFill.Controls.Add(this.pnlChart2);
            this.pnlFill.Controls.Add(this.pnlChart3);
            this.pnlFill.Controls.Add(this.pnlChart4);
            this.pnlFill.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 32);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(1237, 557);
            this.spDockingExtender.GetSpDockProperties(this.pnlFill).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlFill).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlFill).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlFill).StateButton = null;
            this.pnlFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFill.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFill.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlFill.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFill.Style.GradientAngle = 90;
            this.pnlFill.TabIndex = 7;
            //
            //pnlChart1
            //
            this.pnlChart1.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart1.Controls.Add(this.bgwChart1);
            this.pnlChart1.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlChart1.Location = new System.Drawing.Point(418, 0);
            this.pnlChart1.Name = "pnlChart1";
            this.pnlChart1.Size = new System.Drawing.Size(254, 557);
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).DockSite = System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).ImageIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).Order = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart1).Title = global::aps.aicm(555577);
            this.pnlChart1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlChart1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart1.Style.GradientAngle = 90;
            this.pnlChart1.TabIndex = 6;
            //
            //bgwChart1
            //
            this.bgwChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgwChart1.Location = new System.Drawing.Point(0, 0);
            this.bgwChart1.MinimumSize = new System.Drawing.Size(200, 150);
            this.bgwChart1.Name = "bgwChart1";
            this.bgwChart1.ShowbarDateMenu = false;
            this.bgwChart1.ShowLabelOption = false;
            this.bgwChart1.ShowSeriesButton = false;
            this.bgwChart1.Size = new System.Drawing.Size(254, 557);
            this.spDockingExtender.GetSpDockProperties(this.bgwChart1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.bgwChart1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart1).StateButton = null;
            this.bgwChart1.TabIndex = 0;
            //
            //pnlChart2
            //
            this.pnlChart2.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart2.Controls.Add(this.bgwChart2);
            this.pnlChart2.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlChart2.Location = new System.Drawing.Point(672, 0);
            this.pnlChart2.Name = "pnlChart2";
            this.pnlChart2.Size = new System.Drawing.Size(310, 557);
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).DockSite = System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).Order = 2;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlChart2).Title = global::aps.aicm(553084);
            this.pnlChart2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlChart2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart2.Style.GradientAngle = 90;
            this.pnlChart2.TabIndex = 7;
            //
            //bgwChart2
            //
            this.bgwChart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgwChart2.Location = new System.Drawing.Point(0, 0);
            this.bgwChart2.MinimumSize = new System.Drawing.Size(200, 150);
            this.bgwChart2.Name = "bgwChart2";
            this.bgwChart2.ShowbarDateMenu = false;
            this.bgwChart2.ShowLabelOption = false;
            this.bgwChart2.ShowSeriesButton = false;
            this.bgwChart2.Size = new System.Drawing.Size(310, 557);
            this.spDockingExtender.GetSpDockProperties(this.bgwChart2).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.bgwChart2).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart2).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.bgwChart2).StateButton = null;
            this.bgwChart2.TabIndex = 0;
            //
            //btnGraphics
            //
            this.btnGraphics.AutoCheckOnClick = true;
            this.btnGraphics.BeginGroup = true;
            this.btnGraphics.Category = global::aps.aicm(556628);
            this.btnGraphics.GlobalItem = false;
            this.btnGraphics.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(556742))));
            this.btnGraphics.Name = "btnGraphics";
            this.btnGraphics.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.btnGraphics.Text = global::aps.aicm(556289);
            this.btnGraphics.Tooltip = global::aps.aicm(556289);
            //
            //ilDock
            //
            this.ilDock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(global::aps.aicm(556389))));
            this.ilDock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDock.Images.SetKeyName(0, global::aps.aicm(556354));
            this.ilDock.Images.SetKeyName(1, global::aps.aicm(556358));
            //
            //btnImport
            //
            this.btnImport.BeginGroup = true;
            this.btnImport.Category = global::aps.aicm(556364);
            this.btnImport.GlobalItem = false;
            this.btnImport.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(556371))));
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = global::aps.aicm(556423);
            this.btnImport.Tooltip = global::aps.aicm(556423);
            //
            //btnExport
            //
            this.btnExport.Category = global::aps.aicm(556364);
            this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(556441))));
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = global::aps.aicm(556488);
            //
            //FormAlarmsAndMessages
            //
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 124;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(556504))));
            this.LabelKey1 = global::aps.aicm(556067);
            this.Name = "FormAlarmsAndMessages";
            this.Size = new System.Drawing.Size(1239, 662);
            //
            //spDockingExtender.GetSpDockProperties(Me)
            //
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "AlarmsHistory";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.periodToolBar1)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvWorkstationFilter)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsWorkstation)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbWorkstation)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvAlarms)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFeedbackAlrCsl)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            this.pnlChart3.ResumeLayout(false);
            this.pnlChart4.ResumeLayout(false);
            this.pnlAlarms.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.pnlChart1.ResumeLayout(false);
            this.pnlChart2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
