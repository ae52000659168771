using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Analysis;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.ProjectManager;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Data;
using BaseItem = DevComponents.DotNetBar.BaseItem;

namespace Jalvavel.Forms.Plm.Analysis
{
    [DesignTimeVisible(false)]
    public class FormProjectAnalysis : FormStandard
    {
        private IContainer components;
        internal CalendarViewSelector calendarViewSelector;
        internal ImageList ilDock;
        internal PanelEx pnlMain;
        private PanelEx pnlFilter;
        internal SP_DataGridView dgvFilter;
        internal TabStrip tsFilter;
        internal TabItem tiFilter;
        internal ButtonLevel btnLevelFilter;
        internal ButtonLevel btnLevelInfo;
        private ButtonItem bArriere;
        private ButtonItem bAvant;
        internal BindingSource bsFilter;
        internal ProjectAnalysisFilterSelector projectAnalysisFilterSelector;
        internal ButtonItem btnRefresh;
        internal SuperTabControl stcInfos;
        private SuperTabControlPanel superTabControlPanel1;
        private SuperTabControlPanel stcpBars;
        private SuperTabControlPanel stcpParts;
        private SuperTabControlPanel stcpWs;
        internal SuperTabItem stiBundles;
        internal SuperTabItem stiBars;
        internal SuperTabItem stiParts;
        internal SuperTabItem stiWs;
        internal ButtonItem btnRemainWsLoad;
        internal ButtonItem btnUnsentWsLoad;
        internal SP_DataGridView dgvParts;
        internal BindingSource bsParts;
        internal BindingSource bsAssemblies;
        internal PanelEx pnlPartFilter;
        internal ButtonX btnClearPartFilter;
        internal LabelX lblAssembly;
        internal LabelX lblDrawing;
        internal DBSearchTextBox dbstbAssembly;
        internal DBSearchTextBox dbstbDrawing;
        private SuperTabControlPanel stcpOperations;
        internal SuperTabItem stiOperations;
        internal SP_DataGridView dgvOperations;
        internal BindingSource bsOperations;
        internal ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal FormFeebbackProdGantt formFeebbackProdGantt;
        internal ProjectBarAnalysisControl projectBarAnalysisControl1;
        private ControlContainerItem controlContainerItem1;
        private SuperTabControlPanel stcpGantt;
        private SuperTabControlPanel stcpPartToolings;
        internal SuperTabItem stiGantt;
        internal SuperTabItem stiPartToolings;
        internal SpTreeView tvPartToolingMonitor;
        internal DevComponents.AdvTree.ColumnHeader chPart;
        internal DevComponents.AdvTree.ColumnHeader chWs;
        internal DevComponents.AdvTree.ColumnHeader chQty;
        internal DevComponents.AdvTree.ColumnHeader chTime;
        internal DevComponents.AdvTree.ColumnHeader chActWs;
        internal DevComponents.AdvTree.ColumnHeader chActQty;
        internal DevComponents.AdvTree.ColumnHeader chActTime;
        internal DevComponents.AdvTree.ColumnHeader chActProductionDate;
        internal DevComponents.AdvTree.ColumnHeader chHeatNumber;
        internal DevComponents.AdvTree.ColumnHeader chOperator;
        private DevComponents.AdvTree.Node node1;
        internal ElementStyle elementStyleGroupNode;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        internal ElementStyle elementStyleStd;
        internal ElementStyle elementStyleQty;
        private SuperTabControlPanel stcpStockTracking;
        internal SuperTabItem stiStockTracking;
        internal ProjectStockTrackingControl projectStockTrackingControl1;
        internal ImageList ilNodes;
        internal ProjectWsAnalysisControl projectWsAnalysisControl1;
        private SuperTabControlPanel stcpBilan;
        internal SuperTabItem stiBilan;
        private SuperTabControlPanel stcpAssemblies;
        internal SuperTabItem stiAssemblies;
        internal SP_DataGridView dgvAssemblies;
        internal BilanAnalysisControl bilanAnalysisControl1;
        private Bar barPartToolings;
        internal ButtonItem btnExpand;
        internal ButtonItem btnCollapse;
        internal ButtonItem btnGenerateTracabilityFolder;
        internal SpTabStrip spTabStrip1;
        private SuperTabControlPanel stcpGanttTts;
        internal FormFeebbackProdGantt formFeebbackProdGanttTts;
        internal SuperTabItem stiGanttTts;
        internal TextBoxItem tbPartSearch;
        internal LabelItem lblPartSearch;

        public FormProjectAnalysis()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProjectAnalysis));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            ilNodes = new ImageList(components);
            calendarViewSelector = new CalendarViewSelector();
            pnlMain = new PanelEx();
            pnlFilter = new PanelEx();
            dgvFilter = new SP_DataGridView();
            bsFilter = new BindingSource(components);
            tsFilter = new TabStrip();
            tiFilter = new TabItem(components);
            stcInfos = new SuperTabControl();
            stcpAssemblies = new SuperTabControlPanel();
            dgvAssemblies = new SP_DataGridView();
            bsAssemblies = new BindingSource(components);
            stiAssemblies = new SuperTabItem();
            stcpBilan = new SuperTabControlPanel();
            bilanAnalysisControl1 = new BilanAnalysisControl();
            stiBilan = new SuperTabItem();
            stcpParts = new SuperTabControlPanel();
            dgvParts = new SP_DataGridView();
            bsParts = new BindingSource(components);
            pnlPartFilter = new PanelEx();
            btnClearPartFilter = new ButtonX();
            lblAssembly = new LabelX();
            lblDrawing = new LabelX();
            dbstbAssembly = new DBSearchTextBox();
            dbstbDrawing = new DBSearchTextBox();
            stiParts = new SuperTabItem();
            stcpOperations = new SuperTabControlPanel();
            dgvOperations = new SP_DataGridView();
            bsOperations = new BindingSource(components);
            stiOperations = new SuperTabItem();
            stcpPartToolings = new SuperTabControlPanel();
            tvPartToolingMonitor = new SpTreeView();
            chPart = new DevComponents.AdvTree.ColumnHeader();
            chWs = new DevComponents.AdvTree.ColumnHeader();
            chQty = new DevComponents.AdvTree.ColumnHeader();
            chTime = new DevComponents.AdvTree.ColumnHeader();
            chActWs = new DevComponents.AdvTree.ColumnHeader();
            chActQty = new DevComponents.AdvTree.ColumnHeader();
            chActTime = new DevComponents.AdvTree.ColumnHeader();
            chActProductionDate = new DevComponents.AdvTree.ColumnHeader();
            chHeatNumber = new DevComponents.AdvTree.ColumnHeader();
            chOperator = new DevComponents.AdvTree.ColumnHeader();
            node1 = new DevComponents.AdvTree.Node();
            elementStyleGroupNode = new ElementStyle();
            nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            elementStyleStd = new ElementStyle();
            elementStyleQty = new ElementStyle();
            barPartToolings = new Bar();
            btnExpand = new ButtonItem();
            btnCollapse = new ButtonItem();
            lblPartSearch = new LabelItem();
            tbPartSearch = new TextBoxItem();
            stiPartToolings = new SuperTabItem();
            stcpBars = new SuperTabControlPanel();
            projectBarAnalysisControl1 = new ProjectBarAnalysisControl();
            stiBars = new SuperTabItem();
            stcpStockTracking = new SuperTabControlPanel();
            projectStockTrackingControl1 = new ProjectStockTrackingControl();
            stiStockTracking = new SuperTabItem();
            stcpGantt = new SuperTabControlPanel();
            formFeebbackProdGantt = new FormFeebbackProdGantt();
            stiGantt = new SuperTabItem();
            stcpWs = new SuperTabControlPanel();
            projectWsAnalysisControl1 = new ProjectWsAnalysisControl();
            stiWs = new SuperTabItem();
            stcpGanttTts = new SuperTabControlPanel();
            formFeebbackProdGanttTts = new FormFeebbackProdGantt();
            stiGanttTts = new SuperTabItem();
            superTabControlPanel1 = new SuperTabControlPanel();
            stiBundles = new SuperTabItem();
            spTabStrip1 = new SpTabStrip();
            btnLevelFilter = new ButtonLevel();
            btnLevelInfo = new ButtonLevel();
            bArriere = new ButtonItem();
            bAvant = new ButtonItem();
            ilDock = new ImageList(components);
            btnRefresh = new ButtonItem();
            projectAnalysisFilterSelector = new ProjectAnalysisFilterSelector();
            btnRemainWsLoad = new ButtonItem();
            btnUnsentWsLoad = new ButtonItem();
            projectMgrStateFilterSelector = new ProjectManagerStateFilterSelector();
            controlContainerItem1 = new ControlContainerItem();
            btnGenerateTracabilityFolder = new ButtonItem();
            ((ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)errorProviderForm).BeginInit();
            pnlMain.SuspendLayout();
            pnlFilter.SuspendLayout();
            ((ISupportInitialize)dgvFilter).BeginInit();
            ((ISupportInitialize)bsFilter).BeginInit();
            ((ISupportInitialize)stcInfos).BeginInit();
            stcInfos.SuspendLayout();
            stcpAssemblies.SuspendLayout();
            ((ISupportInitialize)dgvAssemblies).BeginInit();
            ((ISupportInitialize)bsAssemblies).BeginInit();
            stcpBilan.SuspendLayout();
            stcpParts.SuspendLayout();
            ((ISupportInitialize)dgvParts).BeginInit();
            ((ISupportInitialize)bsParts).BeginInit();
            pnlPartFilter.SuspendLayout();
            stcpOperations.SuspendLayout();
            ((ISupportInitialize)dgvOperations).BeginInit();
            ((ISupportInitialize)bsOperations).BeginInit();
            stcpPartToolings.SuspendLayout();
            ((ISupportInitialize)tvPartToolingMonitor).BeginInit();
            ((ISupportInitialize)barPartToolings).BeginInit();
            stcpBars.SuspendLayout();
            stcpStockTracking.SuspendLayout();
            stcpGantt.SuspendLayout();
            stcpWs.SuspendLayout();
            stcpGanttTts.SuspendLayout();
            ((ISupportInitialize)spTabStrip1).BeginInit();
            SuspendLayout();
            //
            // tsButtonBar
            //
            tsButtonBar.Size = new Size(1125, 43);
            //
            // pnlRecherche
            //
            pnlRecherche.Size = new Size(1125, 30);
            pnlRecherche.Style.Alignment = StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(pnlMain);
            pnlPrincipal.Size = new Size(1125, 615);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            //
            // lblCle0
            //
            lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            lblCle0.Text = global::aps.aicm(502256);
            //
            // tsBtnTools
            //
            tsBtnTools.SubItems.AddRange(new BaseItem[] { projectAnalysisFilterSelector, projectMgrStateFilterSelector, btnRemainWsLoad, btnUnsentWsLoad, btnRefresh, calendarViewSelector, btnGenerateTracabilityFolder });
            //
            // lblCle1
            //
            lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            //
            // dock sites
            //
            dockSiteTop.Size = new Size(1125, 0);
            dockSiteBottom.Location = new Point(0, 688);
            dockSiteBottom.Size = new Size(1125, 0);
            dockSiteLeft.Size = new Size(0, 688);
            dockSiteRight.Location = new Point(1125, 0);
            dockSiteRight.Size = new Size(0, 688);
            //
            // barManager
            //
            barManager.Images = ilDock;
            //
            // toolbar dock sites
            //
            toolBarDockSiteLeft.Size = new Size(0, 688);
            toolBarDockSiteRight.Location = new Point(1125, 0);
            toolBarDockSiteRight.Size = new Size(0, 688);
            toolBarDockSiteTop.Size = new Size(1125, 0);
            toolBarDockSiteBottom.Location = new Point(0, 688);
            toolBarDockSiteBottom.Size = new Size(1125, 0);
            //
            // ecCle0
            //
            ecCle0.Champ = global::aps.aicm(545438);
            ecCle0.ChampCle = global::aps.aicm(545061);
            ecCle0.ModeRequete = true;
            ecCle0.Table = global::aps.aicm(545035);
            ecCle0.Titre = global::aps.aicm(502256);
            //
            // ilNodes
            //
            ilNodes.ImageStream = (ImageListStreamer)resources.GetObject(global::aps.aicm(545521));
            ilNodes.TransparentColor = Color.Transparent;
            ilNodes.Images.SetKeyName(0, global::aps.aicm(507360));
            ilNodes.Images.SetKeyName(1, global::aps.aicm(542448));
            ilNodes.Images.SetKeyName(2, global::aps.aicm(542454));
            ilNodes.Images.SetKeyName(3, global::aps.aicm(542463));
            ilNodes.Images.SetKeyName(4, global::aps.aicm(542407));
            ilNodes.Images.SetKeyName(5, global::aps.aicm(542410));
            ilNodes.Images.SetKeyName(6, global::aps.aicm(542416));
            ilNodes.Images.SetKeyName(7, global::aps.aicm(542424));
            //
            // calendarViewSelector
            //
            calendarViewSelector.GlobalItem = false;
            calendarViewSelector.MultiSelection = false;
            calendarViewSelector.Name = global::aps.aicm(541985);
            calendarViewSelector.ReadOnly = false;
            calendarViewSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
            calendarViewSelector.Value = CalendarView.Day;
            //
            // pnlMain
            //
            pnlMain.CanvasColor = SystemColors.Control;
            pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlMain.Controls.Add(pnlFilter);
            pnlMain.Controls.Add(stcInfos);
            pnlMain.Controls.Add(spTabStrip1);
            pnlMain.DisabledBackColor = Color.Empty;
            pnlMain.Location = new Point(143, 4);
            pnlMain.Name = global::aps.aicm(542008);
            pnlMain.Size = new Size(970, 603);
            pnlMain.Style.Alignment = StringAlignment.Center;
            pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlMain.Style.Border = eBorderType.SingleLine;
            pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            pnlMain.TabIndex = 26;
            //
            // pnlFilter
            //
            pnlFilter.CanvasColor = SystemColors.Control;
            pnlFilter.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlFilter.Controls.Add(dgvFilter);
            pnlFilter.Controls.Add(tsFilter);
            pnlFilter.DisabledBackColor = Color.Empty;
            pnlFilter.Dock = DockStyle.Fill;
            pnlFilter.Location = new Point(0, 33);
            pnlFilter.Name = global::aps.aicm(541957);
            pnlFilter.Size = new Size(970, 570);
            pnlFilter.Style.Alignment = StringAlignment.Center;
            pnlFilter.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlFilter.Style.Border = eBorderType.SingleLine;
            pnlFilter.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlFilter.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlFilter.Style.GradientAngle = 90;
            pnlFilter.TabIndex = 1;
            //
            // dgvFilter
            //
            dgvFilter.AllowExpandButtons = false;
            dgvFilter.AllowUserToAddRows = false;
            dgvFilter.AllowUserToChangeEditGrid = true;
            dgvFilter.AllowUserToDeleteRows = false;
            dgvFilter.AllowUserToResizeColumns = true;
            dgvFilter.AllowUserToResizeRows = false;
            dgvFilter.AutoGenerateColumns = false;
            dgvFilter.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvFilter.CanEditGrid = false;
            dgvFilter.CanShowToolBar = true;
            dgvFilter.ColumnHeaderVisible = true;
            dgvFilter.DataMember = "";
            dgvFilter.DataSource = bsFilter;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new Font(global::aps.aicm(505853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgvFilter.DefaultCellStyle = dataGridViewCellStyle1;
            dgvFilter.Dock = DockStyle.Fill;
            dgvFilter.EditGrid = false;
            dgvFilter.EnableButtonNewInBar = true;
            dgvFilter.EnableButtonSupprInBar = true;
            dgvFilter.EnableWaitAnim = false;
            dgvFilter.GridColor = Color.FromArgb(200, 200, 200);
            dgvFilter.Location = new Point(0, 0);
            dgvFilter.Margin = new System.Windows.Forms.Padding(4);
            dgvFilter.MultiSelect = true;
            dgvFilter.Name = global::aps.aicm(507585);
            dgvFilter.RowHeadersVisible = true;
            dgvFilter.SaveConfig = true;
            dgvFilter.ShowColumnContextMenu = true;
            dgvFilter.ShowToolBar = false;
            dgvFilter.Size = new Size(970, 547);
            dgvFilter.SortString = null;
            dgvFilter.StringAlphaNumeric = true;
            dgvFilter.SupportFiltering = false;
            dgvFilter.TabIndex = 0;
            dgvFilter.TradContext = 0;
            dgvFilter.VirtualMode = false;
            //
            // tsFilter
            //
            tsFilter.AutoSelectAttachedControl = true;
            tsFilter.CanReorderTabs = false;
            tsFilter.CloseButtonVisible = true;
            tsFilter.Dock = DockStyle.Bottom;
            tsFilter.ForeColor = Color.Black;
            tsFilter.Location = new Point(0, 547);
            tsFilter.Margin = new System.Windows.Forms.Padding(0);
            tsFilter.Name = global::aps.aicm(507602);
            tsFilter.SelectedTab = tiFilter;
            tsFilter.Size = new Size(970, 23);
            tsFilter.Style = (eTabStripStyle)10;
            tsFilter.TabIndex = 0;
            tsFilter.Tabs.Add(tiFilter);
            //
            // tiFilter
            //
            tiFilter.AttachedControl = dgvFilter;
            tiFilter.Name = global::aps.aicm(507176);
            tiFilter.Text = global::aps.aicm(507195);
            //
            // stcInfos
            //
            stcInfos.AutoCloseTabs = false;
            stcInfos.BackColor = Color.FromArgb(255, 255, 255);
            stcInfos.ControlBox.CloseBox.Name = "";
            stcInfos.ControlBox.MenuBox.Name = "";
            stcInfos.ControlBox.MenuBox.Visible = false;
            stcInfos.ControlBox.Name = "";
            stcInfos.ControlBox.SubItems.AddRange(new BaseItem[] { stcInfos.ControlBox.MenuBox, stcInfos.ControlBox.CloseBox });
            stcInfos.Controls.Add(stcpAssemblies);
            stcInfos.Controls.Add(stcpParts);
            stcInfos.Controls.Add(stcpPartToolings);
            stcInfos.Controls.Add(stcpBars);
            stcInfos.Controls.Add(stcpOperations);
            stcInfos.Controls.Add(stcpBilan);
            stcInfos.Controls.Add(stcpStockTracking);
            stcInfos.Controls.Add(stcpGantt);
            stcInfos.Controls.Add(stcpWs);
            stcInfos.Controls.Add(stcpGanttTts);
            stcInfos.Controls.Add(superTabControlPanel1);
            stcInfos.Dock = DockStyle.Fill;
            stcInfos.FixedTabSize = new Size(130, 0);
            stcInfos.ForeColor = Color.Black;
            stcInfos.Location = new Point(0, 33);
            stcInfos.Name = global::aps.aicm(542889);
            stcInfos.ReorderTabsEnabled = false;
            stcInfos.SelectedTabFont = new Font(global::aps.aicm(505853), 8.25f, FontStyle.Bold);
            stcInfos.SelectedTabIndex = 1;
            stcInfos.Size = new Size(970, 570);
            stcInfos.TabAlignment = eTabStripAlignment.Left;
            stcInfos.TabFont = new Font(global::aps.aicm(505853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            stcInfos.TabIndex = 4;
            stcInfos.Tabs.AddRange(new BaseItem[] { stiBilan, stiBundles, stiBars, stiAssemblies, stiParts, stiPartToolings, stiOperations, stiWs, stiGantt, stiStockTracking, stiGanttTts });
            stcInfos.Text = global::aps.aicm(542918);
            //
            // stcpAssemblies
            //
            stcpAssemblies.Controls.Add(dgvAssemblies);
            stcpAssemblies.Dock = DockStyle.Fill;
            stcpAssemblies.Location = new Point(132, 0);
            stcpAssemblies.Name = global::aps.aicm(542858);
            stcpAssemblies.Size = new Size(838, 570);
            stcpAssemblies.TabIndex = 0;
            stcpAssemblies.TabItem = stiAssemblies;
            //
            // dgvAssemblies
            //
            dgvAssemblies.AllowExpandButtons = false;
            dgvAssemblies.AllowUserToAddRows = false;
            dgvAssemblies.AllowUserToChangeEditGrid = true;
            dgvAssemblies.AllowUserToDeleteRows = true;
            dgvAssemblies.AllowUserToResizeColumns = true;
            dgvAssemblies.AllowUserToResizeRows = false;
            dgvAssemblies.AutoGenerateColumns = false;
            dgvAssemblies.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvAssemblies.CanEditGrid = false;
            dgvAssemblies.CanShowToolBar = true;
            dgvAssemblies.ColumnHeaderVisible = true;
            dgvAssemblies.DataMember = "";
            dgvAssemblies.DataSource = bsAssemblies;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new Font(global::aps.aicm(505853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvAssemblies.DefaultCellStyle = dataGridViewCellStyle2;
            dgvAssemblies.Dock = DockStyle.Fill;
            dgvAssemblies.EditGrid = false;
            dgvAssemblies.EnableButtonNewInBar = true;
            dgvAssemblies.EnableButtonSupprInBar = true;
            dgvAssemblies.EnableWaitAnim = false;
            dgvAssemblies.GridColor = Color.FromArgb(200, 200, 200);
            dgvAssemblies.Location = new Point(0, 0);
            dgvAssemblies.Margin = new System.Windows.Forms.Padding(4);
            dgvAssemblies.MultiSelect = true;
            dgvAssemblies.Name = global::aps.aicm(507651);
            dgvAssemblies.RowHeadersVisible = true;
            dgvAssemblies.SaveConfig = true;
            dgvAssemblies.ShowColumnContextMenu = true;
            dgvAssemblies.ShowToolBar = false;
            dgvAssemblies.Size = new Size(838, 570);
            dgvAssemblies.SortString = null;
            dgvAssemblies.StringAlphaNumeric = true;
            dgvAssemblies.SupportFiltering = true;
            dgvAssemblies.TabIndex = 0;
            dgvAssemblies.TradContext = 0;
            dgvAssemblies.VirtualMode = false;
            //
            // bsAssemblies
            //
            bsAssemblies.DataSource = typeof(NormeLin.Plm.Analysis.AssemblyAnalysis.AssemblyAnalysis_Table);
            //
            // stiAssemblies
            //
            stiAssemblies.AttachedControl = stcpAssemblies;
            stiAssemblies.GlobalItem = false;
            stiAssemblies.Icon = (Icon)resources.GetObject(global::aps.aicm(507756));
            stiAssemblies.Name = global::aps.aicm(507725);
            stiAssemblies.Text = global::aps.aicm(507824);
            //
            // stcpBilan
            //
            stcpBilan.Controls.Add(bilanAnalysisControl1);
            stcpBilan.Dock = DockStyle.Fill;
            stcpBilan.Location = new Point(132, 0);
            stcpBilan.Name = global::aps.aicm(507836);
            stcpBilan.Size = new Size(838, 570);
            stcpBilan.TabIndex = 0;
            stcpBilan.TabItem = stiBilan;
            //
            // bilanAnalysisControl1
            //
            bilanAnalysisControl1.Dock = DockStyle.Fill;
            bilanAnalysisControl1.Location = new Point(0, 0);
            bilanAnalysisControl1.Name = global::aps.aicm(545304);
            bilanAnalysisControl1.Size = new Size(838, 570);
            bilanAnalysisControl1.TabIndex = 0;
            //
            // stiBilan
            //
            stiBilan.AttachedControl = stcpBilan;
            stiBilan.GlobalItem = false;
            stiBilan.Icon = (Icon)resources.GetObject(global::aps.aicm(545390));
            stiBilan.Name = global::aps.aicm(545368);
            stiBilan.Text = global::aps.aicm(545441);
            //
            // stcpParts
            //
            stcpParts.Controls.Add(dgvParts);
            stcpParts.Controls.Add(pnlPartFilter);
            stcpParts.Dock = DockStyle.Fill;
            stcpParts.Location = new Point(132, 0);
            stcpParts.Name = global::aps.aicm(545447);
            stcpParts.Size = new Size(838, 570);
            stcpParts.TabIndex = 0;
            stcpParts.TabItem = stiParts;
            //
            // dgvParts
            //
            dgvParts.AllowExpandButtons = false;
            dgvParts.AllowUserToAddRows = false;
            dgvParts.AllowUserToChangeEditGrid = true;
            dgvParts.AllowUserToDeleteRows = true;
            dgvParts.AllowUserToResizeColumns = true;
            dgvParts.AllowUserToResizeRows = false;
            dgvParts.AutoGenerateColumns = false;
            dgvParts.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvParts.CanEditGrid = false;
            dgvParts.CanShowToolBar = true;
            dgvParts.ColumnHeaderVisible = true;
            dgvParts.DataMember = "";
            dgvParts.DataSource = bsParts;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.Font = new Font(global::aps.aicm(505853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvParts.DefaultCellStyle = dataGridViewCellStyle3;
            dgvParts.Dock = DockStyle.Fill;
            dgvParts.EditGrid = false;
            dgvParts.EnableButtonNewInBar = true;
            dgvParts.EnableButtonSupprInBar = true;
            dgvParts.EnableWaitAnim = false;
            dgvParts.GridColor = Color.FromArgb(200, 200, 200);
            dgvParts.Location = new Point(0, 33);
            dgvParts.Margin = new System.Windows.Forms.Padding(4);
            dgvParts.MultiSelect = true;
            dgvParts.Name = global::aps.aicm(544770);
            dgvParts.RowHeadersVisible = true;
            dgvParts.SaveConfig = true;
            dgvParts.ShowColumnContextMenu = true;
            dgvParts.ShowToolBar = false;
            dgvParts.Size = new Size(838, 537);
            dgvParts.SortString = null;
            dgvParts.StringAlphaNumeric = true;
            dgvParts.SupportFiltering = false;
            dgvParts.TabIndex = 4;
            dgvParts.TradContext = 0;
            dgvParts.VirtualMode = false;
            //
            // bsParts
            //
            bsParts.DataSource = typeof(NormeLin.Plm.Analysis.ProjectPartAnalysis.ProjectPartAnalysis_Table);
            //
            // pnlPartFilter
            //
            pnlPartFilter.CanvasColor = SystemColors.Control;
            pnlPartFilter.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlPartFilter.Controls.Add(btnClearPartFilter);
            pnlPartFilter.Controls.Add(lblAssembly);
            pnlPartFilter.Controls.Add(lblDrawing);
            pnlPartFilter.Controls.Add(dbstbAssembly);
            pnlPartFilter.Controls.Add(dbstbDrawing);
            pnlPartFilter.DisabledBackColor = Color.Empty;
            pnlPartFilter.Dock = DockStyle.Top;
            pnlPartFilter.Location = new Point(0, 0);
            pnlPartFilter.Name = global::aps.aicm(544798);
            pnlPartFilter.Size = new Size(838, 33);
            pnlPartFilter.Style.Alignment = StringAlignment.Center;
            pnlPartFilter.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlPartFilter.Style.Border = eBorderType.SingleLine;
            pnlPartFilter.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPartFilter.Style.BorderSide = eBorderSide.Left | eBorderSide.Right;
            pnlPartFilter.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlPartFilter.Style.GradientAngle = 90;
            pnlPartFilter.TabIndex = 8;
            //
            // btnClearPartFilter
            //
            btnClearPartFilter.AccessibleRole = AccessibleRole.PushButton;
            btnClearPartFilter.ColorTable = (eButtonColor)3;
            btnClearPartFilter.Image = (Image)resources.GetObject(global::aps.aicm(541969));
            btnClearPartFilter.Location = new Point(617, 2);
            btnClearPartFilter.Margin = new System.Windows.Forms.Padding(2);
            btnClearPartFilter.Name = global::aps.aicm(542060);
            btnClearPartFilter.Size = new Size(28, 28);
            btnClearPartFilter.Style = eDotNetBarStyle.StyleManagerControlled;
            btnClearPartFilter.TabIndex = 2;
            btnClearPartFilter.Tooltip = global::aps.aicm(542079);
            //
            // lblAssembly
            //
            lblAssembly.BackgroundStyle.CornerType = eCornerType.Square;
            lblAssembly.Location = new Point(302, 8);
            lblAssembly.Name = global::aps.aicm(542032);
            lblAssembly.Size = new Size(80, 16);
            lblAssembly.TabIndex = 1;
            lblAssembly.Text = global::aps.aicm(542115);
            //
            // lblDrawing
            //
            lblDrawing.BackgroundStyle.CornerType = eCornerType.Square;
            lblDrawing.Location = new Point(8, 8);
            lblDrawing.Name = global::aps.aicm(541900);
            lblDrawing.Size = new Size(66, 16);
            lblDrawing.TabIndex = 0;
            lblDrawing.Text = global::aps.aicm(541482);
            //
            // dbstbAssembly
            //
            dbstbAssembly.AffichageIcone = true;
            dbstbAssembly.AllowDBNull = true;
            dbstbAssembly.AllowManualBackColor = false;
            dbstbAssembly.AutoCreation = false;
            dbstbAssembly.bConfirmeCreation = true;
            dbstbAssembly.Champ = global::aps.aicm(541487);
            dbstbAssembly.ChampCle = global::aps.aicm(541495);
            dbstbAssembly.ChampDefaultSort = null;
            dbstbAssembly.ForbiddenChar = null;
            dbstbAssembly.GetValRequete = false;
            dbstbAssembly.HasEmptyRow = true;
            dbstbAssembly.Location = new Point(397, 6);
            dbstbAssembly.MandatoryField = false;
            dbstbAssembly.Margin = new System.Windows.Forms.Padding(0);
            dbstbAssembly.MaxLength = 32767;
            dbstbAssembly.ModeRequete = true;
            dbstbAssembly.Name = global::aps.aicm(541450);
            dbstbAssembly.ReadOnly = false;
            dbstbAssembly.Requete = null;
            dbstbAssembly.SelectionLength = 0;
            dbstbAssembly.SelectionStart = 0;
            dbstbAssembly.SelectProfileAuto = false;
            dbstbAssembly.Size = new Size(206, 20);
            dbstbAssembly.TabIndex = 1;
            dbstbAssembly.Table = global::aps.aicm(546078);
            dbstbAssembly.Titre = global::aps.aicm(542115);
            //
            // dbstbDrawing
            //
            dbstbDrawing.AffichageIcone = true;
            dbstbDrawing.AllowDBNull = true;
            dbstbDrawing.AllowManualBackColor = false;
            dbstbDrawing.AutoCreation = false;
            dbstbDrawing.bConfirmeCreation = true;
            dbstbDrawing.Champ = global::aps.aicm(546159);
            dbstbDrawing.ChampCle = global::aps.aicm(546175);
            dbstbDrawing.ChampDefaultSort = null;
            dbstbDrawing.ForbiddenChar = null;
            dbstbDrawing.GetValRequete = false;
            dbstbDrawing.HasEmptyRow = true;
            dbstbDrawing.Location = new Point(79, 6);
            dbstbDrawing.MandatoryField = false;
            dbstbDrawing.Margin = new System.Windows.Forms.Padding(0);
            dbstbDrawing.MaxLength = 32767;
            dbstbDrawing.ModeRequete = true;
            dbstbDrawing.Name = global::aps.aicm(546118);
            dbstbDrawing.ReadOnly = false;
            dbstbDrawing.Requete = null;
            dbstbDrawing.SelectionLength = 0;
            dbstbDrawing.SelectionStart = 0;
            dbstbDrawing.SelectProfileAuto = false;
            dbstbDrawing.Size = new Size(206, 20);
            dbstbDrawing.TabIndex = 0;
            dbstbDrawing.Table = global::aps.aicm(546131);
            dbstbDrawing.Titre = global::aps.aicm(541482);
            //
            // stiParts
            //
            stiParts.AttachedControl = stcpParts;
            stiParts.GlobalItem = false;
            stiParts.Icon = (Icon)resources.GetObject(global::aps.aicm(546139));
            stiParts.Name = global::aps.aicm(546217);
            stiParts.Text = global::aps.aicm(546226);
            stiParts.Visible = false;
            //
            // stcpOperations
            //
            stcpOperations.Controls.Add(dgvOperations);
            stcpOperations.Dock = DockStyle.Fill;
            stcpOperations.Location = new Point(132, 0);
            stcpOperations.Name = global::aps.aicm(505756);
            stcpOperations.Size = new Size(838, 570);
            stcpOperations.TabIndex = 0;
            stcpOperations.TabItem = stiOperations;
            //
            // dgvOperations
            //
            dgvOperations.AllowExpandButtons = false;
            dgvOperations.AllowUserToAddRows = false;
            dgvOperations.AllowUserToChangeEditGrid = true;
            dgvOperations.AllowUserToDeleteRows = true;
            dgvOperations.AllowUserToResizeColumns = true;
            dgvOperations.AllowUserToResizeRows = false;
            dgvOperations.AutoGenerateColumns = false;
            dgvOperations.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvOperations.CanEditGrid = false;
            dgvOperations.CanShowToolBar = true;
            dgvOperations.ColumnHeaderVisible = true;
            dgvOperations.DataMember = "";
            dgvOperations.DataSource = bsOperations;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle4.Font = new Font(global::aps.aicm(505853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            dgvOperations.DefaultCellStyle = dataGridViewCellStyle4;
            dgvOperations.Dock = DockStyle.Fill;
            dgvOperations.EditGrid = false;
            dgvOperations.EnableButtonNewInBar = true;
            dgvOperations.EnableButtonSupprInBar = true;
            dgvOperations.EnableWaitAnim = false;
            dgvOperations.GridColor = Color.FromArgb(200, 200, 200);
            dgvOperations.Location = new Point(0, 0);
            dgvOperations.Margin = new System.Windows.Forms.Padding(4);
            dgvOperations.MultiSelect = true;
            dgvOperations.Name = global::aps.aicm(505815);
            dgvOperations.RowHeadersVisible = true;
            dgvOperations.SaveConfig = true;
            dgvOperations.ShowColumnContextMenu = true;
            dgvOperations.ShowToolBar = false;
            dgvOperations.Size = new Size(838, 570);
            dgvOperations.SortString = null;
            dgvOperations.StringAlphaNumeric = true;
            dgvOperations.SupportFiltering = false;
            dgvOperations.TabIndex = 4;
            dgvOperations.TradContext = 0;
            dgvOperations.VirtualMode = false;
            //
            // bsOperations
            //
            bsOperations.DataSource = typeof(NormeLin.Base.Operation.Operation_Table);
            //
            // stiOperations
            //
            stiOperations.AttachedControl = stcpOperations;
            stiOperations.GlobalItem = false;
            stiOperations.Icon = (Icon)resources.GetObject(global::aps.aicm(542935));
            stiOperations.Name = global::aps.aicm(546615);
            stiOperations.Text = global::aps.aicm(546589);
            //
            // stcpPartToolings
            //
            stcpPartToolings.Controls.Add(tvPartToolingMonitor);
            stcpPartToolings.Controls.Add(barPartToolings);
            stcpPartToolings.Dock = DockStyle.Fill;
            stcpPartToolings.Location = new Point(132, 0);
            stcpPartToolings.Name = global::aps.aicm(546664);
            stcpPartToolings.Size = new Size(838, 570);
            stcpPartToolings.TabIndex = 2;
            stcpPartToolings.TabItem = stiPartToolings;
            //
            // tvPartToolingMonitor
            //
            tvPartToolingMonitor.AccessibleRole = AccessibleRole.Outline;
            tvPartToolingMonitor.BackgroundStyle.BackColor = SystemColors.Window;
            tvPartToolingMonitor.BackgroundStyle.BackColor2 = SystemColors.Window;
            tvPartToolingMonitor.BackgroundStyle.Class = global::aps.aicm(546637);
            tvPartToolingMonitor.BackgroundStyle.CornerType = eCornerType.Square;
            tvPartToolingMonitor.Columns.Add(chPart);
            tvPartToolingMonitor.Columns.Add(chWs);
            tvPartToolingMonitor.Columns.Add(chQty);
            tvPartToolingMonitor.Columns.Add(chTime);
            tvPartToolingMonitor.Columns.Add(chActWs);
            tvPartToolingMonitor.Columns.Add(chActQty);
            tvPartToolingMonitor.Columns.Add(chActTime);
            tvPartToolingMonitor.Columns.Add(chActProductionDate);
            tvPartToolingMonitor.Columns.Add(chHeatNumber);
            tvPartToolingMonitor.Columns.Add(chOperator);
            tvPartToolingMonitor.Dock = DockStyle.Fill;
            tvPartToolingMonitor.DragDropEnabled = false;
            tvPartToolingMonitor.DragDropNodeCopyEnabled = false;
            tvPartToolingMonitor.EnableMassageOverlay = false;
            tvPartToolingMonitor.EnableWaitAnim = false;
            tvPartToolingMonitor.ExpandLineColor = Color.Black;
            tvPartToolingMonitor.ExpandNodeOnDoubleClick = true;
            tvPartToolingMonitor.ExpandWidth = 15;
            tvPartToolingMonitor.ImageList = ilNodes;
            tvPartToolingMonitor.LicenseKey = global::aps.aicm(546731);
            tvPartToolingMonitor.Location = new Point(0, 27);
            tvPartToolingMonitor.Menu = null;
            tvPartToolingMonitor.MessageOverlay = "";
            tvPartToolingMonitor.Name = global::aps.aicm(546810);
            tvPartToolingMonitor.Nodes.AddRange(new DevComponents.AdvTree.Node[] { node1 });
            tvPartToolingMonitor.NodesConnector = nodeConnector1;
            tvPartToolingMonitor.NodeStyle = elementStyleStd;
            tvPartToolingMonitor.PathSeparator = global::aps.aicm(546767);
            tvPartToolingMonitor.Size = new Size(838, 543);
            tvPartToolingMonitor.Styles.Add(elementStyleStd);
            tvPartToolingMonitor.Styles.Add(elementStyleQty);
            tvPartToolingMonitor.Styles.Add(elementStyleGroupNode);
            tvPartToolingMonitor.SuspendExpandChanging = false;
            tvPartToolingMonitor.TabIndex = 1;
            tvPartToolingMonitor.UnfocusedSelectedNodeTextcolor = null;
            //
            // chPart
            //
            chPart.Name = global::aps.aicm(546342);
            chPart.Text = global::aps.aicm(546349);
            chPart.Width.Absolute = 200;
            //
            // chWs
            //
            chWs.Name = global::aps.aicm(546305);
            chWs.Text = global::aps.aicm(546411);
            chWs.Width.Absolute = 100;
            //
            // chQty
            //
            chQty.Name = global::aps.aicm(546381);
            chQty.Text = global::aps.aicm(546469);
            chQty.Width.Absolute = 60;
            //
            // chTime
            //
            chTime.Name = global::aps.aicm(546434);
            chTime.Text = global::aps.aicm(546528);
            chTime.Width.Absolute = 100;
            //
            // chActWs
            //
            chActWs.Name = global::aps.aicm(546541);
            chActWs.Text = global::aps.aicm(546499);
            chActWs.Width.Absolute = 150;
            //
            // chActQty
            //
            chActQty.Name = global::aps.aicm(546094);
            chActQty.Text = global::aps.aicm(546060);
            chActQty.Width.Absolute = 100;
            //
            // chActTime
            //
            chActTime.Name = global::aps.aicm(541464);
            chActTime.Text = global::aps.aicm(541538);
            chActTime.Width.Absolute = 150;
            //
            // chActProductionDate
            //
            chActProductionDate.Name = global::aps.aicm(541551);
            chActProductionDate.Text = global::aps.aicm(541507);
            chActProductionDate.Width.Absolute = 120;
            //
            // chHeatNumber
            //
            chHeatNumber.Name = global::aps.aicm(541534);
            chHeatNumber.Text = global::aps.aicm(541139);
            chHeatNumber.Width.Absolute = 100;
            //
            // chOperator
            //
            chOperator.Name = global::aps.aicm(544422);
            chOperator.Text = global::aps.aicm(544433);
            chOperator.Width.Absolute = 100;
            //
            // node1
            //
            node1.Expanded = true;
            node1.Name = global::aps.aicm(544411);
            node1.Style = elementStyleGroupNode;
            node1.Text = global::aps.aicm(544411);
            //
            // elementStyleGroupNode
            //
            elementStyleGroupNode.BackColor = Color.FromArgb(34, 177, 76);
            elementStyleGroupNode.CornerType = eCornerType.Square;
            elementStyleGroupNode.Name = global::aps.aicm(543518);
            //
            // nodeConnector1
            //
            nodeConnector1.LineColor = SystemColors.ControlText;
            //
            // elementStyleStd
            //
            elementStyleStd.CornerType = eCornerType.Square;
            elementStyleStd.Name = global::aps.aicm(543554);
            elementStyleStd.TextColor = SystemColors.ControlText;
            //
            // elementStyleQty
            //
            elementStyleQty.CornerType = eCornerType.Square;
            elementStyleQty.Name = global::aps.aicm(543657);
            elementStyleQty.TextAlignment = eStyleTextAlignment.Center;
            elementStyleQty.TextColor = SystemColors.ControlText;
            //
            // barPartToolings
            //
            barPartToolings.AntiAlias = true;
            barPartToolings.Dock = DockStyle.Top;
            barPartToolings.DockSide = eDockSide.Document;
            barPartToolings.Font = new Font(global::aps.aicm(501956), 9f);
            barPartToolings.IsMaximized = false;
            barPartToolings.Items.AddRange(new BaseItem[] { btnExpand, btnCollapse, lblPartSearch, tbPartSearch });
            barPartToolings.Location = new Point(0, 0);
            barPartToolings.Name = global::aps.aicm(543626);
            barPartToolings.RoundCorners = false;
            barPartToolings.Size = new Size(838, 27);
            barPartToolings.Stretch = true;
            barPartToolings.Style = eDotNetBarStyle.StyleManagerControlled;
            barPartToolings.TabIndex = 8;
            barPartToolings.TabStop = false;
            barPartToolings.Text = global::aps.aicm(546233);
            //
            // btnExpand
            //
            btnExpand.ButtonStyle = eButtonStyle.ImageAndText;
            btnExpand.Icon = (Icon)resources.GetObject(global::aps.aicm(546238));
            btnExpand.Name = global::aps.aicm(546189);
            btnExpand.Text = global::aps.aicm(546207);
            btnExpand.Tooltip = global::aps.aicm(546207);
            //
            // btnCollapse
            //
            btnCollapse.ButtonStyle = eButtonStyle.ImageAndText;
            btnCollapse.Icon = (Icon)resources.GetObject(global::aps.aicm(546298));
            btnCollapse.Name = global::aps.aicm(546264);
            btnCollapse.Text = global::aps.aicm(546019);
            btnCollapse.Tooltip = global::aps.aicm(546019);
            //
            // lblPartSearch
            //
            lblPartSearch.Name = global::aps.aicm(545579);
            lblPartSearch.PaddingLeft = 20;
            lblPartSearch.Text = global::aps.aicm(545593);
            //
            // tbPartSearch
            //
            tbPartSearch.MaxLength = 30;
            tbPartSearch.Name = global::aps.aicm(545553);
            tbPartSearch.TextBoxWidth = 128;
            tbPartSearch.WatermarkColor = SystemColors.GrayText;
            //
            // stiPartToolings
            //
            stiPartToolings.AttachedControl = stcpPartToolings;
            stiPartToolings.GlobalItem = false;
            stiPartToolings.Icon = (Icon)resources.GetObject(global::aps.aicm(545566));
            stiPartToolings.Name = global::aps.aicm(545605);
            stiPartToolings.Text = global::aps.aicm(545703);
            //
            // stcpBars
            //
            stcpBars.Controls.Add(projectBarAnalysisControl1);
            stcpBars.Dock = DockStyle.Fill;
            stcpBars.Location = new Point(132, 0);
            stcpBars.Name = global::aps.aicm(545777);
            stcpBars.Size = new Size(838, 570);
            stcpBars.TabIndex = 0;
            stcpBars.TabItem = stiBars;
            //
            // projectBarAnalysisControl1
            //
            projectBarAnalysisControl1.Dock = DockStyle.Fill;
            projectBarAnalysisControl1.Location = new Point(0, 0);
            projectBarAnalysisControl1.Name = global::aps.aicm(545320);
            projectBarAnalysisControl1.Size = new Size(838, 570);
            projectBarAnalysisControl1.TabIndex = 0;
            //
            // stiBars
            //
            stiBars.AttachedControl = stcpBars;
            stiBars.GlobalItem = false;
            stiBars.Icon = (Icon)resources.GetObject(global::aps.aicm(545291));
            stiBars.Name = global::aps.aicm(507794);
            stiBars.Text = global::aps.aicm(507802);
            //
            // stcpStockTracking
            //
            stcpStockTracking.Controls.Add(projectStockTrackingControl1);
            stcpStockTracking.Dock = DockStyle.Fill;
            stcpStockTracking.Location = new Point(132, 0);
            stcpStockTracking.Name = global::aps.aicm(507879);
            stcpStockTracking.Size = new Size(838, 570);
            stcpStockTracking.TabIndex = 0;
            stcpStockTracking.TabItem = stiStockTracking;
            //
            // projectStockTrackingControl1
            //
            projectStockTrackingControl1.Dock = DockStyle.Fill;
            projectStockTrackingControl1.Location = new Point(0, 0);
            projectStockTrackingControl1.Name = global::aps.aicm(507901);
            projectStockTrackingControl1.Size = new Size(838, 570);
            projectStockTrackingControl1.TabIndex = 0;
            //
            // stiStockTracking
            //
            stiStockTracking.AttachedControl = stcpStockTracking;
            stiStockTracking.GlobalItem = false;
            stiStockTracking.Icon = (Icon)resources.GetObject(global::aps.aicm(507433));
            stiStockTracking.Name = global::aps.aicm(507419);
            stiStockTracking.Text = global::aps.aicm(507569);
            //
            // stcpGantt
            //
            stcpGantt.Controls.Add(formFeebbackProdGantt);
            stcpGantt.Dock = DockStyle.Fill;
            stcpGantt.Location = new Point(132, 0);
            stcpGantt.Name = global::aps.aicm(507526);
            stcpGantt.Size = new Size(838, 570);
            stcpGantt.TabIndex = 0;
            stcpGantt.TabItem = stiGantt;
            //
            // formFeebbackProdGantt
            //
            formFeebbackProdGantt.AllDayPanelContextMenu = null;
            formFeebbackProdGantt.AppointmentContextMenu = null;
            formFeebbackProdGantt.CalendarViewSelector = calendarViewSelector;
            formFeebbackProdGantt.CondensedViewContextMenu = null;
            formFeebbackProdGantt.Dock = DockStyle.Fill;
            formFeebbackProdGantt.InContentContextMenu = null;
            formFeebbackProdGantt.InHeaderContextMenu = null;
            formFeebbackProdGantt.InMonthHeaderContextMenu = null;
            formFeebbackProdGantt.InSideBarContextMenu = null;
            formFeebbackProdGantt.IntervalHeaderContextMenu = null;
            formFeebbackProdGantt.Location = new Point(0, 0);
            formFeebbackProdGantt.MinimumSize = new Size(730, 200);
            formFeebbackProdGantt.Name = global::aps.aicm(507621);
            formFeebbackProdGantt.PeriodHeaderContextMenu = null;
            formFeebbackProdGantt.ResourcesData = null;
            formFeebbackProdGantt.ShowAttendance = false;
            formFeebbackProdGantt.ShowOperations = false;
            formFeebbackProdGantt.Size = new Size(838, 570);
            formFeebbackProdGantt.SuspendLoading = false;
            formFeebbackProdGantt.TabIndex = 5;
            formFeebbackProdGantt.TimeLineHeaderPanelContextMenu = null;
            formFeebbackProdGantt.TimeRulerPanelContextMenu = null;
            //
            // stiGantt
            //
            stiGantt.AttachedControl = stcpGantt;
            stiGantt.GlobalItem = false;
            stiGantt.Icon = (Icon)resources.GetObject(global::aps.aicm(505087));
            stiGantt.Name = global::aps.aicm(504601);
            stiGantt.Text = global::aps.aicm(504642);
            //
            // stcpWs
            //
            stcpWs.Controls.Add(projectWsAnalysisControl1);
            stcpWs.Dock = DockStyle.Fill;
            stcpWs.Location = new Point(132, 0);
            stcpWs.Name = global::aps.aicm(504748);
            stcpWs.Size = new Size(838, 570);
            stcpWs.TabIndex = 0;
            stcpWs.TabItem = stiWs;
            //
            // projectWsAnalysisControl1
            //
            projectWsAnalysisControl1.Dock = DockStyle.Fill;
            projectWsAnalysisControl1.Location = new Point(0, 0);
            projectWsAnalysisControl1.Name = global::aps.aicm(504379);
            projectWsAnalysisControl1.Size = new Size(838, 570);
            projectWsAnalysisControl1.TabIndex = 0;
            //
            // stiWs
            //
            stiWs.AttachedControl = stcpWs;
            stiWs.GlobalItem = false;
            stiWs.Icon = (Icon)resources.GetObject(global::aps.aicm(504341));
            stiWs.Name = global::aps.aicm(504388);
            stiWs.Text = global::aps.aicm(504163);
            //
            // stcpGanttTts
            //
            stcpGanttTts.Controls.Add(formFeebbackProdGanttTts);
            stcpGanttTts.Dock = DockStyle.Fill;
            stcpGanttTts.Location = new Point(132, 0);
            stcpGanttTts.Name = global::aps.aicm(504148);
            stcpGanttTts.Size = new Size(838, 570);
            stcpGanttTts.TabIndex = 0;
            stcpGanttTts.TabItem = stiGanttTts;
            //
            // formFeebbackProdGanttTts
            //
            formFeebbackProdGanttTts.AllDayPanelContextMenu = null;
            formFeebbackProdGanttTts.AppointmentContextMenu = null;
            formFeebbackProdGanttTts.CalendarViewSelector = calendarViewSelector;
            formFeebbackProdGanttTts.CondensedViewContextMenu = null;
            formFeebbackProdGanttTts.Dock = DockStyle.Fill;
            formFeebbackProdGanttTts.InContentContextMenu = null;
            formFeebbackProdGanttTts.InHeaderContextMenu = null;
            formFeebbackProdGanttTts.InMonthHeaderContextMenu = null;
            formFeebbackProdGanttTts.InSideBarContextMenu = null;
            formFeebbackProdGanttTts.IntervalHeaderContextMenu = null;
            formFeebbackProdGanttTts.Location = new Point(0, 0);
            formFeebbackProdGanttTts.MinimumSize = new Size(730, 200);
            formFeebbackProdGanttTts.Name = global::aps.aicm(501766);
            formFeebbackProdGanttTts.PeriodHeaderContextMenu = null;
            formFeebbackProdGanttTts.ResourcesData = null;
            formFeebbackProdGanttTts.ShowAttendance = false;
            formFeebbackProdGanttTts.ShowOperations = false;
            formFeebbackProdGanttTts.Size = new Size(838, 570);
            formFeebbackProdGanttTts.SuspendLoading = false;
            formFeebbackProdGanttTts.TabIndex = 6;
            formFeebbackProdGanttTts.TimeLineHeaderPanelContextMenu = null;
            formFeebbackProdGanttTts.TimeRulerPanelContextMenu = null;
            //
            // stiGanttTts
            //
            stiGanttTts.AttachedControl = stcpGanttTts;
            stiGanttTts.GlobalItem = false;
            stiGanttTts.Icon = (Icon)resources.GetObject(global::aps.aicm(501791));
            stiGanttTts.Name = global::aps.aicm(501872);
            stiGanttTts.Text = global::aps.aicm(501884);
            //
            // superTabControlPanel1
            //
            superTabControlPanel1.Dock = DockStyle.Fill;
            superTabControlPanel1.Location = new Point(132, 0);
            superTabControlPanel1.Name = global::aps.aicm(501824);
            superTabControlPanel1.Size = new Size(838, 570);
            superTabControlPanel1.TabIndex = 1;
            superTabControlPanel1.TabItem = stiBundles;
            //
            // stiBundles
            //
            stiBundles.AttachedControl = superTabControlPanel1;
            stiBundles.GlobalItem = false;
            stiBundles.Icon = (Icon)resources.GetObject(global::aps.aicm(501947));
            stiBundles.Name = global::aps.aicm(501909);
            stiBundles.Text = global::aps.aicm(502004);
            stiBundles.Visible = false;
            //
            // spTabStrip1
            //
            spTabStrip1.AccessibleRole = AccessibleRole.ToolBar;
            spTabStrip1.AutoHideAnimationTime = 800;
            spTabStrip1.BarType = eBarType.StatusBar;
            spTabStrip1.Dock = DockStyle.Top;
            spTabStrip1.Font = new Font(global::aps.aicm(501956), 9f);
            spTabStrip1.IsMaximized = false;
            spTabStrip1.Items.AddRange(new BaseItem[] { btnLevelFilter, btnLevelInfo, bArriere, bAvant });
            spTabStrip1.Location = new Point(0, 0);
            spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            spTabStrip1.Name = global::aps.aicm(501979);
            spTabStrip1.RoundCorners = false;
            spTabStrip1.SelectedTab = btnLevelInfo;
            spTabStrip1.Size = new Size(970, 33);
            spTabStrip1.Stretch = true;
            spTabStrip1.Style = eDotNetBarStyle.StyleManagerControlled;
            spTabStrip1.TabIndex = 0;
            spTabStrip1.TabStop = false;
            spTabStrip1.Text = global::aps.aicm(501979);
            //
            // btnLevelFilter
            //
            btnLevelFilter.AttachedControl = pnlFilter;
            btnLevelFilter.BeginGroup = true;
            btnLevelFilter.ButtonStyle = eButtonStyle.ImageAndText;
            btnLevelFilter.LevelText = global::aps.aicm(505649);
            btnLevelFilter.Name = global::aps.aicm(505610);
            btnLevelFilter.SelectedElement = "";
            btnLevelFilter.SelectedElementColor = Color.FromArgb(0, 76, 151);
            btnLevelFilter.SelectedGUID = "";
            btnLevelFilter.Shortcuts.Add(eShortcut.CtrlF1);
            btnLevelFilter.Stretch = true;
            //
            // btnLevelInfo
            //
            btnLevelInfo.AttachedControl = null;
            btnLevelInfo.BeginGroup = true;
            btnLevelInfo.ButtonStyle = eButtonStyle.ImageAndText;
            btnLevelInfo.Checked = true;
            btnLevelInfo.Icon = (Icon)resources.GetObject(global::aps.aicm(505701));
            btnLevelInfo.LevelText = global::aps.aicm(505664);
            btnLevelInfo.Name = global::aps.aicm(505764);
            btnLevelInfo.SelectedElement = "";
            btnLevelInfo.SelectedElementColor = Color.FromArgb(0, 76, 151);
            btnLevelInfo.SelectedGUID = "";
            btnLevelInfo.Shortcuts.Add(eShortcut.CtrlF2);
            btnLevelInfo.Stretch = true;
            //
            // bArriere
            //
            bArriere.BeginGroup = true;
            bArriere.Image = (Image)resources.GetObject(global::aps.aicm(505777));
            bArriere.Name = global::aps.aicm(505732);
            bArriere.Shortcuts.Add((eShortcut)(Keys.Control | Keys.Left));
            bArriere.Tag = global::aps.aicm(507149);
            bArriere.Text = global::aps.aicm(507160);
            bArriere.Tooltip = global::aps.aicm(507160);
            //
            // bAvant
            //
            bAvant.Image = (Image)resources.GetObject(global::aps.aicm(507255));
            bAvant.Name = global::aps.aicm(507217);
            bAvant.Shortcuts.Add((eShortcut)(Keys.Control | Keys.Right));
            bAvant.Tag = global::aps.aicm(507305);
            bAvant.Text = global::aps.aicm(507307);
            bAvant.Tooltip = global::aps.aicm(507307);
            //
            // ilDock
            //
            ilDock.ImageStream = (ImageListStreamer)resources.GetObject(global::aps.aicm(507277));
            ilDock.TransparentColor = Color.Transparent;
            ilDock.Images.SetKeyName(0, global::aps.aicm(507360));
            ilDock.Images.SetKeyName(1, global::aps.aicm(507384));
            ilDock.Images.SetKeyName(2, global::aps.aicm(507328));
            ilDock.Images.SetKeyName(3, global::aps.aicm(506311));
            ilDock.Images.SetKeyName(4, global::aps.aicm(506316));
            ilDock.Images.SetKeyName(5, global::aps.aicm(506325));
            //
            // btnRefresh
            //
            btnRefresh.BeginGroup = true;
            btnRefresh.Category = global::aps.aicm(505901);
            btnRefresh.GlobalItem = false;
            btnRefresh.Icon = (Icon)resources.GetObject(global::aps.aicm(505874));
            btnRefresh.Name = global::aps.aicm(505954);
            btnRefresh.Shortcuts.Add(eShortcut.F5);
            btnRefresh.Text = global::aps.aicm(505921);
            btnRefresh.Tooltip = global::aps.aicm(505921);
            //
            // projectAnalysisFilterSelector
            //
            projectAnalysisFilterSelector.GlobalItem = false;
            projectAnalysisFilterSelector.MultiSelection = false;
            projectAnalysisFilterSelector.Name = global::aps.aicm(542252);
            projectAnalysisFilterSelector.ReadOnly = false;
            projectAnalysisFilterSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
            projectAnalysisFilterSelector.Value = ProjectAnalysisFilter.None;
            //
            // btnRemainWsLoad
            //
            btnRemainWsLoad.Category = global::aps.aicm(505901);
            btnRemainWsLoad.Checked = true;
            btnRemainWsLoad.Icon = (Icon)resources.GetObject(global::aps.aicm(542333));
            btnRemainWsLoad.Name = global::aps.aicm(542290);
            btnRemainWsLoad.Text = global::aps.aicm(542370);
            //
            // btnUnsentWsLoad
            //
            btnUnsentWsLoad.Category = global::aps.aicm(505901);
            btnUnsentWsLoad.Checked = true;
            btnUnsentWsLoad.Icon = (Icon)resources.GetObject(global::aps.aicm(542388));
            btnUnsentWsLoad.Name = global::aps.aicm(542347);
            btnUnsentWsLoad.Text = global::aps.aicm(502403);
            //
            // projectMgrStateFilterSelector
            //
            projectMgrStateFilterSelector.GlobalItem = false;
            projectMgrStateFilterSelector.MultiSelection = true;
            projectMgrStateFilterSelector.Name = global::aps.aicm(502425);
            projectMgrStateFilterSelector.ReadOnly = false;
            projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
            projectMgrStateFilterSelector.Value = DrawingStatus.AllStatus;
            //
            // controlContainerItem1
            //
            controlContainerItem1.AllowItemResize = false;
            controlContainerItem1.MenuVisibility = eMenuVisibility.VisibleAlways;
            controlContainerItem1.Name = global::aps.aicm(502479);
            //
            // btnGenerateTracabilityFolder
            //
            btnGenerateTracabilityFolder.Icon = (Icon)resources.GetObject(global::aps.aicm(502068));
            btnGenerateTracabilityFolder.Name = global::aps.aicm(502092);
            btnGenerateTracabilityFolder.Text = global::aps.aicm(502161);
            //
            // FormProjectAnalysis
            //
            ActiveKey2 = false;
            HelpId = 195;
            Icon = (Icon)resources.GetObject(global::aps.aicm(502245));
            LabelKey1 = global::aps.aicm(502256);
            Name = global::aps.aicm(502208);
            Size = new Size(1125, 688);
            Titre = global::aps.aicm(501805);
            Controls.SetChildIndex(toolBarDockSiteBottom, 0);
            Controls.SetChildIndex(toolBarDockSiteTop, 0);
            Controls.SetChildIndex(toolBarDockSiteRight, 0);
            Controls.SetChildIndex(toolBarDockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteRight, 0);
            Controls.SetChildIndex(dockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteBottom, 0);
            Controls.SetChildIndex(dockSiteTop, 0);
            Controls.SetChildIndex(tsButtonBar, 0);
            Controls.SetChildIndex(pnlRecherche, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)errorProviderForm).EndInit();
            pnlMain.ResumeLayout(false);
            pnlFilter.ResumeLayout(false);
            ((ISupportInitialize)dgvFilter).EndInit();
            ((ISupportInitialize)bsFilter).EndInit();
            ((ISupportInitialize)stcInfos).EndInit();
            stcInfos.ResumeLayout(false);
            stcpAssemblies.ResumeLayout(false);
            ((ISupportInitialize)dgvAssemblies).EndInit();
            ((ISupportInitialize)bsAssemblies).EndInit();
            stcpBilan.ResumeLayout(false);
            stcpParts.ResumeLayout(false);
            ((ISupportInitialize)dgvParts).EndInit();
            ((ISupportInitialize)bsParts).EndInit();
            pnlPartFilter.ResumeLayout(false);
            stcpOperations.ResumeLayout(false);
            ((ISupportInitialize)dgvOperations).EndInit();
            ((ISupportInitialize)bsOperations).EndInit();
            stcpPartToolings.ResumeLayout(false);
            ((ISupportInitialize)tvPartToolingMonitor).EndInit();
            ((ISupportInitialize)barPartToolings).EndInit();
            stcpBars.ResumeLayout(false);
            stcpStockTracking.ResumeLayout(false);
            stcpGantt.ResumeLayout(false);
            stcpWs.ResumeLayout(false);
            stcpGanttTts.ResumeLayout(false);
            ((ISupportInitialize)spTabStrip1).EndInit();
            ResumeLayout(false);
        }
    }
}
