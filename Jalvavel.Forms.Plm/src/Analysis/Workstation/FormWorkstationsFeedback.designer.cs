using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    using Forms = System.Windows.Forms;

    [System.ComponentModel.DesignTimeVisible( false )]
    public partial class FormWorkstationsFeedback : Jalvavel.Forms.Data.FormStandard
    {
        public FormWorkstationsFeedback( )
        {
            InitializeComponent( );
        }

        // Description résumée de la méthode Dispose.
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose( );
                }
            }
            base.Dispose( disposing );
        }

        internal PanelEx pnlMain;
        internal SP_DataGridView dgvWorkstationFilter;
        private PanelEx pnlFilter;
        internal ButtonLevel btnLevelWorkstation;
        internal ButtonLevel btnLevelInformations;
        private ButtonItem btnLevelFilter;
        private ButtonItem btnWsPrincipalLike;
        internal Forms.BindingSource bsWorkstation;
        internal Forms.BindingSource bsBarFeedbackFbkCsl;
        internal ButtonItem btnRefresh;
        internal ElnoRa.Data.Alridex.PeriodToolBar periodToolBar1;
        internal SpDockingExtender spDockingExtender;
        internal PanelEx pnlAlarms;
        internal Forms.ImageList ilDock;
        internal ButtonItem btnGraphics;
        internal PanelEx pnlFill;
        internal PanelEx pnlChart1;
        internal System.ComponentModel.BackgroundWorker bgwLoadGraphs;
        internal SP_DataGridView dgvBars;
        internal ButtonLevel btnLevelBars;
        internal PanelEx pnlChart2;
        internal PanelEx pnlChart3;
        internal PanelEx pnlChart4;
        internal PanelEx pnlInformations;
        internal LabelX lblNoData;
        internal System.ComponentModel.BackgroundWorker bgwKpi;
        internal ValvoNia.UI.WaitAnimControl waitAnimControl1;
        internal ContextMenuBar cmbWorkstation;
        internal ButtonItem cmBtnWorkstation;
        internal BackgroundWorkerChart bgwChart1;
        internal BackgroundWorkerChart bgwChart2;
        internal BackgroundWorkerChart bgwChart3;
        internal BackgroundWorkerChart bgwChart4;
        internal ElnoRa.Data.Alridex.Analysis.WorkstationFeedbackKpiContainer wsFbkKpiContainer1;
        internal ButtonItem btnWaiting;
        internal ButtonItem btnTimes;
        internal SP_DataGridView dgvParts;
        internal ButtonLevel btnLevelParts;
        internal Forms.BindingSource bsPartFeedbackFbkCsl;
        internal ButtonLevel btnLevelOperations;
        internal Forms.BindingSource bsOperationFeedbackFbkCsl;
        internal SP_DataGridView dgvOperations;
        internal ButtonItem btnAttendanceActivate;
        internal ButtonItem btnAttendanceDeactivate;
        internal PanelEx pnlChart6;
        internal BackgroundWorkerChart bgwChart6;
        internal PanelEx pnlChart5;
        internal BackgroundWorkerChart bgwChart5;
        internal ElnoRa.Data.Alridex.Plan.PeriodSelector periodSelector;
        internal ButtonItem btnOee;
        internal ContextMenuBar cmbBars;
        internal ButtonItem cmBtnBars;
        internal ButtonItem cmBtnParts;
        internal ButtonItem cmBtnOperations;
        internal ButtonItem btnHistoBar;
        internal ButtonItem btnHistoPart;
        internal ButtonItem btnHistoOperation;
        internal PanelEx pnlChart7;
        internal BackgroundWorkerChart bgwChart7;
        internal SpTabStrip spTabStrip1;
        internal ButtonItem btnNonConformanceCreate;
        internal ButtonItem btnNonConformanceDelete;

        private System.ComponentModel.IContainer components = null;

        // Summary : 
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container( );
            Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new Forms.DataGridViewCellStyle( );
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormWorkstationsFeedback ) );
            Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new Forms.DataGridViewCellStyle( );
            Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new Forms.DataGridViewCellStyle( );
            Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new Forms.DataGridViewCellStyle( );
            this.pnlMain = new DevComponents.DotNetBar.PanelEx( );
            this.dgvWorkstationFilter = new ElnoRa.SP_DataGridView( );
            this.bsWorkstation = new System.Windows.Forms.BindingSource( this.components );
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx( );
            this.pnlInformations = new DevComponents.DotNetBar.PanelEx( );
            this.cmbBars = new DevComponents.DotNetBar.ContextMenuBar( );
            this.cmBtnBars = new DevComponents.DotNetBar.ButtonItem( );
            this.btnHistoBar = new DevComponents.DotNetBar.ButtonItem( );
            this.cmBtnParts = new DevComponents.DotNetBar.ButtonItem( );
            this.btnHistoPart = new DevComponents.DotNetBar.ButtonItem( );
            this.btnNonConformanceCreate = new DevComponents.DotNetBar.ButtonItem( );
            this.btnNonConformanceDelete = new DevComponents.DotNetBar.ButtonItem( );
            this.cmBtnOperations = new DevComponents.DotNetBar.ButtonItem( );
            this.btnHistoOperation = new DevComponents.DotNetBar.ButtonItem( );
            this.cmbWorkstation = new DevComponents.DotNetBar.ContextMenuBar( );
            this.cmBtnWorkstation = new DevComponents.DotNetBar.ButtonItem( );
            this.btnAttendanceActivate = new DevComponents.DotNetBar.ButtonItem( );
            this.btnAttendanceDeactivate = new DevComponents.DotNetBar.ButtonItem( );
            this.waitAnimControl1 = new ValvoNia.UI.WaitAnimControl( );
            this.lblNoData = new DevComponents.DotNetBar.LabelX( );
            this.wsFbkKpiContainer1 = new ElnoRa.Data.Alridex.Analysis.WorkstationFeedbackKpiContainer( );
            this.dgvBars = new ElnoRa.SP_DataGridView( );
            this.bsBarFeedbackFbkCsl = new System.Windows.Forms.BindingSource( this.components );
            this.dgvParts = new ElnoRa.SP_DataGridView( );
            this.bsPartFeedbackFbkCsl = new System.Windows.Forms.BindingSource( this.components );
            this.dgvOperations = new ElnoRa.SP_DataGridView( );
            this.bsOperationFeedbackFbkCsl = new System.Windows.Forms.BindingSource( this.components );
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip( );
            this.btnLevelWorkstation = new ElnoRa.Data.ButtonLevel( );
            this.btnLevelInformations = new ElnoRa.Data.ButtonLevel( );
            this.btnLevelBars = new ElnoRa.Data.ButtonLevel( );
            this.btnLevelParts = new ElnoRa.Data.ButtonLevel( );
            this.btnLevelOperations = new ElnoRa.Data.ButtonLevel( );
            this.btnLevelFilter = new DevComponents.DotNetBar.ButtonItem( );
            this.btnWsPrincipalLike = new DevComponents.DotNetBar.ButtonItem( );
            this.periodSelector = new ElnoRa.Data.Alridex.Plan.PeriodSelector( );
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem( );
            this.periodToolBar1 = new ElnoRa.Data.Alridex.PeriodToolBar( );
            this.spDockingExtender = new ElnoRa.SpDockingExtender( );
            this.pnlAlarms = new DevComponents.DotNetBar.PanelEx( );
            this.pnlFill = new DevComponents.DotNetBar.PanelEx( );
            this.pnlChart1 = new DevComponents.DotNetBar.PanelEx( );
            this.bgwChart1 = new ElnoRa.BackgroundWorkerChart( );
            this.pnlChart2 = new DevComponents.DotNetBar.PanelEx( );
            this.bgwChart2 = new ElnoRa.BackgroundWorkerChart( );
            this.pnlChart3 = new DevComponents.DotNetBar.PanelEx( );
            this.bgwChart3 = new ElnoRa.BackgroundWorkerChart( );
            this.pnlChart4 = new DevComponents.DotNetBar.PanelEx( );
            this.bgwChart4 = new ElnoRa.BackgroundWorkerChart( );
            this.pnlChart5 = new DevComponents.DotNetBar.PanelEx( );
            this.bgwChart5 = new ElnoRa.BackgroundWorkerChart( );
            this.pnlChart6 = new DevComponents.DotNetBar.PanelEx( );
            this.bgwChart6 = new ElnoRa.BackgroundWorkerChart( );
            this.pnlChart7 = new DevComponents.DotNetBar.PanelEx( );
            this.bgwChart7 = new ElnoRa.BackgroundWorkerChart( );
            this.btnGraphics = new DevComponents.DotNetBar.ButtonItem( );
            this.ilDock = new System.Windows.Forms.ImageList( this.components );
            this.bgwLoadGraphs = new System.ComponentModel.BackgroundWorker( );
            this.bgwKpi = new System.ComponentModel.BackgroundWorker( );
            this.btnWaiting = new DevComponents.DotNetBar.ButtonItem( );
            this.btnTimes = new DevComponents.DotNetBar.ButtonItem( );
            this.btnOee = new DevComponents.DotNetBar.ButtonItem( );
            ( (System.ComponentModel.ISupportInitialize)( this.tsButtonBar ) ).BeginInit( );
            this.pnlRecherche.SuspendLayout( );
            this.pnlPrincipal.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.errorProviderForm ) ).BeginInit( );
            this.pnlMain.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvWorkstationFilter ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsWorkstation ) ).BeginInit( );
            this.pnlFilter.SuspendLayout( );
            this.pnlInformations.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.cmbBars ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.cmbWorkstation ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvBars ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsBarFeedbackFbkCsl ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvParts ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsPartFeedbackFbkCsl ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvOperations ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsOperationFeedbackFbkCsl ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.spTabStrip1 ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.periodToolBar1 ) ).BeginInit( );
            this.pnlAlarms.SuspendLayout( );
            this.pnlFill.SuspendLayout( );
            this.pnlChart1.SuspendLayout( );
            this.pnlChart2.SuspendLayout( );
            this.pnlChart3.SuspendLayout( );
            this.pnlChart4.SuspendLayout( );
            this.pnlChart5.SuspendLayout( );
            this.pnlChart6.SuspendLayout( );
            this.pnlChart7.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size( 1239, 43 );
            this.spDockingExtender.GetSpDockProperties( this.tsButtonBar ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.tsButtonBar ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.tsButtonBar ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.tsButtonBar ).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size( 1239, 30 );
            this.spDockingExtender.GetSpDockProperties( this.pnlRecherche ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlRecherche ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlRecherche ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.pnlRecherche ).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add( this.pnlAlarms );
            this.pnlPrincipal.Size = new System.Drawing.Size( 1239, 589 );
            this.spDockingExtender.GetSpDockProperties( this.pnlPrincipal ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlPrincipal ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlPrincipal ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.pnlPrincipal ).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties( this.lblCle0 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.lblCle0 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.lblCle0 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.lblCle0 ).StateButton = null;
            this.lblCle0.Text = "Poste de travail";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.periodSelector,
            this.btnWaiting,
            this.btnGraphics,
            this.btnRefresh,
            this.btnTimes,
            this.btnOee} );
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties( this.lblCle1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.lblCle1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.lblCle1 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.lblCle1 ).StateButton = null;
            // 
            // ecCle1
            // 
            this.ecCle1.Size = new System.Drawing.Size( 230, 27 );
            this.spDockingExtender.GetSpDockProperties( this.ecCle1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.ecCle1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.ecCle1 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.ecCle1 ).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size( 1239, 0 );
            this.spDockingExtender.GetSpDockProperties( this.dockSiteTop ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dockSiteTop ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteTop ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteTop ).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point( 0, 662 );
            this.dockSiteBottom.Size = new System.Drawing.Size( 1239, 0 );
            this.spDockingExtender.GetSpDockProperties( this.dockSiteBottom ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dockSiteBottom ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteBottom ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteBottom ).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size( 0, 662 );
            this.spDockingExtender.GetSpDockProperties( this.dockSiteLeft ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dockSiteLeft ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteLeft ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteLeft ).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point( 1239, 0 );
            this.dockSiteRight.Size = new System.Drawing.Size( 0, 662 );
            this.spDockingExtender.GetSpDockProperties( this.dockSiteRight ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dockSiteRight ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteRight ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dockSiteRight ).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.ilDock;
            this.barManager.UseHook = true;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size( 0, 662 );
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteLeft ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteLeft ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteLeft ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteLeft ).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point( 1239, 0 );
            this.toolBarDockSiteRight.Size = new System.Drawing.Size( 0, 662 );
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteRight ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteRight ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteRight ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteRight ).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size( 1239, 0 );
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteTop ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteTop ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteTop ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteTop ).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point( 0, 662 );
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size( 1239, 0 );
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteBottom ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteBottom ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteBottom ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.toolBarDockSiteBottom ).StateButton = null;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.Size = new System.Drawing.Size( 230, 27 );
            this.spDockingExtender.GetSpDockProperties( this.ecCle0 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.ecCle0 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.ecCle0 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.ecCle0 ).StateButton = null;
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "Poste de travail";
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Action";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnRefresh.Icon" ) ) );
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.F5 );
            this.btnRefresh.Text = "Actualiser";
            this.btnRefresh.Tooltip = "Actualiser";
            this.periodToolBar1.AntiAlias = true;
            this.periodToolBar1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.periodToolBar1.CanAutoHide = false;
            this.periodToolBar1.CanCustomize = false;
            this.periodToolBar1.CanUndock = false;
            this.periodToolBar1.Dock = Forms.DockStyle.Top;
            this.periodToolBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.periodToolBar1.Font = new System.Drawing.Font( "Segoe UI", 9F );
            this.periodToolBar1.IsMaximized = false;
            this.periodToolBar1.Location = new System.Drawing.Point( 0, 0 );
            this.periodToolBar1.Name = "periodToolBar1";
            this.periodToolBar1.PaddingBottom = 3;
            this.periodToolBar1.PaddingTop = 3;
            this.periodToolBar1.PeriodSelector = null;
            this.periodToolBar1.RoundCorners = false;
            this.periodToolBar1.ShowCurrentButton = false;
            this.periodToolBar1.ShowFindButton = true;
            this.periodToolBar1.Size = new System.Drawing.Size( 1237, 32 );
            this.spDockingExtender.GetSpDockProperties( this.periodToolBar1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.periodToolBar1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.periodToolBar1 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.periodToolBar1 ).StateButton = null;
            this.periodToolBar1.Stretch = true;
            this.periodToolBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.periodToolBar1.TabIndex = 4;
            this.periodToolBar1.TabStop = false;
            this.periodToolBar1.View = ElnoRa.Data.Alridex.Plan.CalendarView.Custom;
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.DockingMode;
            this.pnlAlarms.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAlarms.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlAlarms.Controls.Add( this.pnlFill );
            this.pnlAlarms.Controls.Add( this.periodToolBar1 );
            this.pnlAlarms.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAlarms.Dock = Forms.DockStyle.Fill;
            this.pnlAlarms.Location = new System.Drawing.Point( 1, 1 );
            this.pnlAlarms.Name = "pnlAlarms";
            this.pnlAlarms.Size = new System.Drawing.Size( 1237, 587 );
            this.pnlAlarms.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAlarms.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAlarms.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAlarms.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAlarms.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAlarms.Style.GradientAngle = 90;
            this.pnlAlarms.TabIndex = 5;
            this.spDockingExtender.GetSpDockProperties( this.pnlAlarms ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlAlarms ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlAlarms ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.pnlAlarms ).StateButton = null;
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add( this.dgvWorkstationFilter );
            this.pnlMain.Controls.Add( this.pnlFilter );
            this.pnlMain.Controls.Add( this.spTabStrip1 );
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point( 0, 0 );
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size( 48, 555 );
            this.spDockingExtender.GetSpDockProperties( this.pnlMain ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlMain ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlMain ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.pnlMain ).Order = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlMain ).StateButton = null;
            this.pnlMain.TabIndex = 3;
            // 
            // dgvWorkstationFilter
            // 
            this.dgvWorkstationFilter.AllowExpandButtons = false;
            this.dgvWorkstationFilter.AllowUserToAddRows = false;
            this.dgvWorkstationFilter.AllowUserToChangeEditGrid = true;
            this.dgvWorkstationFilter.AllowUserToDeleteRows = false;
            this.dgvWorkstationFilter.AllowUserToResizeColumns = true;
            this.dgvWorkstationFilter.AllowUserToResizeRows = false;
            this.dgvWorkstationFilter.AutoGenerateColumns = false;
            this.dgvWorkstationFilter.BackgroundColor = System.Drawing.Color.White;
            this.dgvWorkstationFilter.CanEditGrid = false;
            this.dgvWorkstationFilter.CanShowToolBar = true;
            this.dgvWorkstationFilter.ColumnHeaderVisible = true;
            this.dgvWorkstationFilter.DataMember = "";
            this.dgvWorkstationFilter.DataSource = this.bsWorkstation;
            dataGridViewCellStyle5.Alignment = Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font( "Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.WrapMode = Forms.DataGridViewTriState.False;
            this.dgvWorkstationFilter.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvWorkstationFilter.Dock = Forms.DockStyle.Fill;
            this.dgvWorkstationFilter.EditGrid = false;
            this.dgvWorkstationFilter.EnableButtonNewInBar = true;
            this.dgvWorkstationFilter.EnableButtonSupprInBar = true;
            this.dgvWorkstationFilter.EnableWaitAnim = false;
            this.dgvWorkstationFilter.GridColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ) );
            this.dgvWorkstationFilter.Location = new System.Drawing.Point( 0, 33 );
            this.dgvWorkstationFilter.ManualConfigMode = false;
            this.dgvWorkstationFilter.Margin = new Forms.Padding( 4 );
            this.dgvWorkstationFilter.MultiSelect = true;
            this.dgvWorkstationFilter.Name = "dgvWorkstationFilter";
            this.dgvWorkstationFilter.OverridedParent = null;
            this.dgvWorkstationFilter.RowHeadersVisible = true;
            this.dgvWorkstationFilter.RowTemplateHeight = 24;
            this.dgvWorkstationFilter.SaveConfig = true;
            this.dgvWorkstationFilter.ShowColumnContextMenu = true;
            this.dgvWorkstationFilter.ShowToolBar = false;
            this.dgvWorkstationFilter.Size = new System.Drawing.Size( 218, 524 );
            this.dgvWorkstationFilter.SortString = null;
            this.dgvWorkstationFilter.StringAlphaNumeric = true;
            this.dgvWorkstationFilter.SupportFiltering = false;
            this.dgvWorkstationFilter.SupportMove = false;
            this.dgvWorkstationFilter.TabIndex = 0;
            this.dgvWorkstationFilter.TradContext = ElnoRa.EnumGridContext.Tradionnel;
            this.dgvWorkstationFilter.VirtualMode = false;
            this.spDockingExtender.GetSpDockProperties( this.dgvWorkstationFilter ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dgvWorkstationFilter ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dgvWorkstationFilter ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dgvWorkstationFilter ).StateButton = null;
            this.bsWorkstation.DataSource = typeof( NormeLin.Plm.Ws.Ws_Table );
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFilter.Controls.Add( this.pnlInformations );
            this.pnlFilter.Controls.Add( this.dgvBars );
            this.pnlFilter.Controls.Add( this.dgvParts );
            this.pnlFilter.Controls.Add( this.dgvOperations );
            this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFilter.Dock = Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point( 0, 33 );
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size( 48, 522 );
            this.pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFilter.Style.GradientAngle = 90;
            this.pnlFilter.TabIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlFilter ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlFilter ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlFilter ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.pnlFilter ).StateButton = null;
            this.pnlInformations.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInformations.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInformations.Controls.Add( this.cmbBars );
            this.pnlInformations.Controls.Add( this.cmbWorkstation );
            this.pnlInformations.Controls.Add( this.waitAnimControl1 );
            this.pnlInformations.Controls.Add( this.lblNoData );
            this.pnlInformations.Controls.Add( this.wsFbkKpiContainer1 );
            this.pnlInformations.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInformations.Dock = Forms.DockStyle.Fill;
            this.pnlInformations.Location = new System.Drawing.Point( 0, 0 );
            this.pnlInformations.Name = "pnlInformations";
            this.pnlInformations.Size = new System.Drawing.Size( 48, 522 );
            this.pnlInformations.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInformations.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInformations.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInformations.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInformations.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInformations.Style.GradientAngle = 90;
            this.pnlInformations.TabIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlInformations ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlInformations ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlInformations ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.pnlInformations ).StateButton = null;
            // 
            // cmbBars
            // 
            this.cmbBars.AntiAlias = true;
            this.cmbBars.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbBars.Font = new System.Drawing.Font( "Segoe UI", 9F );
            this.cmbBars.IsMaximized = false;
            this.cmbBars.Items.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.cmBtnBars,
            this.cmBtnParts,
            this.cmBtnOperations} );
            this.cmbBars.Location = new System.Drawing.Point( 20, 380 );
            this.cmbBars.Name = "cmbBars";
            this.cmbBars.Size = new System.Drawing.Size( 192, 27 );
            this.spDockingExtender.GetSpDockProperties( this.cmbBars ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.cmbBars ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.cmbBars ).ImageIndex = 0;
            this.spDockingExtender.GetSpDockProperties( this.cmbBars ).StateButton = null;
            this.cmbBars.Stretch = true;
            this.cmbBars.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbBars.TabIndex = 21;
            this.cmbBars.TabStop = false;
            // 
            // cmBtnBars
            // 
            this.cmBtnBars.AutoExpandOnClick = true;
            this.cmBtnBars.Name = "btnCmBars";
            this.cmBtnBars.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.btnHistoBar} );
            this.cmBtnBars.Text = "Barres (Menu contextuel)";
            // 
            // btnHistoBar
            // 
            this.btnHistoBar.Name = "btnHistoBar";
            this.btnHistoBar.Text = "&Historique";
            // 
            // cmBtnParts
            // 
            this.cmBtnParts.AutoExpandOnClick = true;
            this.cmBtnParts.Name = "btnCmParts";
            this.cmBtnParts.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.btnHistoPart,
            this.btnNonConformanceCreate,
            this.btnNonConformanceDelete} );
            this.cmBtnParts.Text = "Pièces (Menu contextuel)";
            // 
            // btnHistoPart
            // 
            this.btnHistoPart.Name = "btnHistoPart";
            this.btnHistoPart.Text = "&Historique";
            // 
            // btnNonConformanceCreate
            // 
            this.btnNonConformanceCreate.Name = "btnNonConformanceCreate";
            this.btnNonConformanceCreate.Text = "Non-conformité &produit";
            // 
            // btnNonConformanceDelete
            // 
            this.btnNonConformanceDelete.Name = "btnNonConformanceDelete";
            this.btnNonConformanceDelete.Text = "&Supprimer non-conformité Produit";
            // 
            // cmBtnOperations
            // 
            this.cmBtnOperations.AutoExpandOnClick = true;
            this.cmBtnOperations.Name = "btnCmOperations";
            this.cmBtnOperations.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.btnHistoOperation} );
            this.cmBtnOperations.Text = "Opérations (Menu contextuel)";
            // 
            // btnHistoOperation
            // 
            this.btnHistoOperation.Name = "btnHistoOperation";
            this.btnHistoOperation.Text = "&Historique";
            // 
            // cmbWorkstation
            // 
            this.cmbWorkstation.AntiAlias = true;
            this.cmbWorkstation.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbWorkstation.Font = new System.Drawing.Font( "Segoe UI", 9F );
            this.cmbWorkstation.IsMaximized = false;
            this.cmbWorkstation.Items.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.cmBtnWorkstation} );
            this.cmbWorkstation.Location = new System.Drawing.Point( 20, 331 );
            this.cmbWorkstation.Name = "cmbWorkstation";
            this.cmbWorkstation.Size = new System.Drawing.Size( 192, 27 );
            this.spDockingExtender.GetSpDockProperties( this.cmbWorkstation ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.cmbWorkstation ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.cmbWorkstation ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.cmbWorkstation ).StateButton = null;
            this.cmbWorkstation.Stretch = true;
            this.cmbWorkstation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbWorkstation.TabIndex = 21;
            this.cmbWorkstation.TabStop = false;
            // 
            // cmBtnWorkstation
            // 
            this.cmBtnWorkstation.AutoExpandOnClick = true;
            this.cmBtnWorkstation.Name = "btnCmWorkstation";
            this.cmBtnWorkstation.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.btnAttendanceActivate,
            this.btnAttendanceDeactivate} );
            this.cmBtnWorkstation.Text = "Poste de travail";
            // 
            // btnAttendanceActivate
            // 
            this.btnAttendanceActivate.BeginGroup = true;
            this.btnAttendanceActivate.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnAttendanceActivate.Icon" ) ) );
            this.btnAttendanceActivate.ImageFixedSize = new System.Drawing.Size( 16, 16 );
            this.btnAttendanceActivate.Name = "btnAttendanceActivate";
            this.btnAttendanceActivate.Text = "Activer le temps d\'attendance";
            // 
            // btnAttendanceDeactivate
            // 
            this.btnAttendanceDeactivate.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnAttendanceDeactivate.Icon" ) ) );
            this.btnAttendanceDeactivate.ImageFixedSize = new System.Drawing.Size( 16, 16 );
            this.btnAttendanceDeactivate.Name = "btnAttendanceDeactivate";
            this.btnAttendanceDeactivate.Text = "Désactiver le temps d\'attendance";
            // 
            // waitAnimControl1
            // 
            this.waitAnimControl1.Anchor = Forms.AnchorStyles.None;
            this.waitAnimControl1.Location = new System.Drawing.Point( -36, 212 );
            this.waitAnimControl1.Name = "waitAnimControl1";
            this.waitAnimControl1.Size = new System.Drawing.Size( 120, 98 );
            this.waitAnimControl1.TabIndex = 0;
            this.waitAnimControl1.Visible = false;
            this.spDockingExtender.GetSpDockProperties( this.waitAnimControl1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.waitAnimControl1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.waitAnimControl1 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.waitAnimControl1 ).StateButton = null;
            // 
            // lblNoData
            // 
            this.lblNoData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNoData.Image = global::Jalvavel.Forms.Plm.Properties.Resources.Error__warning_;
            this.lblNoData.ImageTextSpacing = 10;
            this.lblNoData.Location = new System.Drawing.Point( 20, 20 );
            this.lblNoData.Name = "lblNoData";
            this.lblNoData.Size = new System.Drawing.Size( 345, 37 );
            this.lblNoData.TabIndex = 0;
            this.lblNoData.Text = "Pas de données trouvées pour la période selectionnée";
            this.spDockingExtender.GetSpDockProperties( this.lblNoData ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.lblNoData ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.lblNoData ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.lblNoData ).StateButton = null;
            this.lblNoData.Visible = false;
            // 
            // wsFbkKpiContainer1
            // 
            this.wsFbkKpiContainer1.Dock = Forms.DockStyle.Fill;
            this.wsFbkKpiContainer1.Location = new System.Drawing.Point( 0, 0 );
            this.wsFbkKpiContainer1.Name = "wsFbkKpiContainer1";
            this.wsFbkKpiContainer1.Size = new System.Drawing.Size( 48, 522 );
            this.wsFbkKpiContainer1.TabIndex = 22;
            this.spDockingExtender.GetSpDockProperties( this.wsFbkKpiContainer1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.wsFbkKpiContainer1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.wsFbkKpiContainer1 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.wsFbkKpiContainer1 ).StateButton = null;
            // 
            // dgvBars
            // 
            this.dgvBars.AllowExpandButtons = false;
            this.dgvBars.AllowUserToAddRows = false;
            this.dgvBars.AllowUserToChangeEditGrid = true;
            this.dgvBars.AllowUserToDeleteRows = true;
            this.dgvBars.AllowUserToResizeColumns = true;
            this.dgvBars.AllowUserToResizeRows = false;
            this.dgvBars.AutoGenerateColumns = false;
            this.dgvBars.BackgroundColor = System.Drawing.Color.White;
            this.dgvBars.CanEditGrid = true;
            this.dgvBars.CanShowToolBar = true;
            this.dgvBars.ColumnHeaderVisible = true;
            this.dgvBars.DataMember = "";
            this.dgvBars.DataSource = this.bsBarFeedbackFbkCsl;
            dataGridViewCellStyle8.Alignment = Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font( "Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.WrapMode = Forms.DataGridViewTriState.False;
            this.dgvBars.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvBars.Dock = Forms.DockStyle.Fill;
            this.dgvBars.EditGrid = false;
            this.dgvBars.EnableButtonNewInBar = true;
            this.dgvBars.EnableButtonSupprInBar = true;
            this.dgvBars.EnableWaitAnim = false;
            this.dgvBars.GridColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ) );
            this.dgvBars.Location = new System.Drawing.Point( 0, 0 );
            this.dgvBars.ManualConfigMode = false;
            this.dgvBars.Margin = new Forms.Padding( 4 );
            this.dgvBars.MultiSelect = true;
            this.dgvBars.Name = "dgvBars";
            this.dgvBars.OverridedParent = null;
            this.dgvBars.RowHeadersVisible = true;
            this.dgvBars.RowTemplateHeight = 24;
            this.dgvBars.SaveConfig = true;
            this.dgvBars.ShowColumnContextMenu = true;
            this.dgvBars.ShowToolBar = false;
            this.dgvBars.Size = new System.Drawing.Size( 218, 524 );
            this.dgvBars.SortString = null;
            this.dgvBars.StringAlphaNumeric = true;
            this.dgvBars.SupportFiltering = false;
            this.dgvBars.SupportMove = false;
            this.dgvBars.TabIndex = 0;
            this.dgvBars.TradContext = ElnoRa.EnumGridContext.Tradionnel;
            this.dgvBars.VirtualMode = false;
            this.spDockingExtender.GetSpDockProperties( this.dgvBars ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dgvBars ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dgvBars ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dgvBars ).StateButton = null;
            this.bsBarFeedbackFbkCsl.DataSource = typeof( NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table );
            this.dgvParts.AllowExpandButtons = false;
            this.dgvParts.AllowUserToAddRows = false;
            this.dgvParts.AllowUserToChangeEditGrid = true;
            this.dgvParts.AllowUserToDeleteRows = true;
            this.dgvParts.AllowUserToResizeColumns = true;
            this.dgvParts.AllowUserToResizeRows = false;
            this.dgvParts.AutoGenerateColumns = false;
            this.dgvParts.BackgroundColor = System.Drawing.Color.White;
            this.dgvParts.CanEditGrid = false;
            this.dgvParts.CanShowToolBar = true;
            this.dgvParts.ColumnHeaderVisible = true;
            this.dgvParts.DataMember = "";
            this.dgvParts.DataSource = this.bsPartFeedbackFbkCsl;
            dataGridViewCellStyle11.Alignment = Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Font = new System.Drawing.Font( "Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.WrapMode = Forms.DataGridViewTriState.False;
            this.dgvParts.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvParts.Dock = Forms.DockStyle.Fill;
            this.dgvParts.EditGrid = false;
            this.dgvParts.EnableButtonNewInBar = true;
            this.dgvParts.EnableButtonSupprInBar = true;
            this.dgvParts.EnableWaitAnim = false;
            this.dgvParts.GridColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ) );
            this.dgvParts.Location = new System.Drawing.Point( 0, 0 );
            this.dgvParts.ManualConfigMode = false;
            this.dgvParts.Margin = new Forms.Padding( 4 );
            this.dgvParts.MultiSelect = true;
            this.dgvParts.Name = "dgvParts";
            this.dgvParts.OverridedParent = null;
            this.dgvParts.RowHeadersVisible = true;
            this.dgvParts.RowTemplateHeight = 24;
            this.dgvParts.SaveConfig = true;
            this.dgvParts.ShowColumnContextMenu = true;
            this.dgvParts.ShowToolBar = false;
            this.dgvParts.Size = new System.Drawing.Size( 218, 524 );
            this.dgvParts.SortString = null;
            this.dgvParts.StringAlphaNumeric = true;
            this.dgvParts.SupportFiltering = false;
            this.dgvParts.SupportMove = false;
            this.dgvParts.TabIndex = 5;
            this.dgvParts.TradContext = ElnoRa.EnumGridContext.Tradionnel;
            this.dgvParts.VirtualMode = false;
            this.spDockingExtender.GetSpDockProperties( this.dgvParts ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dgvParts ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dgvParts ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dgvParts ).StateButton = null;
            this.bsPartFeedbackFbkCsl.DataSource = typeof( NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table );
            this.dgvOperations.AllowExpandButtons = false;
            this.dgvOperations.AllowUserToAddRows = false;
            this.dgvOperations.AllowUserToChangeEditGrid = true;
            this.dgvOperations.AllowUserToDeleteRows = false;
            this.dgvOperations.AllowUserToResizeColumns = true;
            this.dgvOperations.AllowUserToResizeRows = false;
            this.dgvOperations.AutoGenerateColumns = false;
            this.dgvOperations.BackgroundColor = System.Drawing.Color.White;
            this.dgvOperations.CanEditGrid = false;
            this.dgvOperations.CanShowToolBar = true;
            this.dgvOperations.ColumnHeaderVisible = true;
            this.dgvOperations.DataMember = "";
            this.dgvOperations.DataSource = this.bsOperationFeedbackFbkCsl;
            dataGridViewCellStyle4.Alignment = Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font( "Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = Forms.DataGridViewTriState.False;
            this.dgvOperations.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvOperations.Dock = Forms.DockStyle.Fill;
            this.dgvOperations.EditGrid = false;
            this.dgvOperations.EnableButtonNewInBar = true;
            this.dgvOperations.EnableButtonSupprInBar = true;
            this.dgvOperations.EnableWaitAnim = false;
            this.dgvOperations.GridColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ) );
            this.dgvOperations.Location = new System.Drawing.Point( 0, 0 );
            this.dgvOperations.ManualConfigMode = false;
            this.dgvOperations.Margin = new Forms.Padding( 4 );
            this.dgvOperations.MultiSelect = true;
            this.dgvOperations.Name = "dgvOperations";
            this.dgvOperations.OverridedParent = null;
            this.dgvOperations.RowHeadersVisible = true;
            this.dgvOperations.RowTemplateHeight = 24;
            this.dgvOperations.SaveConfig = true;
            this.dgvOperations.ShowColumnContextMenu = true;
            this.dgvOperations.ShowToolBar = false;
            this.dgvOperations.Size = new System.Drawing.Size( 218, 524 );
            this.dgvOperations.SortString = null;
            this.dgvOperations.StringAlphaNumeric = true;
            this.dgvOperations.SupportFiltering = false;
            this.dgvOperations.SupportMove = false;
            this.dgvOperations.TabIndex = 6;
            this.dgvOperations.TradContext = ElnoRa.EnumGridContext.Tradionnel;
            this.dgvOperations.VirtualMode = false;
            this.spDockingExtender.GetSpDockProperties( this.dgvOperations ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.dgvOperations ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.dgvOperations ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.dgvOperations ).StateButton = null;
            this.bsOperationFeedbackFbkCsl.DataSource = typeof( NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table );
            this.spTabStrip1.AccessibleRole = Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.spTabStrip1.Dock = Forms.DockStyle.Top;
            this.spTabStrip1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.spTabStrip1.Font = new System.Drawing.Font( "Segoe UI", 9F );
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange( new DevComponents.DotNetBar.BaseItem[ ] {
            this.btnLevelWorkstation,
            this.btnLevelInformations,
            this.btnLevelBars,
            this.btnLevelParts,
            this.btnLevelOperations,
            this.btnLevelFilter,
            this.btnWsPrincipalLike} );
            this.spTabStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.spTabStrip1.Margin = new Forms.Padding( 0 );
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelInformations;
            this.spTabStrip1.Size = new System.Drawing.Size( 48, 33 );
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spTabStrip1.TabIndex = 0;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            this.spTabStrip1.Stretch = true;
            this.spDockingExtender.GetSpDockProperties( this.spTabStrip1 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.spTabStrip1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.spTabStrip1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.spTabStrip1 ).StateButton = null;
            // 
            // btnLevelWorkstation
            // 
            this.btnLevelWorkstation.AttachedControl = this.dgvWorkstationFilter;
            this.btnLevelWorkstation.BeginGroup = true;
            this.btnLevelWorkstation.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelWorkstation.DataBindings.Add( new Forms.Binding( "PinUp", this.bsWorkstation, "PinUp", true ) );
            this.btnLevelWorkstation.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnLevelWorkstation.Icon" ) ) );
            this.btnLevelWorkstation.LevelText = "Poste de travail";
            this.btnLevelWorkstation.Name = "btnLevelWorkstation";
            this.btnLevelWorkstation.SelectedElement = "";
            this.btnLevelWorkstation.SelectedElementColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 20 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.btnLevelWorkstation.SelectedGUID = "";
            this.btnLevelWorkstation.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlF2 );
            this.btnLevelWorkstation.Stretch = true;
            this.btnLevelWorkstation.Tag = "Griser_Ws";
            // 
            // btnLevelInformations
            // 
            this.btnLevelInformations.AttachedControl = this.pnlInformations;
            this.btnLevelInformations.BeginGroup = true;
            this.btnLevelInformations.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelInformations.Checked = true;
            this.btnLevelInformations.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnLevelInformations.Icon" ) ) );
            this.btnLevelInformations.LevelText = "Informations";
            this.btnLevelInformations.Name = "btnLevelInformations";
            this.btnLevelInformations.SelectedElement = "";
            this.btnLevelInformations.SelectedElementColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 20 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.btnLevelInformations.SelectedGUID = "";
            this.btnLevelInformations.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlF3 );
            this.btnLevelInformations.Stretch = true;
            this.btnLevelInformations.Tag = "Griser_Ws";
            // 
            // btnLevelBars
            // 
            this.btnLevelBars.AttachedControl = this.dgvBars;
            this.btnLevelBars.BeginGroup = true;
            this.btnLevelBars.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelBars.DataBindings.Add( new Forms.Binding( "PinUp", this.bsBarFeedbackFbkCsl, "PinUp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.btnLevelBars.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnLevelBars.Icon" ) ) );
            this.btnLevelBars.LevelText = "Barres";
            this.btnLevelBars.Name = "btnLevelBars";
            this.btnLevelBars.SelectedElement = "";
            this.btnLevelBars.SelectedElementColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 20 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.btnLevelBars.SelectedGUID = "";
            this.btnLevelBars.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlF4 );
            this.btnLevelBars.Stretch = true;
            this.btnLevelBars.Tag = "Griser_Ws";
            // 
            // btnLevelParts
            // 
            this.btnLevelParts.AttachedControl = this.dgvParts;
            this.btnLevelParts.BeginGroup = true;
            this.btnLevelParts.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelParts.DataBindings.Add( new Forms.Binding( "PinUp", this.bsPartFeedbackFbkCsl, "PinUp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.btnLevelParts.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnLevelParts.Icon" ) ) );
            this.btnLevelParts.LevelText = "Pièces";
            this.btnLevelParts.Name = "btnLevelParts";
            this.btnLevelParts.SelectedElement = "";
            this.btnLevelParts.SelectedElementColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 20 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.btnLevelParts.SelectedGUID = "";
            this.btnLevelParts.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlF5 );
            this.btnLevelParts.Stretch = true;
            this.btnLevelParts.Tag = "Griser_Ws";
            // 
            // btnLevelOperations
            // 
            this.btnLevelOperations.AttachedControl = this.dgvOperations;
            this.btnLevelOperations.BeginGroup = true;
            this.btnLevelOperations.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelOperations.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnLevelOperations.Icon" ) ) );
            this.btnLevelOperations.LevelText = "Opérations";
            this.btnLevelOperations.Name = "btnLevelOperations";
            this.btnLevelOperations.SelectedElement = "";
            this.btnLevelOperations.SelectedElementColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 20 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.btnLevelOperations.SelectedGUID = "";
            this.btnLevelOperations.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlF6 );
            this.btnLevelOperations.Stretch = true;
            this.btnLevelOperations.Tag = "Griser_Ws";
            // 
            // btnLevelFilter
            // 
            this.btnLevelFilter.BeginGroup = true;
            this.btnLevelFilter.Image = ( (System.Drawing.Image)( resources.GetObject( "btnLevelFilter.Image" ) ) );
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlLeft );
            this.btnLevelFilter.Tag = "Filtre";
            this.btnLevelFilter.Text = "Masquer Linéaire";
            this.btnLevelFilter.Tooltip = "Masquer Linéaire";
            // 
            // btnWsPrincipalLike
            // 
            this.btnWsPrincipalLike.Image = ( (System.Drawing.Image)( resources.GetObject( "btnWsPrincipalLike.Image" ) ) );
            this.btnWsPrincipalLike.Name = "btnWsPrincipalLike";
            this.btnWsPrincipalLike.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlRight );
            this.btnWsPrincipalLike.Tag = "Filtre";
            this.btnWsPrincipalLike.Text = "Afficher uniquement les ressources principales et les groupes actifs";
            this.btnWsPrincipalLike.Tooltip = "Afficher uniquement les ressources principales et les groupes actifs";
            // 
            // periodSelector
            // 
            this.periodSelector.GlobalItem = false;
            this.periodSelector.MultiSelection = false;
            this.periodSelector.Name = "periodSelector";
            this.periodSelector.ReadOnly = false;
            this.periodSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.periodSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Custom;
            // 
            // btnWaiting
            // 
            this.btnWaiting.BeginGroup = true;
            this.btnWaiting.Category = "Action";
            this.btnWaiting.GlobalItem = false;
            this.btnWaiting.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnWaiting.Icon" ) ) );
            this.btnWaiting.Name = "btnWaiting";
            this.btnWaiting.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.AltF5 );
            this.btnWaiting.Text = "Temps d\'attente";
            this.btnWaiting.Tooltip = "Temps d\'attente";
            // 
            // btnTimes
            // 
            this.btnTimes.Category = "Action";
            this.btnTimes.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnTimes.Icon" ) ) );
            this.btnTimes.Name = "btnTimes";
            this.btnTimes.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.F9 );
            this.btnTimes.Text = "Temps";
            this.btnTimes.Tooltip = "Temps";
            // 
            // btnOee
            // 
            this.btnOee.Category = "Action";
            this.btnOee.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnOee.Icon" ) ) );
            this.btnOee.Name = "btnOee";
            this.btnOee.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.F10 );
            this.btnOee.Text = "TRG";
            this.btnOee.Tooltip = "TRG";
            // 
            // pnlChart1
            // 
            this.pnlChart1.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart1.Controls.Add( this.bgwChart1 );
            this.pnlChart1.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart1.Dock = Forms.DockStyle.Right;
            this.pnlChart1.Location = new System.Drawing.Point( 48, 0 );
            this.pnlChart1.Name = "pnlChart1";
            this.pnlChart1.Size = new System.Drawing.Size( 217, 555 );
            this.pnlChart1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart1.Style.GradientAngle = 90;
            this.pnlChart1.TabIndex = 7;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).DockSite = Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).Order = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).Orientation = eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).ShareMode = AutoDocShareMode.Set;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).StateButton = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart1 ).Title = "TRG Global";
            this.bgwChart1.Dock = Forms.DockStyle.Fill;
            this.bgwChart1.Location = new System.Drawing.Point( 0, 0 );
            this.bgwChart1.MinimumSize = new System.Drawing.Size( 200, 150 );
            this.bgwChart1.Name = "bgwChart1";
            this.bgwChart1.ShowbarDateMenu = false;
            this.bgwChart1.ShowLabelOption = false;
            this.bgwChart1.ShowSeriesButton = false;
            this.bgwChart1.Size = new System.Drawing.Size( 217, 555 );
            this.bgwChart1.TabIndex = 0;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart1 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.bgwChart1 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart1 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart1 ).StateButton = null;
            // 
            // pnlChart2
            // 
            this.pnlChart2.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart2.Controls.Add( this.bgwChart2 );
            this.pnlChart2.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart2.Dock = Forms.DockStyle.Right;
            this.pnlChart2.Location = new System.Drawing.Point( 265, 0 );
            this.pnlChart2.Name = "pnlChart2";
            this.pnlChart2.Size = new System.Drawing.Size( 122, 555 );
            this.pnlChart2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart2.Style.GradientAngle = 90;
            this.pnlChart2.TabIndex = 8;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).DockSite = Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).Order = 2;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).Orientation = eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).ShareMode = AutoDocShareMode.Set;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).StateButton = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart2 ).Title = "Fct. Record Global";
            this.bgwChart2.Dock = Forms.DockStyle.Fill;
            this.bgwChart2.Location = new System.Drawing.Point( 0, 0 );
            this.bgwChart2.MinimumSize = new System.Drawing.Size( 200, 150 );
            this.bgwChart2.Name = "bgwChart2";
            this.bgwChart2.ShowbarDateMenu = false;
            this.bgwChart2.ShowLabelOption = false;
            this.bgwChart2.ShowSeriesButton = false;
            this.bgwChart2.Size = new System.Drawing.Size( 200, 555 );
            this.bgwChart2.TabIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart2 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.bgwChart2 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart2 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart2 ).StateButton = null;
            // 
            // pnlChart3
            // 
            this.pnlChart3.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart3.Controls.Add( this.bgwChart3 );
            this.pnlChart3.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart3.Dock = Forms.DockStyle.Right;
            this.pnlChart3.Location = new System.Drawing.Point( 387, 0 );
            this.pnlChart3.Name = "pnlChart3";
            this.pnlChart3.Size = new System.Drawing.Size( 170, 555 );
            this.pnlChart3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart3.Style.GradientAngle = 90;
            this.pnlChart3.TabIndex = 9;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).DockSite = Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).Order = 3;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).Orientation = eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).ShareMode = AutoDocShareMode.Set;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).StateButton = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart3 ).Title = "TRG Poste";
            this.bgwChart3.Dock = Forms.DockStyle.Fill;
            this.bgwChart3.Location = new System.Drawing.Point( 0, 0 );
            this.bgwChart3.MinimumSize = new System.Drawing.Size( 200, 150 );
            this.bgwChart3.Name = "bgwChart3";
            this.bgwChart3.ShowbarDateMenu = false;
            this.bgwChart3.ShowLabelOption = false;
            this.bgwChart3.ShowSeriesButton = false;
            this.bgwChart3.Size = new System.Drawing.Size( 200, 555 );
            this.bgwChart3.TabIndex = 2;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart3 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.bgwChart3 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart3 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart3 ).StateButton = null;
            // 
            // pnlChart4
            // 
            this.pnlChart4.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart4.Controls.Add( this.bgwChart4 );
            this.pnlChart4.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart4.Dock = Forms.DockStyle.Right;
            this.pnlChart4.Location = new System.Drawing.Point( 557, 0 );
            this.pnlChart4.Name = "pnlChart4";
            this.pnlChart4.Size = new System.Drawing.Size( 170, 555 );
            this.pnlChart4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart4.Style.GradientAngle = 90;
            this.pnlChart4.TabIndex = 10;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).DockSite = Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).Order = 4;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).Orientation = eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).ShareMode = AutoDocShareMode.Set;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).StateButton = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart4 ).Title = "Fct. Record Poste";
            this.bgwChart4.Dock = Forms.DockStyle.Fill;
            this.bgwChart4.Location = new System.Drawing.Point( 0, 0 );
            this.bgwChart4.MinimumSize = new System.Drawing.Size( 200, 150 );
            this.bgwChart4.Name = "bgwChart4";
            this.bgwChart4.ShowbarDateMenu = false;
            this.bgwChart4.ShowLabelOption = false;
            this.bgwChart4.ShowSeriesButton = false;
            this.bgwChart4.Size = new System.Drawing.Size( 200, 555 );
            this.bgwChart4.TabIndex = 0;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart4 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.bgwChart4 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart4 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart4 ).StateButton = null;
            // 
            // pnlChart5
            // 
            this.pnlChart5.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart5.Controls.Add( this.bgwChart5 );
            this.pnlChart5.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart5.Dock = Forms.DockStyle.Right;
            this.pnlChart5.Location = new System.Drawing.Point( 727, 0 );
            this.pnlChart5.Name = "pnlChart5";
            this.pnlChart5.Size = new System.Drawing.Size( 170, 555 );
            this.pnlChart5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart5.Style.GradientAngle = 90;
            this.pnlChart5.TabIndex = 23;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).DockSite = Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).Order = 4;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).Orientation = eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).ShareMode = AutoDocShareMode.Set;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).StateButton = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart5 ).Title = "Pièces";
            this.bgwChart5.Dock = Forms.DockStyle.Fill;
            this.bgwChart5.Location = new System.Drawing.Point( 0, 0 );
            this.bgwChart5.MinimumSize = new System.Drawing.Size( 200, 150 );
            this.bgwChart5.Name = "bgwChart5";
            this.bgwChart5.ShowbarDateMenu = false;
            this.bgwChart5.ShowLabelOption = false;
            this.bgwChart5.ShowSeriesButton = false;
            this.bgwChart5.Size = new System.Drawing.Size( 200, 555 );
            this.bgwChart5.TabIndex = 0;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart5 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.bgwChart5 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart5 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart5 ).StateButton = null;
            // 
            // pnlChart6
            // 
            this.pnlChart6.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart6.Controls.Add( this.bgwChart6 );
            this.pnlChart6.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart6.Dock = Forms.DockStyle.Right;
            this.pnlChart6.Location = new System.Drawing.Point( 897, 0 );
            this.pnlChart6.Name = "pnlChart6";
            this.pnlChart6.Size = new System.Drawing.Size( 170, 555 );
            this.pnlChart6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart6.Style.GradientAngle = 90;
            this.pnlChart6.TabIndex = 27;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).DockSite = Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).Order = 4;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).Orientation = eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).ShareMode = AutoDocShareMode.Set;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).StateButton = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart6 ).Title = "Barres";
            this.bgwChart6.Dock = Forms.DockStyle.Fill;
            this.bgwChart6.Location = new System.Drawing.Point( 0, 0 );
            this.bgwChart6.MinimumSize = new System.Drawing.Size( 200, 150 );
            this.bgwChart6.Name = "bgwChart6";
            this.bgwChart6.ShowbarDateMenu = false;
            this.bgwChart6.ShowLabelOption = false;
            this.bgwChart6.ShowSeriesButton = false;
            this.bgwChart6.Size = new System.Drawing.Size( 200, 555 );
            this.bgwChart6.TabIndex = 0;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart6 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.bgwChart6 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart6 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart6 ).StateButton = null;
            // 
            // pnlChart7
            // 
            this.pnlChart7.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChart7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlChart7.Controls.Add( this.bgwChart7 );
            this.pnlChart7.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlChart7.Dock = Forms.DockStyle.Right;
            this.pnlChart7.Location = new System.Drawing.Point( 1067, 0 );
            this.pnlChart7.Name = "pnlChart7";
            this.pnlChart7.Size = new System.Drawing.Size( 170, 555 );
            this.pnlChart7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChart7.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChart7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlChart7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChart7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChart7.Style.GradientAngle = 90;
            this.pnlChart7.TabIndex = 31;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).DockSite = Forms.DockStyle.Right;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).Order = 4;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).Orientation = eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).ShareMode = AutoDocShareMode.Set;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).StateButton = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlChart7 ).Title = "Qualité";
            this.bgwChart7.Dock = Forms.DockStyle.Fill;
            this.bgwChart7.Location = new System.Drawing.Point( 0, 0 );
            this.bgwChart7.MinimumSize = new System.Drawing.Size( 200, 150 );
            this.bgwChart7.Name = "bgwChart7";
            this.bgwChart7.ShowbarDateMenu = false;
            this.bgwChart7.ShowLabelOption = false;
            this.bgwChart7.ShowSeriesButton = false;
            this.bgwChart7.Size = new System.Drawing.Size( 200, 555 );
            this.bgwChart7.TabIndex = 0;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart7 ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.bgwChart7 ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart7 ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.bgwChart7 ).StateButton = null;
            // 
            // pnlFill
            // 
            this.pnlFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFill.Controls.Add( this.pnlMain );
            this.pnlFill.Controls.Add( this.pnlChart1 );
            this.pnlFill.Controls.Add( this.pnlChart2 );
            this.pnlFill.Controls.Add( this.pnlChart3 );
            this.pnlFill.Controls.Add( this.pnlChart4 );
            this.pnlFill.Controls.Add( this.pnlChart5 );
            this.pnlFill.Controls.Add( this.pnlChart6 );
            this.pnlFill.Controls.Add( this.pnlChart7 );
            this.pnlFill.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFill.Dock = Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point( 0, 32 );
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size( 1237, 555 );
            this.pnlFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFill.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFill.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFill.Style.GradientAngle = 90;
            this.pnlFill.TabIndex = 7;
            this.spDockingExtender.GetSpDockProperties( this.pnlFill ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this.pnlFill ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this.pnlFill ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this.pnlFill ).StateButton = null;
            // 
            // ilDock
            // 
            this.ilDock.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "ilDock.ImageStream" ) ) );
            this.ilDock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDock.Images.SetKeyName( 0, "" );
            this.ilDock.Images.SetKeyName( 1, "" );
            // 
            // btnGraphics
            // 
            this.btnGraphics.AutoCheckOnClick = true;
            this.btnGraphics.BeginGroup = true;
            this.btnGraphics.Category = "Graphique";
            this.btnGraphics.GlobalItem = false;
            this.btnGraphics.Icon = ( (System.Drawing.Icon)( resources.GetObject( "btnGraphics.Icon" ) ) );
            this.btnGraphics.Name = "btnGraphics";
            this.btnGraphics.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.F8 );
            this.btnGraphics.Text = "Graphique";
            this.btnGraphics.Tooltip = "Graphique";
            // 
            // FormWorkstationsFeedback
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 198;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "FormWorkstationsFeedback";
            this.Size = new System.Drawing.Size( 1239, 662 );
            this.Titre = "Visualisation des postes de travail";
            this.LabelKey1 = "Poste de travail";
            this.spDockingExtender.GetSpDockProperties( this ).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties( this ).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties( this ).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties( this ).StateButton = null;
            this.Controls.SetChildIndex( this.toolBarDockSiteBottom, 0 );
            this.Controls.SetChildIndex( this.toolBarDockSiteTop, 0 );
            this.Controls.SetChildIndex( this.toolBarDockSiteRight, 0 );
            this.Controls.SetChildIndex( this.toolBarDockSiteLeft, 0 );
            this.Controls.SetChildIndex( this.dockSiteRight, 0 );
            this.Controls.SetChildIndex( this.dockSiteLeft, 0 );
            this.Controls.SetChildIndex( this.dockSiteBottom, 0 );
            this.Controls.SetChildIndex( this.dockSiteTop, 0 );
            this.Controls.SetChildIndex( this.tsButtonBar, 0 );
            this.Controls.SetChildIndex( this.pnlRecherche, 0 );
            this.Controls.SetChildIndex( this.pnlPrincipal, 0 );
            ( (System.ComponentModel.ISupportInitialize)( this.tsButtonBar ) ).EndInit( );
            this.pnlRecherche.ResumeLayout( false );
            this.pnlPrincipal.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.errorProviderForm ) ).EndInit( );
            this.pnlMain.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvWorkstationFilter ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsWorkstation ) ).EndInit( );
            this.pnlFilter.ResumeLayout( false );
            this.pnlInformations.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.cmbBars ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.cmbWorkstation ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvBars ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsBarFeedbackFbkCsl ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvParts ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsPartFeedbackFbkCsl ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvOperations ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsOperationFeedbackFbkCsl ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.spTabStrip1 ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.periodToolBar1 ) ).EndInit( );
            this.pnlAlarms.ResumeLayout( false );
            this.pnlFill.ResumeLayout( false );
            this.pnlChart1.ResumeLayout( false );
            this.pnlChart2.ResumeLayout( false );
            this.pnlChart3.ResumeLayout( false );
            this.pnlChart4.ResumeLayout( false );
            this.pnlChart5.ResumeLayout( false );
            this.pnlChart6.ResumeLayout( false );
            this.pnlChart7.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }
}
