/*
 * Builds a fabjob screen on top of FormStandard. It holds a fabjob grid, a composition grid, a
 * TvMef tree and a filter panel, and the level buttons of spTabStrip1 switch between them.
 * InitializeComponent creates the controls, binds each grid to a BindingSource typed by its table
 * class, attaches each level button to the control it shows, and fills the tools menu and the two
 * context-menu bars. The constructor then chooses the opening level and links each grid to its
 * context menu. The fields are internal so that other code in the assembly can reach the controls.
 */
namespace Jalvavel.Forms.Plm.Nesting;

[System.ComponentModel.DesignTimeVisible(false)]
public sealed partial class FormImbrication : Jalvavel.Forms.Data.FormStandard
{
    /// <summary>
    /// Owns the ImageLists, BindingSources and TabItems that were constructed with it, and Dispose
    /// releases them.
    /// </summary>
    private System.ComponentModel.IContainer components;
    internal ElnoRa.Data.ButtonLevel btnLevelImbrication;
    internal DevComponents.DotNetBar.ButtonItem btnLevelDown;
    internal DevComponents.DotNetBar.ButtonItem btnLevelUp;
    internal ElnoRa.SP_DataGridView dgvMef;
    internal ElnoRa.Data.ButtonLevel btnLevelComposition;
    internal DevComponents.DotNetBar.ButtonItem btnRefresh;
    internal ElnoRa.Data.ButtonLevel btnLevelMef;
    /// <summary>
    /// Data source of dgvMef and of a data binding on btnLevelMef, so the grid and the level button
    /// follow the same current row.
    /// </summary>
    internal System.Windows.Forms.BindingSource bsFabJobTable;
    internal ElnoRa.SP_DataGridView dgvComposition;
    /// <summary>
    /// Data source of dgvComposition, typed to Nestdet_Table at design time.
    /// </summary>
    internal System.Windows.Forms.BindingSource bsFabDetTable;
    internal DevComponents.DotNetBar.ButtonItem btnShowPreview;
    internal DevComponents.DotNetBar.ButtonItem btnShowTree;
    internal System.Windows.Forms.ImageList ilBarIcon;
    private System.Windows.Forms.ImageList ilImages;
    private DevComponents.DotNetBar.PanelEx pnlImbrication;
    /// <summary>
    /// Fills pnlImbrication in MefFabjob mode, with single selection and drag-drop turned off.
    /// </summary>
    internal TvMef tvImbrication;
    internal DevComponents.AdvTree.Node node2;
    internal DevComponents.AdvTree.Node node3;
    internal DevComponents.AdvTree.Node node4;
    internal DevComponents.AdvTree.Node node5;
    internal DevComponents.AdvTree.NodeConnector nodeConnector1;
    internal DevComponents.DotNetBar.ElementStyle elementStyle1;
    internal DevComponents.DotNetBar.ButtonItem btnMiseBarre;
    internal DevComponents.DotNetBar.ButtonItem btnMiseTole;
    internal DevComponents.DotNetBar.ContextMenuBar cmbComposition;
    internal DevComponents.DotNetBar.ButtonItem btncmbComposition;
    internal ElnoRa.Data.SPVentilationButton btnNesting;
    private DevComponents.DotNetBar.ButtonItem btnExtra1;
    private DevComponents.DotNetBar.ButtonItem btnExtra2;
    private DevComponents.DotNetBar.ButtonItem btnExtra3;
    private DevComponents.DotNetBar.ButtonItem btnExtra4;
    private DevComponents.DotNetBar.ItemContainer icFilters;
    internal DevComponents.DotNetBar.ItemContainer icHorizontal;
    private DevComponents.DotNetBar.LabelItem lblFilters;
    internal DevComponents.DotNetBar.ButtonItem btnAnyFilter;
    internal DevComponents.DotNetBar.ButtonItem btnProfileFilter;
    internal DevComponents.DotNetBar.ButtonItem btnProjectFilter;
    internal DevComponents.DotNetBar.ButtonItem btnCustomerFilter;
    /// <summary>
    /// Shows pnlFilter when selected, but starts hidden.
    /// </summary>
    internal ElnoRa.Data.ButtonLevel btnLevelFilter;
    private DevComponents.DotNetBar.PanelEx pnlFilter;
    internal ElnoRa.SP_DataGridView dgvProfileFilter;
    /// <summary>
    /// Docked at the bottom of pnlFilter; AutoSelectAttachedControl brings forward the grid of the
    /// chosen tab. tiAnyFilter has no attached grid, and the strip starts hidden.
    /// </summary>
    internal DevComponents.DotNetBar.TabStrip tsFilter;
    internal DevComponents.DotNetBar.TabItem tiProfileFilter;
    internal DevComponents.DotNetBar.TabItem tiProjectFilter;
    internal DevComponents.DotNetBar.TabItem tiCustomerFilter;
    internal DevComponents.DotNetBar.TabItem tiStatusFilter;
    internal ElnoRa.SP_DataGridView dgvCustomerFilter;
    internal ElnoRa.SP_DataGridView dgvProjectFilter;
    internal ElnoRa.SP_DataGridView dgvStatusFilter;
    internal DevComponents.DotNetBar.TabItem tiAnyFilter;
    internal System.Windows.Forms.BindingSource bsProfile;
    internal System.Windows.Forms.BindingSource bsProjects;
    internal System.Windows.Forms.BindingSource bsCustomer;
    internal DevComponents.DotNetBar.ButtonItem btnStatusFilter;
    /// <summary>
    /// Binds dgvStatusFilter with AllowNew off, and InitializeComponent sets no data source type
    /// for it.
    /// </summary>
    internal System.Windows.Forms.BindingSource bsStatut;
    internal DevComponents.DotNetBar.ButtonItem btnControl;
    internal DevComponents.DotNetBar.ButtonItem btnStartManFeedback;
    /// <summary>
    /// Holds cmMef, whose sub-items form the row menu of dgvMef; the constructor links the two.
    /// </summary>
    internal DevComponents.DotNetBar.ContextMenuBar cmbMef;
    internal DevComponents.DotNetBar.ButtonItem cmMef;
    internal DevComponents.DotNetBar.ButtonItem btnSendToProduction;
    internal DevComponents.DotNetBar.ButtonItem btnImport;
    internal DevComponents.DotNetBar.ButtonItem btnCheckPart;
    internal DevComponents.DotNetBar.ButtonItem btnControlMef;
    internal DevComponents.DotNetBar.ButtonItem btnDeletePart;
    internal DevComponents.DotNetBar.ButtonItem btnMefProdPriorities;
    internal ElnoRa.Data.SPVentilationButton btnCompositionVentilationError;
    internal ElnoRa.Data.SPVentilationButton btnFabJobVentilationError;
    internal DevComponents.DotNetBar.ButtonItem btnStock;
    internal DevComponents.DotNetBar.ButtonItem btnRefreshStock;
    internal System.Windows.Forms.ImageList ilFabjobStates;
    /// <summary>
    /// Single selection, starting at MefArchiveStatusFilter.All.
    /// </summary>
    internal ElnoRa.Data.Alridex.Nesting.MefStateFilterSelector mefStateFilterSelector;
    internal DevComponents.DotNetBar.ButtonItem btnDeclareTerminated;
    internal DevComponents.DotNetBar.ButtonItem btnDeclareArchived;
    internal DevComponents.DotNetBar.ButtonItem btnStatusChange;
    internal DevComponents.DotNetBar.ButtonItem btnRecalcTimes;
    /// <summary>
    /// Tools-menu item that uses the same text key as btnSendToProduction; btnExportRub and
    /// btnActionRub mirror btnExport and btnAction in the same way.
    /// </summary>
    internal DevComponents.DotNetBar.ButtonItem btnSendToProductionRub;
    internal DevComponents.DotNetBar.ButtonItem btnExport;
    internal DevComponents.DotNetBar.ButtonItem btnExportRub;
    internal DevComponents.DotNetBar.ButtonItem btnActionRub;
    internal DevComponents.DotNetBar.ButtonItem btnAction;
    /// <summary>
    /// Allows several states to be chosen at once, starting at MefStatusFilter.All.
    /// </summary>
    internal ElnoRa.Data.Alridex.Production.FabjobStateFilterSelector fabjobStateFilterSelector;
    internal DevComponents.DotNetBar.ButtonItem btnSaveMef;
    internal DevComponents.DotNetBar.ButtonItem btnRestoreMef;
    internal DevComponents.DotNetBar.ButtonItem btnUnlock;
    internal DevComponents.DotNetBar.ButtonItem btnMEFBuilder;
    /// <summary>
    /// Opens a submenu with three choices: delete, add to a new MEF, or add to an existing MEF.
    /// </summary>
    internal DevComponents.DotNetBar.ButtonItem btnDeletePartNotNested;
    internal DevComponents.DotNetBar.ButtonItem btnPartSynch;
    internal DevComponents.DotNetBar.ButtonItem btnFabjobAnalysis;
    internal DevComponents.DotNetBar.ButtonItem btnControlInfo;
    internal ElnoRa.Data.SpTabStrip spTabStrip1;
    internal DevComponents.DotNetBar.ButtonItem btnFindComponent;
    internal DevComponents.DotNetBar.ButtonItem btnDeletePartNotNestedDelete;
    internal DevComponents.DotNetBar.ButtonItem btnDeletePartNotNestedAddToNewMef;
    internal DevComponents.DotNetBar.ButtonItem btnDeletePartNotNestedAddToExistingMef;
    internal DevComponents.DotNetBar.ButtonItem btnRecomputeFabjobProgress;
    internal DevComponents.DotNetBar.ButtonItem btnEdition;
    internal DevComponents.DotNetBar.ButtonItem btnMergeMef;
    internal DevComponents.DotNetBar.ButtonItem btnSubcontracting;
    internal DevComponents.DotNetBar.ButtonItem btnAdditionalsInformations;
    internal DevComponents.DotNetBar.ButtonItem btnStockControl;
    internal DevComponents.DotNetBar.ButtonItem btnAcceptStockTypeChange;
    /// <summary>
    /// Listed in the cmMef menu, but starts invisible.
    /// </summary>
    internal DevComponents.DotNetBar.ButtonItem btnShipping;

    public FormImbrication()
    {
        InitializeComponent();
        // Makes the fabjob grid the level shown when the form opens, matching what
        // InitializeComponent sets.
        spTabStrip1.SelectedTab = btnLevelMef;
        // Sets the context-menu bar and then names the item inside it that opens as the row menu.
        dgvMef.SP_ContextMenuBar = cmbMef;
        dgvMef.SP_ContextMenuName = cmMef.Name;
        dgvComposition.SP_ContextMenuBar = cmbComposition;
        // The composition grid finds its menu item through a resource key rather than through the
        // Name of btncmbComposition.
        dgvComposition.SP_ContextMenuName = global::aps.aicm(371315);
    }

    /// <summary>
    /// Releases the components only on an explicit dispose, then lets the base form release its own
    /// resources.
    /// </summary>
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
    /// Creates every control, then suspends layout and calls BeginInit so that the property
    /// settings apply as one batch. SetChildIndex stacks the docked areas, and EndInit and
    /// ResumeLayout finish the batch. The sizes fit together: the 852×533 form places pnlPrincipal
    /// at y 43 under the 43-high button bar, with a height of 490, since 43 + 490 = 533.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImbrication));
        ilImages = new System.Windows.Forms.ImageList(components);
        dgvMef = new ElnoRa.SP_DataGridView();
        bsFabJobTable = new System.Windows.Forms.BindingSource(components);
        btnFindComponent = new DevComponents.DotNetBar.ButtonItem();
        spTabStrip1 = new ElnoRa.Data.SpTabStrip();
        btnLevelFilter = new ElnoRa.Data.ButtonLevel();
        pnlFilter = new DevComponents.DotNetBar.PanelEx();
        dgvCustomerFilter = new ElnoRa.SP_DataGridView();
        bsCustomer = new System.Windows.Forms.BindingSource(components);
        dgvProjectFilter = new ElnoRa.SP_DataGridView();
        bsProjects = new System.Windows.Forms.BindingSource(components);
        dgvProfileFilter = new ElnoRa.SP_DataGridView();
        bsProfile = new System.Windows.Forms.BindingSource(components);
        dgvStatusFilter = new ElnoRa.SP_DataGridView();
        bsStatut = new System.Windows.Forms.BindingSource(components);
        tsFilter = new DevComponents.DotNetBar.TabStrip();
        tiAnyFilter = new DevComponents.DotNetBar.TabItem(components);
        tiProfileFilter = new DevComponents.DotNetBar.TabItem(components);
        tiProjectFilter = new DevComponents.DotNetBar.TabItem(components);
        tiCustomerFilter = new DevComponents.DotNetBar.TabItem(components);
        tiStatusFilter = new DevComponents.DotNetBar.TabItem(components);
        btnLevelMef = new ElnoRa.Data.ButtonLevel();
        btnLevelComposition = new ElnoRa.Data.ButtonLevel();
        dgvComposition = new ElnoRa.SP_DataGridView();
        bsFabDetTable = new System.Windows.Forms.BindingSource(components);
        btnLevelImbrication = new ElnoRa.Data.ButtonLevel();
        pnlImbrication = new DevComponents.DotNetBar.PanelEx();
        tvImbrication = new TvMef();
        btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
        btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
        cmbComposition = new DevComponents.DotNetBar.ContextMenuBar();
        btncmbComposition = new DevComponents.DotNetBar.ButtonItem();
        btnNesting = new ElnoRa.Data.SPVentilationButton();
        btnCompositionVentilationError = new ElnoRa.Data.SPVentilationButton();
        node2 = new DevComponents.AdvTree.Node();
        node3 = new DevComponents.AdvTree.Node();
        node4 = new DevComponents.AdvTree.Node();
        node5 = new DevComponents.AdvTree.Node();
        nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
        elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
        btnRefresh = new DevComponents.DotNetBar.ButtonItem();
        btnShowPreview = new DevComponents.DotNetBar.ButtonItem();
        btnShowTree = new DevComponents.DotNetBar.ButtonItem();
        ilBarIcon = new System.Windows.Forms.ImageList(components);
        btnMiseBarre = new DevComponents.DotNetBar.ButtonItem();
        btnMiseTole = new DevComponents.DotNetBar.ButtonItem();
        btnExtra1 = new DevComponents.DotNetBar.ButtonItem();
        btnExtra2 = new DevComponents.DotNetBar.ButtonItem();
        btnExtra3 = new DevComponents.DotNetBar.ButtonItem();
        btnExtra4 = new DevComponents.DotNetBar.ButtonItem();
        icFilters = new DevComponents.DotNetBar.ItemContainer();
        icHorizontal = new DevComponents.DotNetBar.ItemContainer();
        btnAnyFilter = new DevComponents.DotNetBar.ButtonItem();
        btnProfileFilter = new DevComponents.DotNetBar.ButtonItem();
        btnProjectFilter = new DevComponents.DotNetBar.ButtonItem();
        btnCustomerFilter = new DevComponents.DotNetBar.ButtonItem();
        btnStatusFilter = new DevComponents.DotNetBar.ButtonItem();
        lblFilters = new DevComponents.DotNetBar.LabelItem();
        btnImport = new DevComponents.DotNetBar.ButtonItem();
        btnControl = new DevComponents.DotNetBar.ButtonItem();
        btnStartManFeedback = new DevComponents.DotNetBar.ButtonItem();
        cmbMef = new DevComponents.DotNetBar.ContextMenuBar();
        cmMef = new DevComponents.DotNetBar.ButtonItem();
        btnSendToProduction = new DevComponents.DotNetBar.ButtonItem();
        btnExport = new DevComponents.DotNetBar.ButtonItem();
        btnAction = new DevComponents.DotNetBar.ButtonItem();
        btnCheckPart = new DevComponents.DotNetBar.ButtonItem();
        btnControlMef = new DevComponents.DotNetBar.ButtonItem();
        btnSubcontracting = new DevComponents.DotNetBar.ButtonItem();
        btnRecomputeFabjobProgress = new DevComponents.DotNetBar.ButtonItem();
        btnControlInfo = new DevComponents.DotNetBar.ButtonItem();
        btnMergeMef = new DevComponents.DotNetBar.ButtonItem();
        btnDeletePart = new DevComponents.DotNetBar.ButtonItem();
        btnDeletePartNotNested = new DevComponents.DotNetBar.ButtonItem();
        btnDeletePartNotNestedDelete = new DevComponents.DotNetBar.ButtonItem();
        btnDeletePartNotNestedAddToNewMef = new DevComponents.DotNetBar.ButtonItem();
        btnDeletePartNotNestedAddToExistingMef = new DevComponents.DotNetBar.ButtonItem();
        btnFabJobVentilationError = new ElnoRa.Data.SPVentilationButton();
        btnStatusChange = new DevComponents.DotNetBar.ButtonItem();
        btnDeclareTerminated = new DevComponents.DotNetBar.ButtonItem();
        btnUnlock = new DevComponents.DotNetBar.ButtonItem();
        btnDeclareArchived = new DevComponents.DotNetBar.ButtonItem();
        btnAcceptStockTypeChange = new DevComponents.DotNetBar.ButtonItem();
        btnFabjobAnalysis = new DevComponents.DotNetBar.ButtonItem();
        btnShipping = new DevComponents.DotNetBar.ButtonItem();
        btnMefProdPriorities = new DevComponents.DotNetBar.ButtonItem();
        btnStock = new DevComponents.DotNetBar.ButtonItem();
        btnRefreshStock = new DevComponents.DotNetBar.ButtonItem();
        ilFabjobStates = new System.Windows.Forms.ImageList(components);
        btnRecalcTimes = new DevComponents.DotNetBar.ButtonItem();
        btnSendToProductionRub = new DevComponents.DotNetBar.ButtonItem();
        btnExportRub = new DevComponents.DotNetBar.ButtonItem();
        btnActionRub = new DevComponents.DotNetBar.ButtonItem();
        btnSaveMef = new DevComponents.DotNetBar.ButtonItem();
        btnRestoreMef = new DevComponents.DotNetBar.ButtonItem();
        btnMEFBuilder = new DevComponents.DotNetBar.ButtonItem();
        btnPartSynch = new DevComponents.DotNetBar.ButtonItem();
        btnEdition = new DevComponents.DotNetBar.ButtonItem();
        btnAdditionalsInformations = new DevComponents.DotNetBar.ButtonItem();
        btnStockControl = new DevComponents.DotNetBar.ButtonItem();
        mefStateFilterSelector = new ElnoRa.Data.Alridex.Nesting.MefStateFilterSelector();
        fabjobStateFilterSelector = new ElnoRa.Data.Alridex.Production.FabjobStateFilterSelector();
        ((System.ComponentModel.ISupportInitialize)(tsButtonBar)).BeginInit();
        pnlRecherche.SuspendLayout();
        pnlPrincipal.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dgvMef)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bsFabJobTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(spTabStrip1)).BeginInit();
        pnlFilter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(dgvCustomerFilter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bsCustomer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dgvProjectFilter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bsProjects)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dgvProfileFilter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bsProfile)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dgvStatusFilter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bsStatut)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dgvComposition)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bsFabDetTable)).BeginInit();
        pnlImbrication.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(cmbComposition)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(cmbMef)).BeginInit();
        SuspendLayout();
        // 
        // tsButtonBar
        // 
        tsButtonBar.Size = new System.Drawing.Size(852, 43);
        // 
        // pnlRecherche
        // 
        pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
        pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        pnlRecherche.Style.GradientAngle = 90;
        // 
        // pnlPrincipal
        // 
        pnlPrincipal.Controls.Add(cmbMef);
        pnlPrincipal.Controls.Add(dgvMef);
        pnlPrincipal.Controls.Add(dgvComposition);
        pnlPrincipal.Controls.Add(pnlImbrication);
        pnlPrincipal.Controls.Add(pnlFilter);
        pnlPrincipal.Controls.Add(cmbComposition);
        pnlPrincipal.Controls.Add(spTabStrip1);
        pnlPrincipal.Location = new System.Drawing.Point(0, 43);
        pnlPrincipal.Size = new System.Drawing.Size(852, 490);
        pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
        pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        pnlPrincipal.Style.GradientAngle = 90;
        // 
        // lblCle0
        // 
        lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // tsBtnTools
        // 
        tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnRefresh, btnShowTree, btnShowPreview, btnFindComponent, btnEdition, btnAdditionalsInformations, btnMiseBarre, btnMiseTole, btnControl, btnStartManFeedback, btnSendToProductionRub, btnMefProdPriorities, btnRecalcTimes, btnPartSynch, icFilters, mefStateFilterSelector, fabjobStateFilterSelector, btnImport, btnExportRub, btnActionRub, btnStock, btnRefreshStock, btnStockControl, btnSaveMef, btnRestoreMef, btnMEFBuilder });
        // 
        // lblCle1
        // 
        lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // dockSiteTop
        // 
        dockSiteTop.Size = new System.Drawing.Size(852, 0);
        // 
        // dockSiteBottom
        // 
        dockSiteBottom.Location = new System.Drawing.Point(0, 533);
        dockSiteBottom.Size = new System.Drawing.Size(852, 0);
        // 
        // dockSiteLeft
        // 
        dockSiteLeft.Size = new System.Drawing.Size(0, 533);
        // 
        // dockSiteRight
        // 
        dockSiteRight.Location = new System.Drawing.Point(852, 0);
        dockSiteRight.Size = new System.Drawing.Size(0, 533);
        // 
        // toolBarDockSiteLeft
        // 
        toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 533);
        // 
        // toolBarDockSiteRight
        // 
        toolBarDockSiteRight.Location = new System.Drawing.Point(852, 0);
        toolBarDockSiteRight.Size = new System.Drawing.Size(0, 533);
        // 
        // toolBarDockSiteTop
        // 
        toolBarDockSiteTop.Size = new System.Drawing.Size(852, 0);
        // 
        // toolBarDockSiteBottom
        // 
        toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 533);
        toolBarDockSiteBottom.Size = new System.Drawing.Size(852, 0);
        // 
        // ecCle0
        // 
        ecCle0.AutoCreation = true;
        ecCle0.Champ = global::aps.aicm(422094);
        ecCle0.ChampCle = global::aps.aicm(422111);
        ecCle0.Table = global::aps.aicm(425774);
        // 
        // ilImages
        // 
        ilImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(global::aps.aicm(425790));
        ilImages.TransparentColor = System.Drawing.Color.Transparent;
        ilImages.Images.SetKeyName(0, global::aps.aicm(425831));
        ilImages.Images.SetKeyName(1, global::aps.aicm(425472));
        ilImages.Images.SetKeyName(2, global::aps.aicm(425541));
        ilImages.Images.SetKeyName(3, global::aps.aicm(425642));
        // 
        // dgvMef
        // 
        dgvMef.AllowExpandButtons = false;
        dgvMef.AllowUserToAddRows = true;
        dgvMef.AllowUserToChangeEditGrid = true;
        dgvMef.AllowUserToDeleteRows = true;
        dgvMef.AllowUserToResizeColumns = true;
        dgvMef.AllowUserToResizeRows = false;
        dgvMef.AutoGenerateColumns = false;
        dgvMef.BackgroundColor = System.Drawing.Color.White;
        dgvMef.CanEditGrid = true;
        dgvMef.CanShowToolBar = true;
        dgvMef.ColumnHeaderVisible = true;
        dgvMef.DataMember = "";
        dgvMef.DataSource = bsFabJobTable;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle1.Font = new System.Drawing.Font(global::aps.aicm(372974), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvMef.DefaultCellStyle = dataGridViewCellStyle1;
        dgvMef.Dock = System.Windows.Forms.DockStyle.Fill;
        dgvMef.EditGrid = false;
        dgvMef.EnableButtonNewInBar = true;
        dgvMef.EnableButtonSupprInBar = true;
        dgvMef.EnableWaitAnim = false;
        dgvMef.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
        dgvMef.Location = new System.Drawing.Point(1, 34);
        dgvMef.ManualConfigMode = false;
        dgvMef.Margin = new System.Windows.Forms.Padding(4);
        dgvMef.MultiSelect = true;
        dgvMef.Name = global::aps.aicm(414918);
        dgvMef.OverridedParent = null;
        dgvMef.RowHeadersVisible = true;
        dgvMef.SaveConfig = false;
        dgvMef.ShowColumnContextMenu = true;
        dgvMef.ShowToolBar = false;
        dgvMef.Size = new System.Drawing.Size(850, 455);
        dgvMef.SortString = null;
        dgvMef.StringAlphaNumeric = true;
        dgvMef.SupportFiltering = true;
        dgvMef.SupportMove = false;
        dgvMef.TabIndex = 2;
        dgvMef.TradContext = 0;
        dgvMef.VirtualMode = false;
        // 
        // bsFabJobTable
        // 
        bsFabJobTable.DataSource = typeof(NormeLin.Plm.Fabjob.Fabjob_Table);
        // 
        // btnFindComponent
        // 
        btnFindComponent.BeginGroup = true;
        btnFindComponent.Category = global::aps.aicm(415099);
        btnFindComponent.GlobalItem = false;
        btnFindComponent.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(414933));
        btnFindComponent.Name = global::aps.aicm(414527);
        btnFindComponent.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
        btnFindComponent.Text = global::aps.aicm(414563);
        btnFindComponent.Tooltip = global::aps.aicm(414563);
        // 
        // spTabStrip1
        // 
        spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
        spTabStrip1.AntiAlias = true;
        spTabStrip1.AutoHideAnimationTime = 800;
        spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
        spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
        spTabStrip1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
        spTabStrip1.Font = new System.Drawing.Font(global::aps.aicm(414540), 9F);
        spTabStrip1.IsMaximized = false;
        spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnLevelFilter, btnLevelMef, btnLevelComposition, btnLevelImbrication, btnLevelDown, btnLevelUp });
        spTabStrip1.Location = new System.Drawing.Point(1, 1);
        spTabStrip1.Name = global::aps.aicm(414557);
        spTabStrip1.RoundCorners = false;
        spTabStrip1.SelectedTab = btnLevelMef;
        spTabStrip1.Size = new System.Drawing.Size(850, 33);
        spTabStrip1.Stretch = true;
        spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        spTabStrip1.TabIndex = 0;
        spTabStrip1.TabStop = false;
        spTabStrip1.Text = global::aps.aicm(410942);
        // 
        // btnLevelFilter
        // 
        btnLevelFilter.AttachedControl = pnlFilter;
        btnLevelFilter.BeginGroup = true;
        btnLevelFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        btnLevelFilter.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(410887));
        btnLevelFilter.LevelText = global::aps.aicm(376069);
        btnLevelFilter.Name = global::aps.aicm(410907);
        btnLevelFilter.SelectedElement = "";
        btnLevelFilter.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
        btnLevelFilter.SelectedGUID = "";
        btnLevelFilter.Stretch = true;
        btnLevelFilter.Tag = global::aps.aicm(410993);
        btnLevelFilter.Visible = false;
        // 
        // pnlFilter
        // 
        pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
        pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        pnlFilter.Controls.Add(dgvCustomerFilter);
        pnlFilter.Controls.Add(dgvProjectFilter);
        pnlFilter.Controls.Add(dgvProfileFilter);
        pnlFilter.Controls.Add(dgvStatusFilter);
        pnlFilter.Controls.Add(tsFilter);
        pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
        pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlFilter.Location = new System.Drawing.Point(0, 33);
        pnlFilter.Name = global::aps.aicm(410965);
        pnlFilter.Size = new System.Drawing.Size(852, 459);
        pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
        pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        pnlFilter.Style.GradientAngle = 90;
        pnlFilter.TabIndex = 8;
        // 
        // dgvCustomerFilter
        // 
        dgvCustomerFilter.AllowExpandButtons = false;
        dgvCustomerFilter.AllowUserToAddRows = true;
        dgvCustomerFilter.AllowUserToChangeEditGrid = true;
        dgvCustomerFilter.AllowUserToDeleteRows = true;
        dgvCustomerFilter.AllowUserToResizeColumns = true;
        dgvCustomerFilter.AllowUserToResizeRows = true;
        dgvCustomerFilter.AutoGenerateColumns = false;
        dgvCustomerFilter.BackgroundColor = System.Drawing.Color.White;
        dgvCustomerFilter.CanEditGrid = true;
        dgvCustomerFilter.CanShowToolBar = true;
        dgvCustomerFilter.ColumnHeaderVisible = true;
        dgvCustomerFilter.DataMember = "";
        dgvCustomerFilter.DataSource = bsCustomer;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle2.Font = new System.Drawing.Font(global::aps.aicm(372974), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvCustomerFilter.DefaultCellStyle = dataGridViewCellStyle2;
        dgvCustomerFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        dgvCustomerFilter.EditGrid = false;
        dgvCustomerFilter.EnableButtonNewInBar = true;
        dgvCustomerFilter.EnableButtonSupprInBar = true;
        dgvCustomerFilter.EnableWaitAnim = false;
        dgvCustomerFilter.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
        dgvCustomerFilter.Location = new System.Drawing.Point(0, 0);
        dgvCustomerFilter.ManualConfigMode = false;
        dgvCustomerFilter.Margin = new System.Windows.Forms.Padding(4);
        dgvCustomerFilter.MultiSelect = true;
        dgvCustomerFilter.Name = global::aps.aicm(425670);
        dgvCustomerFilter.OverridedParent = null;
        dgvCustomerFilter.RowHeadersVisible = true;
        dgvCustomerFilter.SaveConfig = false;
        dgvCustomerFilter.ShowColumnContextMenu = true;
        dgvCustomerFilter.ShowToolBar = false;
        dgvCustomerFilter.Size = new System.Drawing.Size(852, 436);
        dgvCustomerFilter.SortString = null;
        dgvCustomerFilter.StringAlphaNumeric = true;
        dgvCustomerFilter.SupportFiltering = false;
        dgvCustomerFilter.SupportMove = false;
        dgvCustomerFilter.TabIndex = 9;
        dgvCustomerFilter.TradContext = 0;
        dgvCustomerFilter.VirtualMode = false;
        // 
        // bsCustomer
        // 
        bsCustomer.DataSource = typeof(NormeLin.Base.Customer.Customer_Table);
        // 
        // dgvProjectFilter
        // 
        dgvProjectFilter.AllowExpandButtons = false;
        dgvProjectFilter.AllowUserToAddRows = true;
        dgvProjectFilter.AllowUserToChangeEditGrid = true;
        dgvProjectFilter.AllowUserToDeleteRows = false;
        dgvProjectFilter.AllowUserToResizeColumns = true;
        dgvProjectFilter.AllowUserToResizeRows = true;
        dgvProjectFilter.AutoGenerateColumns = false;
        dgvProjectFilter.BackgroundColor = System.Drawing.Color.White;
        dgvProjectFilter.CanEditGrid = true;
        dgvProjectFilter.CanShowToolBar = true;
        dgvProjectFilter.ColumnHeaderVisible = true;
        dgvProjectFilter.DataMember = "";
        dgvProjectFilter.DataSource = bsProjects;
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle3.Font = new System.Drawing.Font(global::aps.aicm(372974), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvProjectFilter.DefaultCellStyle = dataGridViewCellStyle3;
        dgvProjectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        dgvProjectFilter.EditGrid = false;
        dgvProjectFilter.EnableButtonNewInBar = true;
        dgvProjectFilter.EnableButtonSupprInBar = true;
        dgvProjectFilter.EnableWaitAnim = false;
        dgvProjectFilter.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
        dgvProjectFilter.Location = new System.Drawing.Point(0, 0);
        dgvProjectFilter.ManualConfigMode = false;
        dgvProjectFilter.Margin = new System.Windows.Forms.Padding(4);
        dgvProjectFilter.MultiSelect = true;
        dgvProjectFilter.Name = global::aps.aicm(376434);
        dgvProjectFilter.OverridedParent = null;
        dgvProjectFilter.RowHeadersVisible = true;
        dgvProjectFilter.SaveConfig = false;
        dgvProjectFilter.ShowColumnContextMenu = true;
        dgvProjectFilter.ShowToolBar = false;
        dgvProjectFilter.Size = new System.Drawing.Size(852, 436);
        dgvProjectFilter.SortString = null;
        dgvProjectFilter.StringAlphaNumeric = true;
        dgvProjectFilter.SupportFiltering = false;
        dgvProjectFilter.SupportMove = false;
        dgvProjectFilter.TabIndex = 8;
        dgvProjectFilter.TradContext = 0;
        dgvProjectFilter.VirtualMode = false;
        // 
        // bsProjects
        // 
        bsProjects.DataSource = typeof(NormeLin.Base.Project.Project_Table);
        // 
        // dgvProfileFilter
        // 
        dgvProfileFilter.AllowExpandButtons = false;
        dgvProfileFilter.AllowUserToAddRows = true;
        dgvProfileFilter.AllowUserToChangeEditGrid = true;
        dgvProfileFilter.AllowUserToDeleteRows = true;
        dgvProfileFilter.AllowUserToResizeColumns = true;
        dgvProfileFilter.AllowUserToResizeRows = true;
        dgvProfileFilter.AutoGenerateColumns = false;
        dgvProfileFilter.BackgroundColor = System.Drawing.Color.White;
        dgvProfileFilter.CanEditGrid = true;
        dgvProfileFilter.CanShowToolBar = true;
        dgvProfileFilter.ColumnHeaderVisible = true;
        dgvProfileFilter.DataMember = "";
        dgvProfileFilter.DataSource = bsProfile;
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle4.Font = new System.Drawing.Font(global::aps.aicm(372974), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvProfileFilter.DefaultCellStyle = dataGridViewCellStyle4;
        dgvProfileFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        dgvProfileFilter.EditGrid = false;
        dgvProfileFilter.EnableButtonNewInBar = true;
        dgvProfileFilter.EnableButtonSupprInBar = true;
        dgvProfileFilter.EnableWaitAnim = false;
        dgvProfileFilter.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
        dgvProfileFilter.Location = new System.Drawing.Point(0, 0);
        dgvProfileFilter.ManualConfigMode = false;
        dgvProfileFilter.Margin = new System.Windows.Forms.Padding(4);
        dgvProfileFilter.MultiSelect = true;
        dgvProfileFilter.Name = global::aps.aicm(413214);
        dgvProfileFilter.OverridedParent = null;
        dgvProfileFilter.RowHeadersVisible = true;
        dgvProfileFilter.SaveConfig = false;
        dgvProfileFilter.ShowColumnContextMenu = true;
        dgvProfileFilter.ShowToolBar = false;
        dgvProfileFilter.Size = new System.Drawing.Size(852, 436);
        dgvProfileFilter.SortString = null;
        dgvProfileFilter.StringAlphaNumeric = true;
        dgvProfileFilter.SupportFiltering = false;
        dgvProfileFilter.SupportMove = false;
        dgvProfileFilter.TabIndex = 7;
        dgvProfileFilter.TradContext = 0;
        dgvProfileFilter.VirtualMode = false;
        // 
        // bsProfile
        // 
        bsProfile.DataSource = typeof(NormeLin.Base.Profile.Profile_Table);
        // 
        // dgvStatusFilter
        // 
        dgvStatusFilter.AllowExpandButtons = false;
        dgvStatusFilter.AllowUserToAddRows = true;
        dgvStatusFilter.AllowUserToChangeEditGrid = true;
        dgvStatusFilter.AllowUserToDeleteRows = true;
        dgvStatusFilter.AllowUserToResizeColumns = true;
        dgvStatusFilter.AllowUserToResizeRows = true;
        dgvStatusFilter.AutoGenerateColumns = false;
        dgvStatusFilter.BackgroundColor = System.Drawing.Color.White;
        dgvStatusFilter.CanEditGrid = true;
        dgvStatusFilter.CanShowToolBar = true;
        dgvStatusFilter.ColumnHeaderVisible = true;
        dgvStatusFilter.DataMember = "";
        dgvStatusFilter.DataSource = bsStatut;
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle5.Font = new System.Drawing.Font(global::aps.aicm(372974), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvStatusFilter.DefaultCellStyle = dataGridViewCellStyle5;
        dgvStatusFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        dgvStatusFilter.EditGrid = false;
        dgvStatusFilter.EnableButtonNewInBar = true;
        dgvStatusFilter.EnableButtonSupprInBar = true;
        dgvStatusFilter.EnableWaitAnim = false;
        dgvStatusFilter.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
        dgvStatusFilter.Location = new System.Drawing.Point(0, 0);
        dgvStatusFilter.ManualConfigMode = false;
        dgvStatusFilter.Margin = new System.Windows.Forms.Padding(4);
        dgvStatusFilter.MultiSelect = true;
        dgvStatusFilter.Name = global::aps.aicm(414601);
        dgvStatusFilter.OverridedParent = null;
        dgvStatusFilter.RowHeadersVisible = true;
        dgvStatusFilter.SaveConfig = false;
        dgvStatusFilter.ShowColumnContextMenu = true;
        dgvStatusFilter.ShowToolBar = false;
        dgvStatusFilter.Size = new System.Drawing.Size(852, 436);
        dgvStatusFilter.SortString = null;
        dgvStatusFilter.StringAlphaNumeric = true;
        dgvStatusFilter.SupportFiltering = false;
        dgvStatusFilter.SupportMove = false;
        dgvStatusFilter.TabIndex = 9;
        dgvStatusFilter.TradContext = 0;
        dgvStatusFilter.VirtualMode = false;
        // 
        // bsStatut
        // 
        bsStatut.AllowNew = false;
        // 
        // tsFilter
        // 
        tsFilter.AutoSelectAttachedControl = true;
        tsFilter.CanReorderTabs = false;
        tsFilter.CloseButtonVisible = true;
        tsFilter.Cursor = System.Windows.Forms.Cursors.Default;
        tsFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
        tsFilter.ForeColor = System.Drawing.Color.Black;
        tsFilter.Location = new System.Drawing.Point(0, 436);
        tsFilter.Name = global::aps.aicm(414689);
        tsFilter.SelectedTab = tiAnyFilter;
        tsFilter.Size = new System.Drawing.Size(852, 23);
        tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
        tsFilter.TabIndex = 0;
        tsFilter.Tabs.Add(tiAnyFilter);
        tsFilter.Tabs.Add(tiProfileFilter);
        tsFilter.Tabs.Add(tiProjectFilter);
        tsFilter.Tabs.Add(tiCustomerFilter);
        tsFilter.Tabs.Add(tiStatusFilter);
        tsFilter.Text = global::aps.aicm(414706);
        tsFilter.Visible = false;
        // 
        // tiAnyFilter
        // 
        tiAnyFilter.Name = global::aps.aicm(414668);
        tiAnyFilter.Text = global::aps.aicm(376069);
        // 
        // tiProfileFilter
        // 
        tiProfileFilter.AttachedControl = dgvProfileFilter;
        tiProfileFilter.Name = global::aps.aicm(414247);
        tiProfileFilter.Text = global::aps.aicm(375430);
        // 
        // tiProjectFilter
        // 
        tiProjectFilter.AttachedControl = dgvProjectFilter;
        tiProjectFilter.Name = global::aps.aicm(422806);
        tiProjectFilter.Text = global::aps.aicm(375074);
        // 
        // tiCustomerFilter
        // 
        tiCustomerFilter.AttachedControl = dgvCustomerFilter;
        tiCustomerFilter.Name = global::aps.aicm(422908);
        tiCustomerFilter.Text = global::aps.aicm(375166);
        // 
        // tiStatusFilter
        // 
        tiStatusFilter.AttachedControl = dgvStatusFilter;
        tiStatusFilter.Name = global::aps.aicm(422450);
        tiStatusFilter.Text = global::aps.aicm(373216);
        // 
        // btnLevelMef
        // 
        btnLevelMef.AttachedControl = dgvMef;
        btnLevelMef.BeginGroup = true;
        btnLevelMef.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        btnLevelMef.Checked = true;
        btnLevelMef.DataBindings.Add(new System.Windows.Forms.Binding(global::aps.aicm(422503), bsFabJobTable, global::aps.aicm(422519), true));
        btnLevelMef.LevelText = global::aps.aicm(417783);
        btnLevelMef.Name = global::aps.aicm(422481);
        btnLevelMef.SelectedElement = "";
        btnLevelMef.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
        btnLevelMef.SelectedGUID = "";
        btnLevelMef.Stretch = true;
        btnLevelMef.Tag = global::aps.aicm(410993);
        // 
        // btnLevelComposition
        // 
        btnLevelComposition.AttachedControl = dgvComposition;
        btnLevelComposition.BeginGroup = true;
        btnLevelComposition.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        btnLevelComposition.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(422545));
        btnLevelComposition.LevelText = global::aps.aicm(422642);
        btnLevelComposition.Name = global::aps.aicm(422608);
        btnLevelComposition.SelectedElement = "";
        btnLevelComposition.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
        btnLevelComposition.SelectedGUID = "";
        btnLevelComposition.Stretch = true;
        btnLevelComposition.Tag = global::aps.aicm(410993);
        // 
        // dgvComposition
        // 
        dgvComposition.AllowExpandButtons = false;
        dgvComposition.AllowUserToAddRows = false;
        dgvComposition.AllowUserToChangeEditGrid = true;
        dgvComposition.AllowUserToDeleteRows = false;
        dgvComposition.AllowUserToResizeColumns = true;
        dgvComposition.AllowUserToResizeRows = false;
        dgvComposition.AutoGenerateColumns = false;
        dgvComposition.BackgroundColor = System.Drawing.Color.White;
        dgvComposition.CanEditGrid = true;
        dgvComposition.CanShowToolBar = true;
        dgvComposition.ColumnHeaderVisible = true;
        dgvComposition.DataMember = "";
        dgvComposition.DataSource = bsFabDetTable;
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle6.Font = new System.Drawing.Font(global::aps.aicm(372974), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvComposition.DefaultCellStyle = dataGridViewCellStyle6;
        dgvComposition.Dock = System.Windows.Forms.DockStyle.Fill;
        dgvComposition.EditGrid = false;
        dgvComposition.EnableButtonNewInBar = true;
        dgvComposition.EnableButtonSupprInBar = true;
        dgvComposition.EnableWaitAnim = false;
        dgvComposition.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
        dgvComposition.Location = new System.Drawing.Point(0, 33);
        dgvComposition.ManualConfigMode = false;
        dgvComposition.Margin = new System.Windows.Forms.Padding(4);
        dgvComposition.MultiSelect = true;
        dgvComposition.Name = global::aps.aicm(411350);
        dgvComposition.OverridedParent = null;
        dgvComposition.RowHeadersVisible = true;
        dgvComposition.SaveConfig = false;
        dgvComposition.ShowColumnContextMenu = true;
        dgvComposition.ShowToolBar = false;
        dgvComposition.Size = new System.Drawing.Size(852, 459);
        dgvComposition.SortString = null;
        dgvComposition.StringAlphaNumeric = true;
        dgvComposition.SupportFiltering = false;
        dgvComposition.SupportMove = false;
        dgvComposition.TabIndex = 4;
        dgvComposition.TradContext = 0;
        dgvComposition.VirtualMode = false;
        // 
        // bsFabDetTable
        // 
        bsFabDetTable.DataSource = typeof(NormeLin.Plm.Nestdet.Nestdet_Table);
        // 
        // btnLevelImbrication
        // 
        btnLevelImbrication.AttachedControl = pnlImbrication;
        btnLevelImbrication.BeginGroup = true;
        btnLevelImbrication.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        btnLevelImbrication.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(410917));
        btnLevelImbrication.LevelText = global::aps.aicm(412528);
        btnLevelImbrication.Name = global::aps.aicm(416597);
        btnLevelImbrication.SelectedElement = "";
        btnLevelImbrication.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
        btnLevelImbrication.SelectedGUID = "";
        btnLevelImbrication.Stretch = true;
        btnLevelImbrication.Tag = global::aps.aicm(410993);
        // 
        // pnlImbrication
        // 
        pnlImbrication.CanvasColor = System.Drawing.SystemColors.Control;
        pnlImbrication.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        pnlImbrication.Controls.Add(tvImbrication);
        pnlImbrication.DisabledBackColor = System.Drawing.Color.Empty;
        pnlImbrication.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlImbrication.Location = new System.Drawing.Point(0, 33);
        pnlImbrication.Name = global::aps.aicm(422991);
        pnlImbrication.Size = new System.Drawing.Size(852, 459);
        pnlImbrication.Style.Alignment = System.Drawing.StringAlignment.Center;
        pnlImbrication.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        pnlImbrication.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        pnlImbrication.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        pnlImbrication.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        pnlImbrication.Style.GradientAngle = 90;
        pnlImbrication.TabIndex = 5;
        // 
        // tvImbrication
        // 
        tvImbrication.Dock = System.Windows.Forms.DockStyle.Fill;
        tvImbrication.DragDropEnabled = false;
        tvImbrication.Location = new System.Drawing.Point(0, 0);
        tvImbrication.Mode = Jalvavel.Forms.Plm.Nesting.ModeTvMef.MefFabjob;
        tvImbrication.MultiSelect = false;
        tvImbrication.Name = global::aps.aicm(423086);
        tvImbrication.OnlyUnproductElementOnUnselectedMef = false;
        tvImbrication.Size = new System.Drawing.Size(852, 459);
        tvImbrication.TabIndex = 6;
        tvImbrication.TypologyNode = false;
        // 
        // btnLevelDown
        // 
        btnLevelDown.BeginGroup = true;
        btnLevelDown.Image = (System.Drawing.Image)resources.GetObject(global::aps.aicm(422703));
        btnLevelDown.Name = global::aps.aicm(422681);
        btnLevelDown.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
        btnLevelDown.Tag = global::aps.aicm(422775);
        btnLevelDown.Text = global::aps.aicm(422723);
        btnLevelDown.Tooltip = global::aps.aicm(422723);
        // 
        // btnLevelUp
        // 
        btnLevelUp.Image = (System.Drawing.Image)resources.GetObject(global::aps.aicm(422748));
        btnLevelUp.Name = global::aps.aicm(422787);
        btnLevelUp.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
        btnLevelUp.Tag = global::aps.aicm(422200);
        btnLevelUp.Text = global::aps.aicm(422162);
        btnLevelUp.Tooltip = global::aps.aicm(422162);
        // 
        // cmbComposition
        // 
        cmbComposition.AntiAlias = true;
        cmbComposition.DockSide = DevComponents.DotNetBar.eDockSide.Document;
        cmbComposition.Font = new System.Drawing.Font(global::aps.aicm(414540), 9F);
        cmbComposition.IsMaximized = false;
        cmbComposition.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btncmbComposition });
        cmbComposition.Location = new System.Drawing.Point(685, 6);
        cmbComposition.Name = global::aps.aicm(422208);
        cmbComposition.Size = new System.Drawing.Size(81, 27);
        cmbComposition.Stretch = true;
        cmbComposition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        cmbComposition.TabIndex = 6;
        cmbComposition.TabStop = false;
        cmbComposition.Text = global::aps.aicm(422233);
        // 
        // btncmbComposition
        // 
        btncmbComposition.AutoExpandOnClick = true;
        btncmbComposition.Name = global::aps.aicm(422334);
        btncmbComposition.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnNesting, btnCompositionVentilationError });
        btncmbComposition.Text = global::aps.aicm(422642);
        // 
        // btnNesting
        // 
        btnNesting.Button.Name = "";
        btnNesting.ImageFixedSize = new System.Drawing.Size(16, 16);
        btnNesting.Name = global::aps.aicm(422376);
        btnNesting.Text = global::aps.aicm(422394);
        // 
        // btnCompositionVentilationError
        // 
        btnCompositionVentilationError.Button.Name = "";
        btnCompositionVentilationError.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(422356));
        btnCompositionVentilationError.ImageFixedSize = new System.Drawing.Size(16, 16);
        btnCompositionVentilationError.Name = global::aps.aicm(421888);
        btnCompositionVentilationError.Text = global::aps.aicm(373129);
        // 
        // node2
        // 
        node2.Name = global::aps.aicm(421952);
        // 
        // node3
        // 
        node3.Name = global::aps.aicm(421965);
        // 
        // node4
        // 
        node4.Name = global::aps.aicm(422030);
        // 
        // node5
        // 
        node5.Name = global::aps.aicm(422045);
        // 
        // nodeConnector1
        // 
        nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
        // 
        // elementStyle1
        // 
        elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        elementStyle1.Name = global::aps.aicm(422124);
        elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
        // 
        // btnRefresh
        // 
        btnRefresh.CanCustomize = false;
        btnRefresh.Category = global::aps.aicm(415099);
        btnRefresh.GlobalItem = false;
        btnRefresh.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(415015));
        btnRefresh.Name = global::aps.aicm(415037);
        btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
        btnRefresh.Text = global::aps.aicm(414995);
        btnRefresh.Tooltip = global::aps.aicm(414995);
        // 
        // btnShowPreview
        // 
        btnShowPreview.AutoCheckOnClick = true;
        btnShowPreview.CanCustomize = false;
        btnShowPreview.Category = global::aps.aicm(415099);
        btnShowPreview.GlobalItem = false;
        btnShowPreview.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(415045));
        btnShowPreview.Name = global::aps.aicm(415137);
        btnShowPreview.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
        btnShowPreview.Text = global::aps.aicm(415162);
        btnShowPreview.Tooltip = global::aps.aicm(415162);
        // 
        // btnShowTree
        // 
        btnShowTree.AutoCheckOnClick = true;
        btnShowTree.CanCustomize = false;
        btnShowTree.Category = global::aps.aicm(415099);
        btnShowTree.GlobalItem = false;
        btnShowTree.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(415125));
        btnShowTree.Name = global::aps.aicm(415229);
        btnShowTree.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
        btnShowTree.Text = global::aps.aicm(415194);
        btnShowTree.Tooltip = global::aps.aicm(415194);
        // 
        // ilBarIcon
        // 
        ilBarIcon.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(global::aps.aicm(414767));
        ilBarIcon.TransparentColor = System.Drawing.Color.Transparent;
        ilBarIcon.Images.SetKeyName(0, global::aps.aicm(414736));
        ilBarIcon.Images.SetKeyName(1, global::aps.aicm(414829));
        // 
        // btnMiseBarre
        // 
        btnMiseBarre.BeginGroup = true;
        btnMiseBarre.CanCustomize = false;
        btnMiseBarre.Category = global::aps.aicm(412528);
        btnMiseBarre.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(414786));
        btnMiseBarre.Name = global::aps.aicm(414812);
        btnMiseBarre.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F10);
        btnMiseBarre.Text = global::aps.aicm(414899);
        btnMiseBarre.Tooltip = global::aps.aicm(414899);
        // 
        // btnMiseTole
        // 
        btnMiseTole.CanCustomize = false;
        btnMiseTole.Category = global::aps.aicm(412528);
        btnMiseTole.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(414875));
        btnMiseTole.Name = global::aps.aicm(414956);
        btnMiseTole.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F11);
        btnMiseTole.Text = global::aps.aicm(411064);
        btnMiseTole.Tooltip = global::aps.aicm(411064);
        // 
        // btnExtra1
        // 
        btnExtra1.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(410562));
        btnExtra1.Name = global::aps.aicm(410579);
        // 
        // btnExtra2
        // 
        btnExtra2.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(413551));
        btnExtra2.Name = global::aps.aicm(413525);
        btnExtra2.Text = global::aps.aicm(413525);
        // 
        // btnExtra3
        // 
        btnExtra3.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(413601));
        btnExtra3.Name = global::aps.aicm(413571);
        btnExtra3.Text = global::aps.aicm(413571);
        // 
        // btnExtra4
        // 
        btnExtra4.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(413683));
        btnExtra4.Name = global::aps.aicm(413643);
        btnExtra4.Text = global::aps.aicm(413643);
        // 
        // icFilters
        // 
        icFilters.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        icFilters.BackgroundStyle.BorderBottomWidth = 1;
        icFilters.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(231, 227, 231);
        icFilters.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        icFilters.BackgroundStyle.BorderLeftWidth = 1;
        icFilters.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        icFilters.BackgroundStyle.BorderRightWidth = 1;
        icFilters.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        icFilters.BackgroundStyle.BorderTopWidth = 1;
        icFilters.BackgroundStyle.CornerDiameter = 4;
        icFilters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        icFilters.CanCustomize = false;
        icFilters.ItemSpacing = 6;
        icFilters.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
        icFilters.Name = global::aps.aicm(413219);
        icFilters.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { icHorizontal, lblFilters });
        icFilters.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        icFilters.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // icHorizontal
        // 
        icHorizontal.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        icHorizontal.BackgroundStyle.BorderBottomColor = System.Drawing.Color.FromArgb(231, 227, 231);
        icHorizontal.BackgroundStyle.BorderBottomWidth = 1;
        icHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        icHorizontal.CanCustomize = false;
        icHorizontal.Name = global::aps.aicm(413194);
        icHorizontal.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnAnyFilter, btnProfileFilter, btnProjectFilter, btnCustomerFilter, btnStatusFilter });
        icHorizontal.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        icHorizontal.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // btnAnyFilter
        // 
        btnAnyFilter.CanCustomize = false;
        btnAnyFilter.Category = global::aps.aicm(376137);
        btnAnyFilter.Checked = true;
        btnAnyFilter.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(376481));
        btnAnyFilter.Name = global::aps.aicm(376120);
        btnAnyFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF1);
        btnAnyFilter.Tooltip = global::aps.aicm(376069);
        // 
        // btnProfileFilter
        // 
        btnProfileFilter.CanCustomize = false;
        btnProfileFilter.Category = global::aps.aicm(376137);
        btnProfileFilter.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(376144));
        btnProfileFilter.Name = global::aps.aicm(376230);
        btnProfileFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF2);
        btnProfileFilter.Tooltip = global::aps.aicm(375430);
        // 
        // btnProjectFilter
        // 
        btnProjectFilter.CanCustomize = false;
        btnProjectFilter.Category = global::aps.aicm(376137);
        btnProjectFilter.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(375525));
        btnProjectFilter.Name = global::aps.aicm(375494);
        btnProjectFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF3);
        btnProjectFilter.Tooltip = global::aps.aicm(375074);
        // 
        // btnCustomerFilter
        // 
        btnCustomerFilter.CanCustomize = false;
        btnCustomerFilter.Category = global::aps.aicm(376137);
        btnCustomerFilter.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(375096));
        btnCustomerFilter.Name = global::aps.aicm(375069);
        btnCustomerFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF4);
        btnCustomerFilter.Tooltip = global::aps.aicm(375166);
        // 
        // btnStatusFilter
        // 
        btnStatusFilter.CanCustomize = false;
        btnStatusFilter.Category = global::aps.aicm(376137);
        btnStatusFilter.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(375119));
        btnStatusFilter.Name = global::aps.aicm(375219);
        btnStatusFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF5);
        btnStatusFilter.Tooltip = global::aps.aicm(375189);
        // 
        // lblFilters
        // 
        lblFilters.CanCustomize = false;
        lblFilters.Name = global::aps.aicm(375290);
        lblFilters.Text = global::aps.aicm(376137);
        lblFilters.TextAlignment = System.Drawing.StringAlignment.Center;
        // 
        // btnImport
        // 
        btnImport.AutoExpandOnClick = true;
        btnImport.BeginGroup = true;
        btnImport.CanCustomize = false;
        btnImport.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(411272));
        btnImport.Name = global::aps.aicm(411360);
        btnImport.Text = global::aps.aicm(411343);
        // 
        // btnControl
        // 
        btnControl.BeginGroup = true;
        btnControl.CanCustomize = false;
        btnControl.Category = global::aps.aicm(412528);
        btnControl.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(424374));
        btnControl.Name = global::aps.aicm(424406);
        btnControl.Text = global::aps.aicm(424878);
        // 
        // btnStartManFeedback
        // 
        btnStartManFeedback.CanCustomize = false;
        btnStartManFeedback.Category = global::aps.aicm(412528);
        btnStartManFeedback.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(424264));
        btnStartManFeedback.Name = global::aps.aicm(424589);
        btnStartManFeedback.Text = global::aps.aicm(424198);
        // 
        // cmbMef
        // 
        cmbMef.AntiAlias = true;
        cmbMef.DockSide = DevComponents.DotNetBar.eDockSide.Document;
        cmbMef.Font = new System.Drawing.Font(global::aps.aicm(414540), 9F);
        cmbMef.IsMaximized = false;
        cmbMef.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { cmMef });
        cmbMef.Location = new System.Drawing.Point(657, 80);
        cmbMef.Name = global::aps.aicm(424520);
        cmbMef.Size = new System.Drawing.Size(46, 27);
        cmbMef.Stretch = true;
        cmbMef.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        cmbMef.TabIndex = 9;
        cmbMef.TabStop = false;
        cmbMef.Text = global::aps.aicm(422233);
        // 
        // cmMef
        // 
        cmMef.AutoExpandOnClick = true;
        cmMef.Name = global::aps.aicm(424771);
        cmMef.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnSendToProduction, btnExport, btnAction, btnCheckPart, btnControlMef, btnSubcontracting, btnShipping, btnRecomputeFabjobProgress, btnControlInfo, btnMergeMef, btnDeletePart, btnDeletePartNotNested, btnFabJobVentilationError, btnStatusChange, btnDeclareTerminated, btnUnlock, btnDeclareArchived, btnAcceptStockTypeChange, btnFabjobAnalysis });
        // 
        // btnSendToProduction
        // 
        btnSendToProduction.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(425270));
        btnSendToProduction.Name = global::aps.aicm(424812);
        btnSendToProduction.Text = global::aps.aicm(415467);
        // 
        // btnExport
        // 
        btnExport.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(424211));
        btnExport.Name = global::aps.aicm(424837);
        btnExport.Text = global::aps.aicm(417287);
        // 
        // btnAction
        // 
        btnAction.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(424781));
        btnAction.Name = global::aps.aicm(424868);
        btnAction.Text = global::aps.aicm(417466);
        // 
        // btnCheckPart
        // 
        btnCheckPart.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(424310));
        btnCheckPart.Name = global::aps.aicm(424551);
        btnCheckPart.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
        btnCheckPart.Text = global::aps.aicm(424847);
        // 
        // btnControlMef
        // 
        btnControlMef.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(424510));
        btnControlMef.Name = global::aps.aicm(424887);
        btnControlMef.Text = global::aps.aicm(424878);
        // 
        // btnSubcontracting
        // 
        btnSubcontracting.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(371396));
        btnSubcontracting.Name = global::aps.aicm(371141);
        btnSubcontracting.Text = global::aps.aicm(371159);
        // 
        // btnRecomputeFabjobProgress
        // 
        btnRecomputeFabjobProgress.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(370726));
        btnRecomputeFabjobProgress.Name = global::aps.aicm(370694);
        btnRecomputeFabjobProgress.Text = global::aps.aicm(370785);
        // 
        // btnControlInfo
        // 
        btnControlInfo.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(370811));
        btnControlInfo.Name = global::aps.aicm(370767);
        btnControlInfo.Text = global::aps.aicm(370782);
        // 
        // btnMergeMef
        // 
        btnMergeMef.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(370874));
        btnMergeMef.Name = global::aps.aicm(370834);
        btnMergeMef.Text = global::aps.aicm(370846);
        // 
        // btnDeletePart
        // 
        btnDeletePart.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(370932));
        btnDeletePart.Name = global::aps.aicm(374739);
        btnDeletePart.Text = global::aps.aicm(374313);
        // 
        // btnDeletePartNotNested
        // 
        btnDeletePartNotNested.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(374382));
        btnDeletePartNotNested.Name = global::aps.aicm(373891);
        btnDeletePartNotNested.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnDeletePartNotNestedDelete, btnDeletePartNotNestedAddToNewMef, btnDeletePartNotNestedAddToExistingMef });
        btnDeletePartNotNested.Text = global::aps.aicm(373914);
        // 
        // btnDeletePartNotNestedDelete
        // 
        btnDeletePartNotNestedDelete.Name = global::aps.aicm(374014);
        btnDeletePartNotNestedDelete.Text = global::aps.aicm(373979);
        // 
        // btnDeletePartNotNestedAddToNewMef
        // 
        btnDeletePartNotNestedAddToNewMef.Name = global::aps.aicm(373544);
        btnDeletePartNotNestedAddToNewMef.Text = global::aps.aicm(373518);
        // 
        // btnDeletePartNotNestedAddToExistingMef
        // 
        btnDeletePartNotNestedAddToExistingMef.Name = global::aps.aicm(373436);
        btnDeletePartNotNestedAddToExistingMef.Text = global::aps.aicm(373023);
        // 
        // btnFabJobVentilationError
        // 
        btnFabJobVentilationError.Button.Name = "";
        btnFabJobVentilationError.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(373072));
        btnFabJobVentilationError.Name = global::aps.aicm(373167);
        btnFabJobVentilationError.Text = global::aps.aicm(373129);
        // 
        // btnStatusChange
        // 
        btnStatusChange.Name = global::aps.aicm(373136);
        btnStatusChange.Text = global::aps.aicm(373216);
        // 
        // btnDeclareTerminated
        // 
        btnDeclareTerminated.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(373231));
        btnDeclareTerminated.Name = global::aps.aicm(373214);
        btnDeclareTerminated.Text = global::aps.aicm(372754);
        // 
        // btnUnlock
        // 
        btnUnlock.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(372763));
        btnUnlock.Name = global::aps.aicm(372842);
        btnUnlock.Text = global::aps.aicm(372852);
        // 
        // btnDeclareArchived
        // 
        btnDeclareArchived.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(372806));
        btnDeclareArchived.Name = global::aps.aicm(372899);
        btnDeclareArchived.Text = global::aps.aicm(372922);
        // 
        // btnAcceptStockTypeChange
        // 
        btnAcceptStockTypeChange.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(372869));
        btnAcceptStockTypeChange.Name = global::aps.aicm(412852);
        btnAcceptStockTypeChange.Text = global::aps.aicm(412821);
        // 
        // btnFabjobAnalysis
        // 
        btnFabjobAnalysis.BeginGroup = true;
        btnFabjobAnalysis.Name = global::aps.aicm(412916);
        btnFabjobAnalysis.Text = global::aps.aicm(412882);
        // 
        // btnShipping
        // 
        btnShipping.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(412448));
        btnShipping.Name = global::aps.aicm(412416);
        btnShipping.Text = global::aps.aicm(412436);
        btnShipping.Visible = false;
        // 
        // btnMefProdPriorities
        // 
        btnMefProdPriorities.Category = global::aps.aicm(412528);
        btnMefProdPriorities.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(412488));
        btnMefProdPriorities.Name = global::aps.aicm(412602);
        btnMefProdPriorities.Text = global::aps.aicm(412575);
        btnMefProdPriorities.Tooltip = global::aps.aicm(412575);
        // 
        // btnStock
        // 
        btnStock.AutoCheckOnClick = true;
        btnStock.BeginGroup = true;
        btnStock.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(412668));
        btnStock.Name = global::aps.aicm(412106);
        btnStock.Text = global::aps.aicm(412123);
        // 
        // btnRefreshStock
        // 
        btnRefreshStock.CanCustomize = false;
        btnRefreshStock.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(411704));
        btnRefreshStock.Name = global::aps.aicm(411812);
        btnRefreshStock.Text = global::aps.aicm(411828);
        // 
        // ilFabjobStates
        // 
        ilFabjobStates.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(global::aps.aicm(411781));
        ilFabjobStates.TransparentColor = System.Drawing.Color.Transparent;
        ilFabjobStates.Images.SetKeyName(0, global::aps.aicm(411872));
        ilFabjobStates.Images.SetKeyName(1, global::aps.aicm(411867));
        ilFabjobStates.Images.SetKeyName(2, global::aps.aicm(415531));
        ilFabjobStates.Images.SetKeyName(3, global::aps.aicm(415502));
        ilFabjobStates.Images.SetKeyName(4, global::aps.aicm(415295));
        // 
        // btnRecalcTimes
        // 
        btnRecalcTimes.CanCustomize = false;
        btnRecalcTimes.Category = global::aps.aicm(412528);
        btnRecalcTimes.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(415259));
        btnRecalcTimes.Name = global::aps.aicm(415300);
        btnRecalcTimes.Text = global::aps.aicm(415317);
        // 
        // btnSendToProductionRub
        // 
        btnSendToProductionRub.Category = global::aps.aicm(412528);
        btnSendToProductionRub.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(415398));
        btnSendToProductionRub.Name = global::aps.aicm(415362);
        btnSendToProductionRub.Text = global::aps.aicm(415467);
        // 
        // btnExportRub
        // 
        btnExportRub.BeginGroup = true;
        btnExportRub.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(415431));
        btnExportRub.Name = global::aps.aicm(417314);
        btnExportRub.Text = global::aps.aicm(417287);
        // 
        // btnActionRub
        // 
        btnActionRub.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(417401));
        btnActionRub.Name = global::aps.aicm(417372);
        btnActionRub.Text = global::aps.aicm(417466);
        // 
        // btnSaveMef
        // 
        btnSaveMef.BeginGroup = true;
        btnSaveMef.CanCustomize = false;
        btnSaveMef.Category = global::aps.aicm(417430);
        btnSaveMef.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(417515));
        btnSaveMef.Name = global::aps.aicm(417475);
        btnSaveMef.Text = global::aps.aicm(417502);
        // 
        // btnRestoreMef
        // 
        btnRestoreMef.CanCustomize = false;
        btnRestoreMef.Category = global::aps.aicm(417430);
        btnRestoreMef.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(417122));
        btnRestoreMef.Name = global::aps.aicm(417097);
        btnRestoreMef.Text = global::aps.aicm(417190);
        // 
        // btnMEFBuilder
        // 
        btnMEFBuilder.Category = global::aps.aicm(417164);
        btnMEFBuilder.GlobalItem = false;
        btnMEFBuilder.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(417182));
        btnMEFBuilder.Name = global::aps.aicm(417273);
        btnMEFBuilder.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlJ);
        btnMEFBuilder.Text = global::aps.aicm(417223);
        btnMEFBuilder.Tooltip = global::aps.aicm(417223);
        // 
        // btnPartSynch
        // 
        btnPartSynch.Category = global::aps.aicm(412528);
        btnPartSynch.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(417242));
        btnPartSynch.Name = global::aps.aicm(416812);
        btnPartSynch.Text = global::aps.aicm(416825);
        // 
        // btnEdition
        // 
        btnEdition.Category = global::aps.aicm(415099);
        btnEdition.GlobalItem = false;
        btnEdition.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(416774));
        btnEdition.Name = global::aps.aicm(416841);
        btnEdition.Text = global::aps.aicm(416931);
        // 
        // btnAdditionalsInformations
        // 
        btnAdditionalsInformations.Category = global::aps.aicm(415099);
        btnAdditionalsInformations.GlobalItem = false;
        btnAdditionalsInformations.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(416954));
        btnAdditionalsInformations.Name = global::aps.aicm(416994);
        btnAdditionalsInformations.Text = global::aps.aicm(416967);
        btnAdditionalsInformations.Tooltip = global::aps.aicm(416967);
        // 
        // btnStockControl
        // 
        btnStockControl.AutoCheckOnClick = true;
        btnStockControl.Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(416559));
        btnStockControl.Name = global::aps.aicm(416530);
        btnStockControl.Text = global::aps.aicm(414221);
        // 
        // mefStateFilterSelector
        // 
        mefStateFilterSelector.GlobalItem = false;
        mefStateFilterSelector.MultiSelection = false;
        mefStateFilterSelector.Name = global::aps.aicm(414320);
        mefStateFilterSelector.ReadOnly = false;
        mefStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        mefStateFilterSelector.Value = NormeLin.Base.Enums.MefArchiveStatusFilter.All;
        // 
        // fabjobStateFilterSelector
        // 
        fabjobStateFilterSelector.GlobalItem = false;
        fabjobStateFilterSelector.MultiSelection = true;
        fabjobStateFilterSelector.Name = global::aps.aicm(417559);
        fabjobStateFilterSelector.ReadOnly = false;
        fabjobStateFilterSelector.Text = global::aps.aicm(417662);
        fabjobStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        fabjobStateFilterSelector.Value = ValvoNia.Base.Enums.MefStatusFilter.All;
        // 
        // FormImbrication
        // 
        ActiveKey2 = false;
        HelpId = 36;
        Icon = (System.Drawing.Icon)resources.GetObject(global::aps.aicm(417717));
        MinimumSize = new System.Drawing.Size(852, 533);
        Name = global::aps.aicm(417679);
        PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Auto;
        Size = new System.Drawing.Size(852, 533);
        Titre = global::aps.aicm(417783);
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
        ((System.ComponentModel.ISupportInitialize)(tsButtonBar)).EndInit();
        pnlRecherche.ResumeLayout(false);
        pnlPrincipal.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dgvMef)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bsFabJobTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(spTabStrip1)).EndInit();
        pnlFilter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(dgvCustomerFilter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bsCustomer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dgvProjectFilter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bsProjects)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dgvProfileFilter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bsProfile)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dgvStatusFilter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bsStatut)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dgvComposition)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bsFabDetTable)).EndInit();
        pnlImbrication.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(cmbComposition)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(cmbMef)).EndInit();
        ResumeLayout(false);
    }
}
