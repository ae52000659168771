namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormWsOee : Jalvavel.Forms.Data.FormStandard
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal ElnoRa.SpDockingExtender spDockingExtender;
        internal ElnoRa.Data.Alridex.PeriodToolBar barFilters;
        internal ElnoRa.Data.Alridex.Plan.PeriodSelector periodSelector;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal ElnoRa.Chart.ChartControl chartTimes;
        internal DevComponents.DotNetBar.PanelEx pnlTimes;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiTimes;
        internal DevComponents.DotNetBar.TabItem tiOee;
        internal DevComponents.DotNetBar.PanelEx pnlOee;
        internal ElnoRa.Chart.ChartControl chartOee;

        /// <summary>
        /// Obligatoire pour le concepteur
        /// </summary>
        public FormWsOee()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur : ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWsOee));
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.barFilters = new ElnoRa.Data.Alridex.PeriodToolBar();
            this.chartTimes = new ElnoRa.Chart.ChartControl();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiTimes = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlTimes = new DevComponents.DotNetBar.PanelEx();
            this.tiOee = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOee = new DevComponents.DotNetBar.PanelEx();
            this.chartOee = new ElnoRa.Chart.ChartControl();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.periodSelector = new ElnoRa.Data.Alridex.Plan.PeriodSelector();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barFilters)).BeginInit();
            this.pnlTimes.SuspendLayout();
            this.pnlOee.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1239, 43);
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlRecherche.Size = new System.Drawing.Size(1239, 30);
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlOee);
            this.pnlPrincipal.Controls.Add(this.pnlTimes);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Controls.Add(this.barFilters);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(1239, 589);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.periodSelector,
            this.btnRefresh});
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "VCO.REFERENCE";
            this.ecCle0.ChampCle = "VCO.REFERENCE";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = "V_COMPOS";
            this.ecCle0.Titre = "&Article";
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = "&Article";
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
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1239, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1239, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 662);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 662);
            this.dockSiteBottom.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 662);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1239, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.None;
            // 
            // pnlTimes
            // 
            this.pnlTimes.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTimes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTimes.Controls.Add(this.chartTimes);
            this.pnlTimes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTimes.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTimes.Location = new System.Drawing.Point(1, 60);
            this.pnlTimes.Name = "pnlTimes";
            this.pnlTimes.Size = new System.Drawing.Size(1237, 528);
            this.spDockingExtender.GetSpDockProperties(this.pnlTimes).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlTimes).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlTimes).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlTimes).StateButton = null;
            this.pnlTimes.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTimes.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTimes.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTimes.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTimes.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTimes.Style.GradientAngle = 90;
            this.pnlTimes.TabIndex = 8;
            // 
            // tiTimes
            // 
            this.tiTimes.AttachedControl = this.pnlTimes;
            this.tiTimes.Name = "tiTimes";
            this.tiTimes.Text = "Analyse des temps";
            // 
            // pnlOee
            // 
            this.pnlOee.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOee.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOee.Controls.Add(this.chartOee);
            this.pnlOee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOee.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOee.Location = new System.Drawing.Point(1, 60);
            this.pnlOee.Name = "pnlOee";
            this.pnlOee.Size = new System.Drawing.Size(1237, 528);
            this.spDockingExtender.GetSpDockProperties(this.pnlOee).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlOee).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlOee).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlOee).StateButton = null;
            this.pnlOee.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOee.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOee.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOee.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOee.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOee.Style.GradientAngle = 90;
            this.pnlOee.TabIndex = 15;
            // 
            // tiOee
            // 
            this.tiOee.AttachedControl = this.pnlOee;
            this.tiOee.Name = "tiOee";
            this.tiOee.Text = "TRS";
            // 
            // chartOee
            // 
            this.chartOee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.chartOee).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.chartOee).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.chartOee).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.chartOee).StateButton = null;
            this.chartOee.EnableWaitAnim = false;
            this.chartOee.Location = new System.Drawing.Point(0, 0);
            this.chartOee.Name = "chartOee";
            this.chartOee.Size = new System.Drawing.Size(1237, 528);
            this.chartOee.TabIndex = 6;
            this.chartOee.Text = "chartControl1";
            // 
            // barFilters
            // 
            this.barFilters.AntiAlias = true;
            this.barFilters.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.barFilters.CanAutoHide = false;
            this.barFilters.CanCustomize = false;
            this.barFilters.CanUndock = false;
            this.barFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.barFilters.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barFilters.Font = new System.Drawing.Font("Tahoma", 9F);
            this.barFilters.IsMaximized = false;
            this.barFilters.Location = new System.Drawing.Point(1, 1);
            this.barFilters.Name = "barFilters";
            this.spDockingExtender.GetSpDockProperties(this.barFilters).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.barFilters).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.barFilters).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.barFilters).StateButton = null;
            this.barFilters.PaddingBottom = 3;
            this.barFilters.PaddingTop = 3;
            this.barFilters.PeriodSelector = null;
            this.barFilters.RoundCorners = false;
            this.barFilters.ShowFindButton = true;
            this.barFilters.Size = new System.Drawing.Size(1237, 32);
            this.barFilters.Stretch = true;
            this.barFilters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barFilters.TabIndex = 5;
            this.barFilters.TabStop = false;
            this.barFilters.View = ElnoRa.Data.Alridex.Plan.CalendarView.Null;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(1, 33);
            this.tsGeneral.Name = "tsGeneral";
            this.spDockingExtender.GetSpDockProperties(this.tsGeneral).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsGeneral).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsGeneral).ImageIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.tsGeneral).StateButton = null;
            this.tsGeneral.SelectedTab = this.tiTimes;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(1237, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 7;
            this.tsGeneral.Tabs.Add(this.tiTimes);
            this.tsGeneral.Tabs.Add(this.tiOee);
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.tsGeneral.Text = "tabStrip1";
            // 
            // chartTimes
            // 
            this.chartTimes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.chartTimes).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.chartTimes).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.chartTimes).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.chartTimes).StateButton = null;
            this.chartTimes.EnableWaitAnim = false;
            this.chartTimes.Location = new System.Drawing.Point(0, 0);
            this.chartTimes.Name = "chartTimes";
            this.chartTimes.Size = new System.Drawing.Size(1237, 528);
            this.chartTimes.TabIndex = 6;
            this.chartTimes.Text = "chartControl1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Outils";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Rafraîchir";
            this.btnRefresh.Tooltip = "Rafraîchir";
            // 
            // periodSelector
            // 
            this.periodSelector.GlobalItem = false;
            this.periodSelector.MultiSelection = false;
            this.periodSelector.Name = "periodSelector";
            this.periodSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.periodSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Null;
            // 
            // FormWsOee
            // 
            this.ActiveKey2 = false;
            this.HelpId = 247;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "&Article";
            this.Name = "FormWsOee";
            this.Size = new System.Drawing.Size(1239, 662);
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Analyse de l\'utilisation et de l\'OEE des postes de travail";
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
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barFilters)).EndInit();
            this.pnlTimes.ResumeLayout(false);
            this.pnlOee.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
