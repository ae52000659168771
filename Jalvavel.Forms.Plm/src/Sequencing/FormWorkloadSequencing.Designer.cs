#pragma warning disable CS0108, CS0105, CS0114, CS1573, CS8618, CS0165 // Le membre masque un membre hérité ; le mot clé new est manquant ; Paramètre manquant dans le commentaire XML ; Champ non nullable non initialisé ; Utilisation de variable non assignée

namespace Jalvavel.Forms.Plm.Sequencing
{
    using Jalvavel.Forms.Data;
    using ElnoRa.Data.Alridex.Plan;
    /// <summary>
    /// Represents the main form used for viewing and managing sequencing workloads.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(false)]
    public class FormWorkloadSequencing : Jalvavel.Forms.Data.FormStandard
    {
      #pragma warning restore CS0108, CS0105, CS0114, CS1573, CS8618, CS0165
        private System.ComponentModel.IContainer components;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal ElnoRa.SpTreeView sptvResources;
        private DevComponents.AdvTree.ColumnHeader ColumnHeader1;
        private DevComponents.AdvTree.ColumnHeader ColumnHeader2;
        internal DevComponents.DotNetBar.PanelEx pnlLeft;
        private DevComponents.AdvTree.ColumnHeader ColumnHeader8;
        private DevComponents.AdvTree.ColumnHeader ColumnHeader9;
        private DevComponents.AdvTree.ColumnHeader ColumnHeader10;
        internal DevComponents.DotNetBar.PanelEx pnlRight;
        internal DevComponents.DotNetBar.PanelEx pnlTopLeft;
        private System.Windows.Forms.Splitter spLeft;
        internal DevComponents.DotNetBar.PanelEx pnlCenter;
        private System.Windows.Forms.Splitter spRight;
        internal CalendarViewSelector calendarViewSelector;
        internal ElnoRa.Data.Alridex.Plan.FormFeebbackProdGantt ffpgWorkloads;
        internal ElnoRa.SP_DataGridView spdgvParts;
        internal System.Windows.Forms.BindingSource bsParts;
        internal System.Windows.Forms.BindingSource bsBars;
        internal System.Windows.Forms.BindingSource bsBundles;
        internal DevComponents.DotNetBar.ButtonX btnClearWsFilter;
        internal DevComponents.DotNetBar.TabStrip tsGrids;
        internal DevComponents.DotNetBar.TabItem tiParts;
        internal ElnoRa.SP_DataGridView spdgvBundles;
        internal ElnoRa.SP_DataGridView spdgvBars;
        internal DevComponents.DotNetBar.TabItem tiBars;
        internal DevComponents.DotNetBar.TabItem tiBundles;
        internal DevComponents.DotNetBar.PanelEx pnlTopCenter;
        private DevComponents.DotNetBar.ElementStyle dtcBoldStyle;
        internal DevComponents.DotNetBar.ContextMenuBar ctxMenuBarBars;
        internal DevComponents.DotNetBar.ButtonItem biCtxBars;
        internal DevComponents.DotNetBar.ButtonItem biCtxPart;
        internal DevComponents.DotNetBar.ButtonItem biPartSequence;
        internal DevComponents.DotNetBar.ButtonItem biCtxBundle;
        internal DevComponents.DotNetBar.ButtonItem biBundleSequence;
        internal DevComponents.DotNetBar.ContextMenuBar ctxMenuBarGantt;
        internal DevComponents.DotNetBar.ButtonItem biCtxWorkload;
        internal DevComponents.DotNetBar.ButtonItem biRemoveWorkload;
        internal DevComponents.DotNetBar.ButtonItem biBarsSequence;
        internal DevComponents.DotNetBar.ButtonItem biASAP;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.ButtonItem biControl;
        internal DevComponents.DotNetBar.ButtonItem biRescheduleAll;
        internal DevComponents.DotNetBar.ButtonItem biReschedAllNextDay;
        internal DevComponents.DotNetBar.ButtonItem biReschedAllASAP;
        internal DevComponents.DotNetBar.ButtonItem biPartSequenceAll;
        internal DevComponents.DotNetBar.ButtonItem biBarsSequenceAll;
        internal DevComponents.DotNetBar.ButtonItem biBundleSequenceAll;
        /// <summary>
        /// Initializes a new instance of the <see cref="FormWorkloadSequencing"/> class.
        /// </summary>
        public FormWorkloadSequencing()
        {
            this.InitializeComponent();

            ffpgWorkloads.AppointmentContextMenu = biCtxWorkload;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="FormWorkloadSequencing"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkloadSequencing));
            this.sptvResources = new ElnoRa.SpTreeView();
            this.ColumnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.ColumnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.ColumnHeader8 = new DevComponents.AdvTree.ColumnHeader();
            this.ColumnHeader9 = new DevComponents.AdvTree.ColumnHeader();
            this.ColumnHeader10 = new DevComponents.AdvTree.ColumnHeader();
            this.dtcBoldStyle = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.pnlLeft = new DevComponents.DotNetBar.PanelEx();
            this.pnlTopLeft = new DevComponents.DotNetBar.PanelEx();
            this.btnClearWsFilter = new DevComponents.DotNetBar.ButtonX();
            this.pnlRight = new DevComponents.DotNetBar.PanelEx();
            this.ctxMenuBarBars = new DevComponents.DotNetBar.ContextMenuBar();
            this.biCtxBars = new DevComponents.DotNetBar.ButtonItem();
            this.biBarsSequence = new DevComponents.DotNetBar.ButtonItem();
            this.biBarsSequenceAll = new DevComponents.DotNetBar.ButtonItem();
            this.biCtxPart = new DevComponents.DotNetBar.ButtonItem();
            this.biPartSequence = new DevComponents.DotNetBar.ButtonItem();
            this.biPartSequenceAll = new DevComponents.DotNetBar.ButtonItem();
            this.biCtxBundle = new DevComponents.DotNetBar.ButtonItem();
            this.biBundleSequence = new DevComponents.DotNetBar.ButtonItem();
            this.biBundleSequenceAll = new DevComponents.DotNetBar.ButtonItem();
            this.spdgvParts = new ElnoRa.SP_DataGridView();
            this.bsParts = new System.Windows.Forms.BindingSource(this.components);
            this.spdgvBundles = new ElnoRa.SP_DataGridView();
            this.bsBundles = new System.Windows.Forms.BindingSource(this.components);
            this.spdgvBars = new ElnoRa.SP_DataGridView();
            this.bsBars = new System.Windows.Forms.BindingSource(this.components);
            this.tsGrids = new DevComponents.DotNetBar.TabStrip();
            this.tiParts = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiBars = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiBundles = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlCenter = new DevComponents.DotNetBar.PanelEx();
            this.ctxMenuBarGantt = new DevComponents.DotNetBar.ContextMenuBar();
            this.biCtxWorkload = new DevComponents.DotNetBar.ButtonItem();
            this.biRemoveWorkload = new DevComponents.DotNetBar.ButtonItem();
            this.biASAP = new DevComponents.DotNetBar.ButtonItem();
            this.ffpgWorkloads = new ElnoRa.Data.Alridex.Plan.FormFeebbackProdGantt();
            this.calendarViewSelector = new ElnoRa.Data.Alridex.Plan.CalendarViewSelector();
            this.pnlTopCenter = new DevComponents.DotNetBar.PanelEx();
            this.spRight = new System.Windows.Forms.Splitter();
            this.spLeft = new System.Windows.Forms.Splitter();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.biControl = new DevComponents.DotNetBar.ButtonItem();
            this.biRescheduleAll = new DevComponents.DotNetBar.ButtonItem();
            this.biReschedAllASAP = new DevComponents.DotNetBar.ButtonItem();
            this.biReschedAllNextDay = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sptvResources)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.pnlTopLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenuBarBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvBundles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBundles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBars)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenuBarGantt)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1572, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1572, 30);
            // 
            // 
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.spLeft);
            this.pnlPrincipal.Controls.Add(this.pnlCenter);
            this.pnlPrincipal.Controls.Add(this.spRight);
            this.pnlPrincipal.Controls.Add(this.pnlRight);
            this.pnlPrincipal.Controls.Add(this.pnlLeft);
            this.pnlPrincipal.Size = new System.Drawing.Size(1572, 593);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Filter";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.calendarViewSelector,
            this.btnRefresh,
            this.biControl,
            this.biRescheduleAll});
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1572, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 666);
            this.dockSiteBottom.Size = new System.Drawing.Size(1572, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 666);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1572, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 666);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 666);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1572, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 666);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1572, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 666);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1572, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "Filter";
            // 
            // sptvResources
            // 
            this.sptvResources.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            // 
            // 
            // 
            this.sptvResources.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.sptvResources.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.sptvResources.BackgroundStyle.Class = "TreeBorderKey";
            this.sptvResources.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptvResources.Columns.Add(this.ColumnHeader1);
            this.sptvResources.Columns.Add(this.ColumnHeader2);
            this.sptvResources.Columns.Add(this.ColumnHeader8);
            this.sptvResources.Columns.Add(this.ColumnHeader9);
            this.sptvResources.Columns.Add(this.ColumnHeader10);
            this.sptvResources.ColumnStyleNormal = this.dtcBoldStyle;
            this.sptvResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptvResources.EnableMassageOverlay = false;
            this.sptvResources.EnableWaitAnim = false;
            this.sptvResources.ExpandLineColor = System.Drawing.Color.Black;
            this.sptvResources.ExpandNodeOnDoubleClick = true;
            this.sptvResources.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.sptvResources.Location = new System.Drawing.Point(0, 23);
            this.sptvResources.Menu = null;
            this.sptvResources.MessageOverlay = "";
            this.sptvResources.Name = "sptvResources";
            this.sptvResources.NodesConnector = this.nodeConnector1;
            this.sptvResources.NodeStyle = this.elementStyle1;
            this.sptvResources.PathSeparator = ";";
            this.sptvResources.Size = new System.Drawing.Size(321, 568);
            this.sptvResources.Styles.Add(this.elementStyle1);
            this.sptvResources.Styles.Add(this.dtcBoldStyle);
            this.sptvResources.SuspendExpandChanging = false;
            this.sptvResources.TabIndex = 0;
            this.sptvResources.UnfocusedSelectedNodeTextcolor = null;
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Name = "ColumnHeader1";
            this.ColumnHeader1.Text = "Resources";
            this.ColumnHeader1.Width.Absolute = 150;
            this.ColumnHeader1.Width.AutoSize = true;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Name = "ColumnHeader2";
            this.ColumnHeader2.Text = "Type";
            this.ColumnHeader2.Width.AutoSize = true;
            // 
            // ColumnHeader8
            // 
            this.ColumnHeader8.DoubleClickAutoSize = false;
            this.ColumnHeader8.Editable = false;
            this.ColumnHeader8.Name = "ColumnHeader8";
            this.ColumnHeader8.SortingEnabled = false;
            this.ColumnHeader8.Visible = false;
            // 
            // ColumnHeader9
            // 
            this.ColumnHeader9.DoubleClickAutoSize = false;
            this.ColumnHeader9.Editable = false;
            this.ColumnHeader9.Name = "ColumnHeader9";
            this.ColumnHeader9.ShowToolTips = false;
            this.ColumnHeader9.SortingEnabled = false;
            this.ColumnHeader9.Visible = false;
            // 
            // ColumnHeader10
            // 
            this.ColumnHeader10.DoubleClickAutoSize = false;
            this.ColumnHeader10.Editable = false;
            this.ColumnHeader10.Name = "ColumnHeader10";
            this.ColumnHeader10.ShowToolTips = false;
            this.ColumnHeader10.SortingEnabled = false;
            this.ColumnHeader10.Visible = false;
            // 
            // dtcBoldStyle
            // 
            this.dtcBoldStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtcBoldStyle.MarginBottom = 7;
            this.dtcBoldStyle.MarginTop = 8;
            this.dtcBoldStyle.Name = "dtcBoldStyle";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // pnlLeft
            // 
            this.pnlLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLeft.Controls.Add(this.sptvResources);
            this.pnlLeft.Controls.Add(this.pnlTopLeft);
            this.pnlLeft.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(1, 1);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(321, 591);
            // 
            // 
            // 
            this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLeft.Style.GradientAngle = 90;
            this.pnlLeft.TabIndex = 1;
            // 
            // pnlTopLeft
            // 
            this.pnlTopLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTopLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTopLeft.Controls.Add(this.btnClearWsFilter);
            this.pnlTopLeft.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLeft.Name = "pnlTopLeft";
            this.pnlTopLeft.Size = new System.Drawing.Size(321, 23);
            // 
            // 
            // 
            this.pnlTopLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTopLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlTopLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTopLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlTopLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTopLeft.Style.GradientAngle = 90;
            this.pnlTopLeft.TabIndex = 4;
            // 
            // btnClearWsFilter
            // 
            this.btnClearWsFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearWsFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearWsFilter.Location = new System.Drawing.Point(5, 3);
            this.btnClearWsFilter.Name = "btnClearWsFilter";
            this.btnClearWsFilter.Size = new System.Drawing.Size(63, 17);
            this.btnClearWsFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearWsFilter.TabIndex = 0;
            this.btnClearWsFilter.Text = "Clear All";
            // 
            // pnlRight
            // 
            this.pnlRight.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlRight.Controls.Add(this.ctxMenuBarBars);
            this.pnlRight.Controls.Add(this.spdgvParts);
            this.pnlRight.Controls.Add(this.spdgvBundles);
            this.pnlRight.Controls.Add(this.spdgvBars);
            this.pnlRight.Controls.Add(this.tsGrids);
            this.pnlRight.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(1091, 1);
            this.pnlRight.MinimumSize = new System.Drawing.Size(480, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(480, 591);
            // 
            // 
            // 
            this.pnlRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRight.Style.GradientAngle = 90;
            this.pnlRight.TabIndex = 5;
            // 
            // ctxMenuBarBars
            // 
            this.ctxMenuBarBars.AntiAlias = true;
            this.ctxMenuBarBars.DockSide = DevComponents.DotNetBar.eDockSide.Right;
            this.ctxMenuBarBars.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ctxMenuBarBars.IsMaximized = false;
            this.ctxMenuBarBars.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCtxBars,
            this.biCtxPart,
            this.biCtxBundle});
            this.ctxMenuBarBars.Location = new System.Drawing.Point(70, 350);
            this.ctxMenuBarBars.Name = "ctxMenuBarBars";
            this.ctxMenuBarBars.Size = new System.Drawing.Size(264, 27);
            this.ctxMenuBarBars.TabIndex = 26;
            this.ctxMenuBarBars.TabStop = false;
            this.ctxMenuBarBars.Stretch = true;
            this.ctxMenuBarBars.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // biCtxBars
            // 
            this.biCtxBars.AutoExpandOnClick = true;
            this.biCtxBars.Name = "biCtxBars";
            this.biCtxBars.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biBarsSequence,
            this.biBarsSequenceAll});
            // 
            // biBarsSequence
            // 
            this.biBarsSequence.Name = "biBarsSequence";
            this.biBarsSequence.Text = "Sequence";
            // 
            // biBarsSequenceAll
            // 
            this.biBarsSequenceAll.Name = "biBarsSequenceAll";
            this.biBarsSequenceAll.Text = "All";
            // 
            // biCtxPart
            // 
            this.biCtxPart.AutoExpandOnClick = true;
            this.biCtxPart.Name = "biCtxPart";
            this.biCtxPart.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biPartSequence,
            this.biPartSequenceAll});
            // 
            // biPartSequence
            // 
            this.biPartSequence.Name = "biPartSequence";
            this.biPartSequence.Text = "Sequence";
            // 
            // biPartSequenceAll
            // 
            this.biPartSequenceAll.Name = "biPartSequenceAll";
            this.biPartSequenceAll.Text = "All";
            // 
            // biCtxBundle
            // 
            this.biCtxBundle.AutoExpandOnClick = true;
            this.biCtxBundle.Name = "biCtxBundle";
            this.biCtxBundle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biBundleSequence,
            this.biBundleSequenceAll});
            // 
            // biBundleSequence
            // 
            this.biBundleSequence.Name = "biBundleSequence";
            this.biBundleSequence.Text = "Sequence";
            // 
            // biBundleSequenceAll
            // 
            this.biBundleSequenceAll.Name = "biBundleSequenceAll";
            this.biBundleSequenceAll.Text = "All";
            // 
            // spdgvParts
            // 
            this.spdgvParts.AllowExpandButtons = false;
            this.spdgvParts.AllowUserToAddRows = false;
            this.spdgvParts.AllowUserToChangeEditGrid = false;
            this.spdgvParts.AllowUserToDeleteRows = false;
            this.spdgvParts.AllowUserToResizeColumns = true;
            this.spdgvParts.AllowUserToResizeRows = false;
            this.spdgvParts.AutoGenerateColumns = false;
            this.spdgvParts.BackgroundColor = System.Drawing.Color.White;
            this.spdgvParts.CanEditGrid = false;
            this.spdgvParts.CanShowToolBar = true;
            this.spdgvParts.ColumnHeaderVisible = true;
            this.ctxMenuBarBars.SetContextMenuEx(this.spdgvParts, this.biCtxPart);
            this.spdgvParts.DataMember = "";
            this.spdgvParts.DataSource = this.bsParts;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvParts.DefaultCellStyle = dataGridViewCellStyle13;
            this.spdgvParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvParts.EditGrid = false;
            this.spdgvParts.EnableButtonNewInBar = false;
            this.spdgvParts.EnableButtonSupprInBar = false;
            this.spdgvParts.EnableWaitAnim = false;
            this.spdgvParts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spdgvParts.Location = new System.Drawing.Point(0, 23);
            this.spdgvParts.ManualConfigMode = false;
            this.spdgvParts.Margin = new System.Windows.Forms.Padding(4);
            this.spdgvParts.MultiSelect = false;
            this.spdgvParts.Name = "spdgvParts";
            this.spdgvParts.OverridedParent = null;
            this.spdgvParts.RowHeadersVisible = true;
            this.spdgvParts.SaveConfig = false;
            this.spdgvParts.ShowColumnContextMenu = true;
            this.spdgvParts.ShowToolBar = true;
            this.spdgvParts.Size = new System.Drawing.Size(480, 568);
            this.spdgvParts.SortString = null;
            this.spdgvParts.StringAlphaNumeric = true;
            this.spdgvParts.SupportFiltering = false;
            this.spdgvParts.SupportMove = false;
            this.spdgvParts.TabIndex = 16;
            this.spdgvParts.TradContext = ElnoRa.EnumGridContext.Tradionnel;
            this.spdgvParts.VirtualMode = false;
            // 
            // bsParts
            // 
            this.bsParts.AllowNew = false;
            // 
            // spdgvBundles
            // 
            this.spdgvBundles.AllowExpandButtons = false;
            this.spdgvBundles.AllowUserToAddRows = false;
            this.spdgvBundles.AllowUserToChangeEditGrid = false;
            this.spdgvBundles.AllowUserToDeleteRows = false;
            this.spdgvBundles.AllowUserToResizeColumns = true;
            this.spdgvBundles.AllowUserToResizeRows = false;
            this.spdgvBundles.AutoGenerateColumns = false;
            this.spdgvBundles.BackgroundColor = System.Drawing.Color.White;
            this.spdgvBundles.CanEditGrid = false;
            this.spdgvBundles.CanShowToolBar = true;
            this.spdgvBundles.ColumnHeaderVisible = true;
            this.ctxMenuBarBars.SetContextMenuEx(this.spdgvBundles, this.biCtxBundle);
            this.spdgvBundles.DataMember = "";
            this.spdgvBundles.DataSource = this.bsBundles;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvBundles.DefaultCellStyle = dataGridViewCellStyle14;
            this.spdgvBundles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvBundles.EditGrid = false;
            this.spdgvBundles.EnableButtonNewInBar = false;
            this.spdgvBundles.EnableButtonSupprInBar = false;
            this.spdgvBundles.EnableWaitAnim = false;
            this.spdgvBundles.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spdgvBundles.Location = new System.Drawing.Point(0, 23);
            this.spdgvBundles.ManualConfigMode = false;
            this.spdgvBundles.Margin = new System.Windows.Forms.Padding(4);
            this.spdgvBundles.MultiSelect = false;
            this.spdgvBundles.Name = "spdgvBundles";
            this.spdgvBundles.OverridedParent = null;
            this.spdgvBundles.RowHeadersVisible = true;
            this.spdgvBundles.SaveConfig = false;
            this.spdgvBundles.ShowColumnContextMenu = true;
            this.spdgvBundles.ShowToolBar = true;
            this.spdgvBundles.Size = new System.Drawing.Size(480, 568);
            this.spdgvBundles.SortString = null;
            this.spdgvBundles.StringAlphaNumeric = true;
            this.spdgvBundles.SupportFiltering = false;
            this.spdgvBundles.SupportMove = false;
            this.spdgvBundles.TabIndex = 22;
            this.spdgvBundles.TradContext = ElnoRa.EnumGridContext.Tradionnel;
            this.spdgvBundles.VirtualMode = false;
            // 
            // bsBundles
            // 
            this.bsBundles.AllowNew = false;
            // 
            // spdgvBars
            // 
            this.spdgvBars.AllowExpandButtons = false;
            this.spdgvBars.AllowUserToAddRows = false;
            this.spdgvBars.AllowUserToChangeEditGrid = false;
            this.spdgvBars.AllowUserToDeleteRows = false;
            this.spdgvBars.AllowUserToResizeColumns = true;
            this.spdgvBars.AllowUserToResizeRows = false;
            this.spdgvBars.AutoGenerateColumns = false;
            this.spdgvBars.BackgroundColor = System.Drawing.Color.White;
            this.spdgvBars.CanEditGrid = false;
            this.spdgvBars.CanShowToolBar = true;
            this.spdgvBars.ColumnHeaderVisible = true;
            this.ctxMenuBarBars.SetContextMenuEx(this.spdgvBars, this.biCtxBars);
            this.spdgvBars.DataMember = "";
            this.spdgvBars.DataSource = this.bsBars;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvBars.DefaultCellStyle = dataGridViewCellStyle15;
            this.spdgvBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvBars.EditGrid = false;
            this.spdgvBars.EnableButtonNewInBar = false;
            this.spdgvBars.EnableButtonSupprInBar = false;
            this.spdgvBars.EnableWaitAnim = false;
            this.spdgvBars.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spdgvBars.Location = new System.Drawing.Point(0, 23);
            this.spdgvBars.ManualConfigMode = false;
            this.spdgvBars.Margin = new System.Windows.Forms.Padding(4);
            this.spdgvBars.MultiSelect = false;
            this.spdgvBars.Name = "spdgvBars";
            this.spdgvBars.OverridedParent = null;
            this.spdgvBars.RowHeadersVisible = true;
            this.spdgvBars.SaveConfig = false;
            this.spdgvBars.ShowColumnContextMenu = true;
            this.spdgvBars.ShowToolBar = true;
            this.spdgvBars.Size = new System.Drawing.Size(480, 568);
            this.spdgvBars.SortString = null;
            this.spdgvBars.StringAlphaNumeric = true;
            this.spdgvBars.SupportFiltering = false;
            this.spdgvBars.SupportMove = false;
            this.spdgvBars.TabIndex = 21;
            this.spdgvBars.TradContext = ElnoRa.EnumGridContext.Tradionnel;
            this.spdgvBars.VirtualMode = false;
            // 
            // bsBars
            // 
            this.bsBars.AllowNew = false;
            // 
            // tsGrids
            // 
            this.tsGrids.AutoSelectAttachedControl = true;
            this.tsGrids.CanReorderTabs = false;
            this.tsGrids.CloseButtonVisible = false;
            this.tsGrids.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGrids.ForeColor = System.Drawing.Color.Black;
            this.tsGrids.Location = new System.Drawing.Point(0, 0);
            this.tsGrids.Name = "tsGrids";
            this.tsGrids.SelectedTab = this.tiParts;
            this.tsGrids.Size = new System.Drawing.Size(480, 23);
            this.tsGrids.Style = DevComponents.DotNetBar.eTabStripStyle.VS2010Dock;
            this.tsGrids.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGrids.TabIndex = 20;
            this.tsGrids.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGrids.Tabs.Add(this.tiParts);
            this.tsGrids.Tabs.Add(this.tiBars);
            this.tsGrids.Tabs.Add(this.tiBundles);
            // 
            // tiParts
            // 
            this.tiParts.AttachedControl = this.spdgvParts;
            this.tiParts.Name = "tiParts";
            this.tiParts.Text = "Parts";
            // 
            // tiBars
            // 
            this.tiBars.AttachedControl = this.spdgvBars;
            this.tiBars.Name = "tiBars";
            this.tiBars.Text = "Bars";
            // 
            // tiBundles
            // 
            this.tiBundles.AttachedControl = this.spdgvBundles;
            this.tiBundles.Name = "tiBundles";
            this.tiBundles.Text = "Bundles";
            // 
            // pnlCenter
            // 
            this.pnlCenter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCenter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCenter.Controls.Add(this.ctxMenuBarGantt);
            this.pnlCenter.Controls.Add(this.ffpgWorkloads);
            this.pnlCenter.Controls.Add(this.pnlTopCenter);
            this.pnlCenter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(322, 1);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(766, 591);
            // 
            // 
            // 
            this.pnlCenter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCenter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlCenter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCenter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlCenter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCenter.Style.GradientAngle = 90;
            this.pnlCenter.TabIndex = 12;
            // 
            // ctxMenuBarGantt
            // 
            this.ctxMenuBarGantt.AntiAlias = true;
            this.ctxMenuBarGantt.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.ctxMenuBarGantt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ctxMenuBarGantt.IsMaximized = false;
            this.ctxMenuBarGantt.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCtxWorkload});
            this.ctxMenuBarGantt.Location = new System.Drawing.Point(31, 410);
            this.ctxMenuBarGantt.Name = "ctxMenuBarGantt";
            this.ctxMenuBarGantt.Size = new System.Drawing.Size(264, 27);
            this.ctxMenuBarGantt.TabIndex = 27;
            this.ctxMenuBarGantt.TabStop = false;
            this.ctxMenuBarGantt.Stretch = true;
            this.ctxMenuBarGantt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // biCtxWorkload
            // 
            this.biCtxWorkload.AutoExpandOnClick = true;
            this.biCtxWorkload.Name = "biCtxWorkload";
            this.biCtxWorkload.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biRemoveWorkload,
            this.biASAP});
            // 
            // biRemoveWorkload
            // 
            this.biRemoveWorkload.Icon = ((System.Drawing.Icon)(resources.GetObject("biRemoveWorkload.Icon")));
            this.biRemoveWorkload.Name = "biRemoveWorkload";
            this.biRemoveWorkload.Text = "Remove";
            // 
            // biASAP
            // 
            this.biASAP.Image = global::Jalvavel.Forms.Plm.Properties.Resources.Gauche;
            this.biASAP.Name = "biASAP";
            this.biASAP.Text = "To ASAP";
            // 
            // ffpgWorkloads
            // 
            this.ffpgWorkloads.AllDayPanelContextMenu = null;
            this.ffpgWorkloads.AppointmentContextMenu = null;
            this.ffpgWorkloads.CalendarViewSelector = this.calendarViewSelector;
            this.ffpgWorkloads.CondensedViewContextMenu = null;
            this.ffpgWorkloads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ffpgWorkloads.InContentContextMenu = null;
            this.ffpgWorkloads.InHeaderContextMenu = null;
            this.ffpgWorkloads.InMonthHeaderContextMenu = null;
            this.ffpgWorkloads.InSideBarContextMenu = null;
            this.ffpgWorkloads.IntervalHeaderContextMenu = null;
            this.ffpgWorkloads.Location = new System.Drawing.Point(0, 23);
            this.ffpgWorkloads.MinimumSize = new System.Drawing.Size(730, 200);
            this.ffpgWorkloads.Name = "ffpgWorkloads";
            this.ffpgWorkloads.PeriodHeaderContextMenu = null;
            this.ffpgWorkloads.ResourcesData = null;
            this.ffpgWorkloads.ShowAttendance = false;
            this.ffpgWorkloads.ShowOperations = false;
            this.ffpgWorkloads.Size = new System.Drawing.Size(766, 568);
            this.ffpgWorkloads.SuspendLoading = false;
            this.ffpgWorkloads.TabIndex = 16;
            this.ffpgWorkloads.TimeLineHeaderPanelContextMenu = null;
            this.ffpgWorkloads.TimeRulerPanelContextMenu = null;
            // 
            // calendarViewSelector
            // 
            this.calendarViewSelector.GlobalItem = false;
            this.calendarViewSelector.MultiSelection = false;
            this.calendarViewSelector.Name = "calendarViewSelector";
            this.calendarViewSelector.ReadOnly = false;
            this.calendarViewSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.calendarViewSelector.Value = default(ElnoRa.Data.Alridex.Plan.CalendarView);
            // 
            // pnlTopCenter
            // 
            this.pnlTopCenter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTopCenter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTopCenter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTopCenter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopCenter.Location = new System.Drawing.Point(0, 0);
            this.pnlTopCenter.Name = "pnlTopCenter";
            this.pnlTopCenter.Size = new System.Drawing.Size(766, 23);
            // 
            // 
            // 
            this.pnlTopCenter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTopCenter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlTopCenter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTopCenter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlTopCenter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTopCenter.Style.GradientAngle = 90;
            this.pnlTopCenter.TabIndex = 20;
            // 
            // spRight
            // 
            this.spRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.spRight.Location = new System.Drawing.Point(1088, 1);
            this.spRight.Name = "spRight";
            this.spRight.Size = new System.Drawing.Size(3, 591);
            this.spRight.TabIndex = 16;
            this.spRight.TabStop = false;
            // 
            // spLeft
            // 
            this.spLeft.Location = new System.Drawing.Point(322, 1);
            this.spLeft.Name = "spLeft";
            this.spLeft.Size = new System.Drawing.Size(3, 591);
            this.spLeft.TabIndex = 0;
            this.spLeft.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Text = "Refresh";
            // 
            // biControl
            // 
            this.biControl.BeginGroup = true;
            this.biControl.Image = global::Jalvavel.Forms.Plm.Properties.Resources.Calendrier_Verification;
            this.biControl.Name = "biControl";
            this.biControl.Text = "Control";
            // 
            // biRescheduleAll
            // 
            this.biRescheduleAll.Image = global::Jalvavel.Forms.Plm.Properties.Resources.Calendrier_Aujourdhui;
            this.biRescheduleAll.Name = "biRescheduleAll";
            this.biRescheduleAll.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biReschedAllASAP,
            this.biReschedAllNextDay});
            this.biRescheduleAll.Text = "Auto sequencing";
            // 
            // biReschedAllASAP
            // 
            this.biReschedAllASAP.Name = "biReschedAllASAP";
            this.biReschedAllASAP.Text = "To ASAP";
            // 
            // biReschedAllNextDay
            // 
            this.biReschedAllNextDay.Name = "biReschedAllNextDay";
            this.biReschedAllNextDay.Text = "Next day";
            // 
            // FormWorkloadSequencing
            // 
            this.ActiveKey2 = false;
            this.HelpId = 261;
            this.LabelKey1 = "Filter";
            this.Name = "FormWorkloadSequencing";
            this.Size = new System.Drawing.Size(1572, 666);
            this.Titre = "Sequencing";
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
            ((System.ComponentModel.ISupportInitialize)(this.sptvResources)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlTopLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenuBarBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvBundles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBundles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBars)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenuBarGantt)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
