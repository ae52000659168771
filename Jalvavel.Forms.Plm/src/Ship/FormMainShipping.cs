/*
 * Builds the shipping form's layout on top of FormStandard. A tab strip switches the central
 * pnlMain between four levels: filter, carriages, shipments and composition. Each level shows a
 * grid bound to a BindingSource whose list type is set here. Side panels are placed by
 * spDockingExtender at dock sites: the tree, assemblies, parts, packages, available shipments,
 * preview and bars. Context menu bars group the status, copy and quantity commands for the
 * carriage, shipment and composition grids.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Data.Alridex.Ship;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormMainShipping : FormStandard
    {
        /// <summary>
        /// Owns the BindingSources, filter TabItems, ImageLists and bgwfAddToCompo, since each was
        /// created with it. Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlFilter;
        /// <summary>
        /// Docked left, with btnShowTree as its state button. shipExplorer fills it and starts with
        /// a null Filter.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlTree;
        internal DevComponents.DotNetBar.PanelEx pnlAssemblies;
        internal ElnoRa.SP_DataGridView dgvAssemblies;
        internal DevComponents.DotNetBar.PanelEx pnlParts;
        internal ElnoRa.SP_DataGridView dgvParts;
        internal DevComponents.DotNetBar.PanelEx pnlPackages;
        internal ElnoRa.SP_DataGridView dgvPackages;
        internal ElnoRa.SpDockingExtender spDockingExtender;
        internal System.Windows.Forms.ImageList ilDock;
        internal DevComponents.DotNetBar.ButtonItem btnShowTree;
        internal DevComponents.DotNetBar.ButtonItem btnPackages;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.ButtonItem btnControl;
        internal DevComponents.DotNetBar.ButtonItem btnFind;
        internal DevComponents.DotNetBar.ButtonItem btnEdition;
        internal DevComponents.DotNetBar.ItemContainer icVertical;
        internal DevComponents.DotNetBar.ItemContainer icHorizontal;
        internal DevComponents.DotNetBar.ButtonItem btnAnyFilter;
        internal DevComponents.DotNetBar.ButtonItem btnProjectFilter;
        internal DevComponents.DotNetBar.ButtonItem btnCustomerFilter;
        private DevComponents.DotNetBar.LabelItem lblFilterCaption;
        internal DevComponents.DotNetBar.ButtonItem btnMefFilter;
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        /// <summary>
        /// Docked at the bottom of pnlFilter, with AutoSelectAttachedControl set. Choosing a tab
        /// brings up its attached filter grid. tiAnyFilter has no attached control, so it is the
        /// only tab that shows no grid.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsFilter;
        /// <summary>
        /// The initially checked and selected level. Ctrl+F1 to Ctrl+F4 select the filter,
        /// carriage, shipment and composition levels in that order.
        /// </summary>
        internal ElnoRa.Data.ButtonLevel btnLevelFilter;
        internal ElnoRa.Data.ButtonLevel btnLevelCarriage;
        internal ElnoRa.Data.ButtonLevel btnLevelShipment;
        internal DevComponents.DotNetBar.TabItem tiAnyFilter;
        internal DevComponents.DotNetBar.TabItem tiMefFilter;
        internal DevComponents.DotNetBar.TabItem tiProjectFilter;
        internal DevComponents.DotNetBar.TabItem tiCustomerFilter;
        internal ElnoRa.SP_DataGridView dgvProjectFilter;
        internal ElnoRa.SP_DataGridView dgvCustomerFilter;
        internal ElnoRa.SP_DataGridView dgvMefFilter;
        internal ElnoRa.SP_DataGridView dgvShipments;
        private DevComponents.DotNetBar.ButtonItem btnPreviousLevel;
        private DevComponents.DotNetBar.ButtonItem btnNextLevel;
        internal ElnoRa.SP_DataGridView dgvComposition;
        internal DevComponents.DotNetBar.PanelEx pnlAvailableShipments;
        internal ElnoRa.SP_DataGridView dgvAvailableShipments;
        internal ElnoRa.Data.ButtonLevel btnLevelComposition;
        internal ElnoRa.SP_DataGridView dgvCarriages;
        internal DevComponents.DotNetBar.ContextMenuBar cmbCarriages;
        internal DevComponents.DotNetBar.ButtonItem btnCmbCarriages;
        internal DevComponents.DotNetBar.ContextMenuBar cmbShipments;
        internal DevComponents.DotNetBar.ButtonItem btnCmbShipments;
        internal DevComponents.DotNetBar.ButtonItem btnCmControl;
        internal DevComponents.DotNetBar.ContextMenuBar cmbComposition;
        internal DevComponents.DotNetBar.ButtonItem btnCmbComposition;
        internal System.Windows.Forms.BindingSource bsProject;
        internal System.Windows.Forms.BindingSource bsCustomer;
        internal System.Windows.Forms.BindingSource bsFabJobTable;
        internal System.Windows.Forms.BindingSource bsCarriageTable;
        internal System.Windows.Forms.BindingSource bsShipmentTable;
        internal System.Windows.Forms.BindingSource bsShipmentDetTable;
        /// <summary>
        /// Typed to the same Shipment_Table list as bsShipmentTable but kept separate. Its position
        /// and contents therefore move independently of the shipment level.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsAvailableShipments;
        internal System.Windows.Forms.BindingSource bsPackageViewTable;
        internal DbTvShipExplorer shipExplorer;
        internal DevComponents.DotNetBar.ButtonItem btnSetQty;
        /// <summary>
        /// Both workers here allow cancellation, so a running job can be asked to stop before a new
        /// selection starts another.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker bgwTreeSelection;
        internal System.ComponentModel.BackgroundWorker bgwStateString;
        public DevComponents.DotNetBar.ButtonItem btnCmShpStatus;
        internal DevComponents.DotNetBar.ButtonItem btnCmShpStatusChecked;
        public DevComponents.DotNetBar.ButtonItem btnCmCarStatus;
        internal DevComponents.DotNetBar.ButtonItem btnCmCarStatusChecked;
        internal DevComponents.DotNetBar.ButtonItem btnCmCarStatusSent;
        internal DevComponents.DotNetBar.ButtonItem btnCmCarStatusDelivered;
        internal System.Windows.Forms.BindingSource bsParts;
        /// <summary>
        /// bsAssemblies, bsParts and bsBars get no list type here, only AllowNew = false. Their
        /// grids show rows only once a DataSource is assigned at run time.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsAssemblies;
        internal DevComponents.DotNetBar.ButtonItem btnCmCarCreateMef;
        internal DevComponents.DotNetBar.ButtonItem btnPlan;
        internal DevComponents.DotNetBar.ButtonItem btnBarCodeInput;
        /// <summary>
        /// Starts disabled and toggles its own checked state on click. btnBarCodeInput and
        /// btnControl also start disabled.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnProduction;
        internal DevComponents.DotNetBar.ButtonItem btnCmCarShowPath;
        internal ElnoRa.Data.Alridex.Ship.CarriageStateFilterSelector carriageStateFilterSelector;
        internal DevComponents.DotNetBar.ButtonItem btnCmCarAssociateMef;
        /// <summary>
        /// Reports progress and, with logging off, closes automatically; WaitingTime is 50.
        /// </summary>
        internal BackGroundWorkerForm bgwfAddToCompo;
        internal DevComponents.DotNetBar.ButtonItem btnCmShpStatusPrepared;
        internal DevComponents.DotNetBar.ContextMenuBar cmbAvailableShipments;
        internal DevComponents.DotNetBar.ButtonItem btnCmbAvailableShipments;
        internal DevComponents.DotNetBar.ButtonItem btnShowPreview;
        internal DevComponents.DotNetBar.PanelEx pnlPreview;
        internal DevComponents.DotNetBar.LabelItem lbActualWeight;
        internal System.Windows.Forms.ImageList ilCheckBox16;
        /// <summary>
        /// Starts at the value obtained by casting -1 to DrawingStatus, and allows multiple
        /// selection.
        /// </summary>
        internal ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal ElnoRa.Data.SpTabStrip spTabStrip1;
        internal DevComponents.DotNetBar.PanelEx pnlBars;
        internal ElnoRa.SP_DataGridView dgvBars;
        internal System.Windows.Forms.BindingSource bsBars;
        internal DevComponents.DotNetBar.ButtonItem btnSubcontractorFilter;
        internal DevComponents.DotNetBar.TabItem tiSubcontractorFilter;
        internal ElnoRa.SP_DataGridView dgvSubcontractorFilter;
        internal System.Windows.Forms.BindingSource bsSubcontractorTable;
        internal DevComponents.DotNetBar.ButtonItem btnCmShpStatusPending;
        internal DevComponents.DotNetBar.ButtonItem btnCmCarStatusPending;
        internal DevComponents.DotNetBar.ButtonItem btnShipmentSubcontractingCopy;
        internal DevComponents.DotNetBar.ButtonItem btnShipmentCopyToOtherSubcontractor;
        internal DevComponents.DotNetBar.ButtonItem btnShipmentCopyToOtherShipment;
        internal DevComponents.DotNetBar.ButtonItem btnShowIncomingCarriage;

        #region Constructor

        /// <summary>
        /// All controls exist only after InitializeComponent returns, so no member above may be
        /// touched before that.
        /// </summary>
        public FormMainShipping()
        {
            InitializeComponent();
        }

        #endregion Constructor

        /// <summary>
        /// With disposing true, components is disposed first, taking its owned items with it. Then
        /// the base form cleans up, on either path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, calls BeginInit or SuspendLayout on each, sets properties and
        /// parents, and ends with the matching EndInit and ResumeLayout calls. Each
        /// SetChildIndex(…, 0) call pushes the earlier ones back by one. After the last call,
        /// pnlPrincipal is at index 0, pnlRecherche at 1, tsButtonBar at 2 and dockSiteTop at 3.
        /// Reordering those calls changes the z-order and the order in which the docked controls
        /// claim their space.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainShipping));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            btnLevelFilter = new ElnoRa.Data.ButtonLevel();
            pnlFilter = new DevComponents.DotNetBar.PanelEx();
            dgvSubcontractorFilter = new ElnoRa.SP_DataGridView();
            bsSubcontractorTable = new System.Windows.Forms.BindingSource(components);
            dgvMefFilter = new ElnoRa.SP_DataGridView();
            bsFabJobTable = new System.Windows.Forms.BindingSource(components);
            dgvCustomerFilter = new ElnoRa.SP_DataGridView();
            bsCustomer = new System.Windows.Forms.BindingSource(components);
            dgvProjectFilter = new ElnoRa.SP_DataGridView();
            bsProject = new System.Windows.Forms.BindingSource(components);
            tsFilter = new DevComponents.DotNetBar.TabStrip();
            tiAnyFilter = new DevComponents.DotNetBar.TabItem(components);
            tiProjectFilter = new DevComponents.DotNetBar.TabItem(components);
            tiCustomerFilter = new DevComponents.DotNetBar.TabItem(components);
            tiMefFilter = new DevComponents.DotNetBar.TabItem(components);
            tiSubcontractorFilter = new DevComponents.DotNetBar.TabItem(components);
            btnLevelCarriage = new ElnoRa.Data.ButtonLevel();
            dgvCarriages = new ElnoRa.SP_DataGridView();
            bsCarriageTable = new System.Windows.Forms.BindingSource(components);
            btnLevelShipment = new ElnoRa.Data.ButtonLevel();
            dgvShipments = new ElnoRa.SP_DataGridView();
            bsShipmentTable = new System.Windows.Forms.BindingSource(components);
            btnLevelComposition = new ElnoRa.Data.ButtonLevel();
            dgvComposition = new ElnoRa.SP_DataGridView();
            bsShipmentDetTable = new System.Windows.Forms.BindingSource(components);
            btnPreviousLevel = new DevComponents.DotNetBar.ButtonItem();
            btnNextLevel = new DevComponents.DotNetBar.ButtonItem();
            btnCmShpStatusPrepared = new DevComponents.DotNetBar.ButtonItem();
            carriageStateFilterSelector = new ElnoRa.Data.Alridex.Ship.CarriageStateFilterSelector();
            pnlAvailableShipments = new DevComponents.DotNetBar.PanelEx();
            dgvAvailableShipments = new ElnoRa.SP_DataGridView();
            bsAvailableShipments = new System.Windows.Forms.BindingSource(components);
            pnlMain = new DevComponents.DotNetBar.PanelEx();
            pnlTree = new DevComponents.DotNetBar.PanelEx();
            shipExplorer = new DbTvShipExplorer();
            pnlAssemblies = new DevComponents.DotNetBar.PanelEx();
            dgvAssemblies = new ElnoRa.SP_DataGridView();
            bsAssemblies = new System.Windows.Forms.BindingSource(components);
            pnlParts = new DevComponents.DotNetBar.PanelEx();
            dgvParts = new ElnoRa.SP_DataGridView();
            bsParts = new System.Windows.Forms.BindingSource(components);
            pnlPackages = new DevComponents.DotNetBar.PanelEx();
            dgvPackages = new ElnoRa.SP_DataGridView();
            bsPackageViewTable = new System.Windows.Forms.BindingSource(components);
            spDockingExtender = new ElnoRa.SpDockingExtender();
            btnShowTree = new DevComponents.DotNetBar.ButtonItem();
            cmbCarriages = new DevComponents.DotNetBar.ContextMenuBar();
            btnCmbCarriages = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarStatus = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarStatusPending = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarStatusChecked = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarStatusSent = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarStatusDelivered = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarCreateMef = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarAssociateMef = new DevComponents.DotNetBar.ButtonItem();
            btnCmCarShowPath = new DevComponents.DotNetBar.ButtonItem();
            cmbShipments = new DevComponents.DotNetBar.ContextMenuBar();
            btnCmbShipments = new DevComponents.DotNetBar.ButtonItem();
            btnCmControl = new DevComponents.DotNetBar.ButtonItem();
            btnShipmentSubcontractingCopy = new DevComponents.DotNetBar.ButtonItem();
            btnShipmentCopyToOtherSubcontractor = new DevComponents.DotNetBar.ButtonItem();
            btnShipmentCopyToOtherShipment = new DevComponents.DotNetBar.ButtonItem();
            btnCmShpStatus = new DevComponents.DotNetBar.ButtonItem();
            btnCmShpStatusPending = new DevComponents.DotNetBar.ButtonItem();
            btnCmShpStatusChecked = new DevComponents.DotNetBar.ButtonItem();
            cmbComposition = new DevComponents.DotNetBar.ContextMenuBar();
            btnCmbComposition = new DevComponents.DotNetBar.ButtonItem();
            btnSetQty = new DevComponents.DotNetBar.ButtonItem();
            cmbAvailableShipments = new DevComponents.DotNetBar.ContextMenuBar();
            btnCmbAvailableShipments = new DevComponents.DotNetBar.ButtonItem();
            pnlPreview = new DevComponents.DotNetBar.PanelEx();
            btnShowPreview = new DevComponents.DotNetBar.ButtonItem();
            pnlBars = new DevComponents.DotNetBar.PanelEx();
            dgvBars = new ElnoRa.SP_DataGridView();
            bsBars = new System.Windows.Forms.BindingSource(components);
            btnProduction = new DevComponents.DotNetBar.ButtonItem();
            ilDock = new System.Windows.Forms.ImageList(components);
            btnPackages = new DevComponents.DotNetBar.ButtonItem();
            btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            btnControl = new DevComponents.DotNetBar.ButtonItem();
            btnFind = new DevComponents.DotNetBar.ButtonItem();
            btnEdition = new DevComponents.DotNetBar.ButtonItem();
            icVertical = new DevComponents.DotNetBar.ItemContainer();
            icHorizontal = new DevComponents.DotNetBar.ItemContainer();
            btnAnyFilter = new DevComponents.DotNetBar.ButtonItem();
            btnProjectFilter = new DevComponents.DotNetBar.ButtonItem();
            btnCustomerFilter = new DevComponents.DotNetBar.ButtonItem();
            btnMefFilter = new DevComponents.DotNetBar.ButtonItem();
            btnSubcontractorFilter = new DevComponents.DotNetBar.ButtonItem();
            lblFilterCaption = new DevComponents.DotNetBar.LabelItem();
            bgwTreeSelection = new System.ComponentModel.BackgroundWorker();
            bgwStateString = new System.ComponentModel.BackgroundWorker();
            btnPlan = new DevComponents.DotNetBar.ButtonItem();
            btnBarCodeInput = new DevComponents.DotNetBar.ButtonItem();
            bgwfAddToCompo = new BackGroundWorkerForm(components);
            lbActualWeight = new DevComponents.DotNetBar.LabelItem();
            projectMgrStateFilterSelector = new ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector();
            ilCheckBox16 = new System.Windows.Forms.ImageList(components);
            btnShowIncomingCarriage = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(tsButtonBar)).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spTabStrip1)).BeginInit();
            pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvSubcontractorFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsSubcontractorTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvMefFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsFabJobTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvCustomerFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvProjectFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvCarriages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsCarriageTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvShipments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsShipmentTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvComposition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsShipmentDetTable)).BeginInit();
            pnlAvailableShipments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvAvailableShipments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsAvailableShipments)).BeginInit();
            pnlMain.SuspendLayout();
            pnlTree.SuspendLayout();
            pnlAssemblies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvAssemblies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsAssemblies)).BeginInit();
            pnlParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsParts)).BeginInit();
            pnlPackages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsPackageViewTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbCarriages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbShipments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbComposition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbAvailableShipments)).BeginInit();
            pnlBars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsBars)).BeginInit();
            SuspendLayout();
            // 
            // tsButtonBar
            // 
            tsButtonBar.Size = new System.Drawing.Size(1125, 43);
            spDockingExtender.GetSpDockProperties(tsButtonBar).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(tsButtonBar).DockPanel = null;
            spDockingExtender.GetSpDockProperties(tsButtonBar).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            pnlRecherche.Size = new System.Drawing.Size(1125, 30);
            spDockingExtender.GetSpDockProperties(pnlRecherche).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlRecherche).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlRecherche).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(pnlRecherche).StateButton = null;
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(pnlPreview);
            pnlPrincipal.Controls.Add(cmbAvailableShipments);
            pnlPrincipal.Controls.Add(cmbComposition);
            pnlPrincipal.Controls.Add(cmbShipments);
            pnlPrincipal.Controls.Add(pnlMain);
            pnlPrincipal.Controls.Add(pnlAvailableShipments);
            pnlPrincipal.Controls.Add(cmbCarriages);
            pnlPrincipal.Controls.Add(pnlPackages);
            pnlPrincipal.Controls.Add(pnlParts);
            pnlPrincipal.Controls.Add(pnlAssemblies);
            pnlPrincipal.Controls.Add(pnlTree);
            pnlPrincipal.Controls.Add(pnlBars);
            pnlPrincipal.Size = new System.Drawing.Size(1125, 615);
            spDockingExtender.GetSpDockProperties(pnlPrincipal).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlPrincipal).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlPrincipal).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(pnlPrincipal).StateButton = null;
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDockingExtender.GetSpDockProperties(lblCle0).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(lblCle0).DockPanel = null;
            spDockingExtender.GetSpDockProperties(lblCle0).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(lblCle0).StateButton = null;
            lblCle0.Text = global::aps.aicm(240038);
            // 
            // tsBtnTools
            // 
            tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnShowTree,
            btnShowPreview,
            btnPackages,
            icVertical,
            carriageStateFilterSelector,
            btnRefresh,
            btnControl,
            btnShowIncomingCarriage,
            btnProduction,
            btnFind,
            btnEdition,
            btnPlan,
            btnBarCodeInput,
            lbActualWeight,
            projectMgrStateFilterSelector});
            // 
            // lblCle1
            // 
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDockingExtender.GetSpDockProperties(lblCle1).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(lblCle1).DockPanel = null;
            spDockingExtender.GetSpDockProperties(lblCle1).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            spDockingExtender.GetSpDockProperties(ecCle1).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(ecCle1).DockPanel = null;
            spDockingExtender.GetSpDockProperties(ecCle1).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            dockSiteTop.Size = new System.Drawing.Size(1125, 0);
            spDockingExtender.GetSpDockProperties(dockSiteTop).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dockSiteTop).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dockSiteTop).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            dockSiteBottom.Location = new System.Drawing.Point(0, 688);
            dockSiteBottom.Size = new System.Drawing.Size(1125, 0);
            spDockingExtender.GetSpDockProperties(dockSiteBottom).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dockSiteBottom).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dockSiteBottom).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            dockSiteLeft.Size = new System.Drawing.Size(0, 688);
            spDockingExtender.GetSpDockProperties(dockSiteLeft).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dockSiteLeft).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dockSiteLeft).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            dockSiteRight.Location = new System.Drawing.Point(1125, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 688);
            spDockingExtender.GetSpDockProperties(dockSiteRight).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dockSiteRight).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dockSiteRight).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            barManager.Images = ilDock;
            barManager.UseHook = true;
            // 
            // toolBarDockSiteLeft
            // 
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 688);
            spDockingExtender.GetSpDockProperties(toolBarDockSiteLeft).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(toolBarDockSiteLeft).DockPanel = null;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteLeft).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            toolBarDockSiteRight.Location = new System.Drawing.Point(1125, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 688);
            spDockingExtender.GetSpDockProperties(toolBarDockSiteRight).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(toolBarDockSiteRight).DockPanel = null;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteRight).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            toolBarDockSiteTop.Size = new System.Drawing.Size(1125, 0);
            spDockingExtender.GetSpDockProperties(toolBarDockSiteTop).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(toolBarDockSiteTop).DockPanel = null;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteTop).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 688);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(1125, 0);
            spDockingExtender.GetSpDockProperties(toolBarDockSiteBottom).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(toolBarDockSiteBottom).DockPanel = null;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteBottom).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            ecCle0.Champ = global::aps.aicm(238969);
            ecCle0.ChampCle = global::aps.aicm(238913);
            spDockingExtender.GetSpDockProperties(ecCle0).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(ecCle0).DockPanel = null;
            spDockingExtender.GetSpDockProperties(ecCle0).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(ecCle0).StateButton = null;
            ecCle0.Table = global::aps.aicm(238934);
            // 
            // spTabStrip1
            // 
            spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            spTabStrip1.AutoHideAnimationTime = 800;
            spTabStrip1.BarType = (DevComponents.DotNetBar.eBarType)1;
            spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            spTabStrip1.Font = new System.Drawing.Font(global::aps.aicm(239373), 9F);
            spTabStrip1.IsMaximized = false;
            spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnLevelFilter,
            btnLevelCarriage,
            btnLevelShipment,
            btnLevelComposition,
            btnPreviousLevel,
            btnNextLevel});
            spTabStrip1.Location = new System.Drawing.Point(0, 0);
            spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            spTabStrip1.Name = global::aps.aicm(238922);
            spTabStrip1.RoundCorners = false;
            spTabStrip1.SelectedTab = btnLevelFilter;
            spTabStrip1.Size = new System.Drawing.Size(948, 33);
            spDockingExtender.GetSpDockProperties(spTabStrip1).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(spTabStrip1).DockPanel = null;
            spDockingExtender.GetSpDockProperties(spTabStrip1).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(spTabStrip1).StateButton = null;
            spTabStrip1.Stretch = true;
            spTabStrip1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            spTabStrip1.TabIndex = 0;
            spTabStrip1.TabStop = false;
            spTabStrip1.Text = global::aps.aicm(238922);
            // 
            // btnLevelFilter
            // 
            btnLevelFilter.AttachedControl = pnlFilter;
            btnLevelFilter.BeginGroup = true;
            btnLevelFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnLevelFilter.Checked = true;
            btnLevelFilter.LevelText = global::aps.aicm(239015);
            btnLevelFilter.Name = global::aps.aicm(239028);
            btnLevelFilter.SelectedElement = "";
            btnLevelFilter.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
            btnLevelFilter.SelectedGUID = "";
            btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            btnLevelFilter.Stretch = true;
            btnLevelFilter.Tag = global::aps.aicm(238920);
            // 
            // pnlFilter
            // 
            pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            pnlFilter.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlFilter.Controls.Add(dgvSubcontractorFilter);
            pnlFilter.Controls.Add(dgvMefFilter);
            pnlFilter.Controls.Add(dgvCustomerFilter);
            pnlFilter.Controls.Add(dgvProjectFilter);
            pnlFilter.Controls.Add(tsFilter);
            pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFilter.Location = new System.Drawing.Point(0, 33);
            pnlFilter.Name = global::aps.aicm(238995);
            pnlFilter.Size = new System.Drawing.Size(948, 319);
            spDockingExtender.GetSpDockProperties(pnlFilter).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlFilter).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlFilter).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(pnlFilter).StateButton = null;
            pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlFilter.Style.GradientAngle = 90;
            pnlFilter.TabIndex = 1;
            // 
            // dgvSubcontractorFilter
            // 
            dgvSubcontractorFilter.AllowExpandButtons = false;
            dgvSubcontractorFilter.AllowUserToAddRows = false;
            dgvSubcontractorFilter.AllowUserToChangeEditGrid = true;
            dgvSubcontractorFilter.AllowUserToDeleteRows = false;
            dgvSubcontractorFilter.AllowUserToResizeColumns = true;
            dgvSubcontractorFilter.AllowUserToResizeRows = false;
            dgvSubcontractorFilter.AutoGenerateColumns = false;
            dgvSubcontractorFilter.BackgroundColor = System.Drawing.Color.White;
            dgvSubcontractorFilter.CanEditGrid = false;
            dgvSubcontractorFilter.CanShowToolBar = true;
            dgvSubcontractorFilter.ColumnHeaderVisible = true;
            dgvSubcontractorFilter.DataMember = "";
            dgvSubcontractorFilter.DataSource = bsSubcontractorTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvSubcontractorFilter.DefaultCellStyle = dataGridViewCellStyle1;
            dgvSubcontractorFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvSubcontractorFilter.EditGrid = false;
            dgvSubcontractorFilter.EnableButtonNewInBar = true;
            dgvSubcontractorFilter.EnableButtonSupprInBar = true;
            dgvSubcontractorFilter.EnableWaitAnim = false;
            dgvSubcontractorFilter.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvSubcontractorFilter.Location = new System.Drawing.Point(0, 0);
            dgvSubcontractorFilter.ManualConfigMode = false;
            dgvSubcontractorFilter.Margin = new System.Windows.Forms.Padding(4);
            dgvSubcontractorFilter.MultiSelect = true;
            dgvSubcontractorFilter.Name = global::aps.aicm(235816);
            dgvSubcontractorFilter.OverridedParent = null;
            dgvSubcontractorFilter.RowHeadersVisible = true;
            dgvSubcontractorFilter.SaveConfig = true;
            dgvSubcontractorFilter.ShowColumnContextMenu = true;
            dgvSubcontractorFilter.ShowToolBar = false;
            dgvSubcontractorFilter.Size = new System.Drawing.Size(948, 296);
            dgvSubcontractorFilter.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvSubcontractorFilter).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvSubcontractorFilter).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvSubcontractorFilter).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvSubcontractorFilter).StateButton = null;
            dgvSubcontractorFilter.StringAlphaNumeric = true;
            dgvSubcontractorFilter.SupportFiltering = false;
            dgvSubcontractorFilter.SupportMove = false;
            dgvSubcontractorFilter.TabIndex = 3;
            dgvSubcontractorFilter.TradContext = 0;
            dgvSubcontractorFilter.VirtualMode = false;
            // 
            // bsSubcontractorTable
            // 
            bsSubcontractorTable.DataSource = typeof(NormeLin.Base.Supplier.Supplier_Table);
            // 
            // dgvMefFilter
            // 
            dgvMefFilter.AllowExpandButtons = false;
            dgvMefFilter.AllowUserToAddRows = false;
            dgvMefFilter.AllowUserToChangeEditGrid = true;
            dgvMefFilter.AllowUserToDeleteRows = false;
            dgvMefFilter.AllowUserToResizeColumns = true;
            dgvMefFilter.AllowUserToResizeRows = false;
            dgvMefFilter.AutoGenerateColumns = false;
            dgvMefFilter.BackgroundColor = System.Drawing.Color.White;
            dgvMefFilter.CanEditGrid = false;
            dgvMefFilter.CanShowToolBar = true;
            dgvMefFilter.ColumnHeaderVisible = true;
            dgvMefFilter.DataMember = "";
            dgvMefFilter.DataSource = bsFabJobTable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvMefFilter.DefaultCellStyle = dataGridViewCellStyle2;
            dgvMefFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvMefFilter.EditGrid = false;
            dgvMefFilter.EnableButtonNewInBar = true;
            dgvMefFilter.EnableButtonSupprInBar = true;
            dgvMefFilter.EnableWaitAnim = false;
            dgvMefFilter.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvMefFilter.Location = new System.Drawing.Point(0, 0);
            dgvMefFilter.ManualConfigMode = false;
            dgvMefFilter.Margin = new System.Windows.Forms.Padding(4);
            dgvMefFilter.MultiSelect = true;
            dgvMefFilter.Name = global::aps.aicm(280600);
            dgvMefFilter.OverridedParent = null;
            dgvMefFilter.RowHeadersVisible = true;
            dgvMefFilter.SaveConfig = true;
            dgvMefFilter.ShowColumnContextMenu = true;
            dgvMefFilter.ShowToolBar = false;
            dgvMefFilter.Size = new System.Drawing.Size(948, 296);
            dgvMefFilter.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvMefFilter).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvMefFilter).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvMefFilter).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvMefFilter).StateButton = null;
            dgvMefFilter.StringAlphaNumeric = true;
            dgvMefFilter.SupportFiltering = false;
            dgvMefFilter.SupportMove = false;
            dgvMefFilter.TabIndex = 2;
            dgvMefFilter.TradContext = 0;
            dgvMefFilter.VirtualMode = false;
            // 
            // bsFabJobTable
            // 
            bsFabJobTable.DataSource = typeof(NormeLin.Plm.Fabjob.Fabjob_Table);
            // 
            // dgvCustomerFilter
            // 
            dgvCustomerFilter.AllowExpandButtons = false;
            dgvCustomerFilter.AllowUserToAddRows = false;
            dgvCustomerFilter.AllowUserToChangeEditGrid = true;
            dgvCustomerFilter.AllowUserToDeleteRows = false;
            dgvCustomerFilter.AllowUserToResizeColumns = true;
            dgvCustomerFilter.AllowUserToResizeRows = false;
            dgvCustomerFilter.AutoGenerateColumns = false;
            dgvCustomerFilter.BackgroundColor = System.Drawing.Color.White;
            dgvCustomerFilter.CanEditGrid = false;
            dgvCustomerFilter.CanShowToolBar = true;
            dgvCustomerFilter.ColumnHeaderVisible = true;
            dgvCustomerFilter.DataMember = "";
            dgvCustomerFilter.DataSource = bsCustomer;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvCustomerFilter.DefaultCellStyle = dataGridViewCellStyle3;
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
            dgvCustomerFilter.Name = global::aps.aicm(235782);
            dgvCustomerFilter.OverridedParent = null;
            dgvCustomerFilter.RowHeadersVisible = true;
            dgvCustomerFilter.SaveConfig = true;
            dgvCustomerFilter.ShowColumnContextMenu = true;
            dgvCustomerFilter.ShowToolBar = false;
            dgvCustomerFilter.Size = new System.Drawing.Size(948, 296);
            dgvCustomerFilter.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvCustomerFilter).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvCustomerFilter).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvCustomerFilter).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvCustomerFilter).StateButton = null;
            dgvCustomerFilter.StringAlphaNumeric = true;
            dgvCustomerFilter.SupportFiltering = false;
            dgvCustomerFilter.SupportMove = false;
            dgvCustomerFilter.TabIndex = 1;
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
            dgvProjectFilter.AllowUserToAddRows = false;
            dgvProjectFilter.AllowUserToChangeEditGrid = true;
            dgvProjectFilter.AllowUserToDeleteRows = false;
            dgvProjectFilter.AllowUserToResizeColumns = true;
            dgvProjectFilter.AllowUserToResizeRows = false;
            dgvProjectFilter.AutoGenerateColumns = false;
            dgvProjectFilter.BackgroundColor = System.Drawing.Color.White;
            dgvProjectFilter.CanEditGrid = false;
            dgvProjectFilter.CanShowToolBar = true;
            dgvProjectFilter.ColumnHeaderVisible = true;
            dgvProjectFilter.DataMember = "";
            dgvProjectFilter.DataSource = bsProject;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvProjectFilter.DefaultCellStyle = dataGridViewCellStyle4;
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
            dgvProjectFilter.Name = global::aps.aicm(235655);
            dgvProjectFilter.OverridedParent = null;
            dgvProjectFilter.RowHeadersVisible = true;
            dgvProjectFilter.SaveConfig = true;
            dgvProjectFilter.ShowColumnContextMenu = true;
            dgvProjectFilter.ShowToolBar = false;
            dgvProjectFilter.Size = new System.Drawing.Size(948, 296);
            dgvProjectFilter.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvProjectFilter).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvProjectFilter).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvProjectFilter).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvProjectFilter).StateButton = null;
            dgvProjectFilter.StringAlphaNumeric = true;
            dgvProjectFilter.SupportFiltering = false;
            dgvProjectFilter.SupportMove = false;
            dgvProjectFilter.TabIndex = 0;
            dgvProjectFilter.TradContext = 0;
            dgvProjectFilter.VirtualMode = false;
            // 
            // bsProject
            // 
            bsProject.DataSource = typeof(NormeLin.Base.Project.Project_Table);
            // 
            // tsFilter
            // 
            tsFilter.AutoSelectAttachedControl = true;
            tsFilter.CanReorderTabs = false;
            tsFilter.CloseButtonVisible = true;
            tsFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            tsFilter.ForeColor = System.Drawing.Color.Black;
            tsFilter.Location = new System.Drawing.Point(0, 296);
            tsFilter.Margin = new System.Windows.Forms.Padding(0);
            tsFilter.Name = global::aps.aicm(244524);
            tsFilter.SelectedTab = tiAnyFilter;
            tsFilter.Size = new System.Drawing.Size(948, 23);
            spDockingExtender.GetSpDockProperties(tsFilter).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(tsFilter).DockPanel = null;
            spDockingExtender.GetSpDockProperties(tsFilter).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(tsFilter).StateButton = null;
            tsFilter.Style = (DevComponents.DotNetBar.eTabStripStyle)10;
            tsFilter.TabIndex = 0;
            tsFilter.Tabs.Add(tiAnyFilter);
            tsFilter.Tabs.Add(tiProjectFilter);
            tsFilter.Tabs.Add(tiCustomerFilter);
            tsFilter.Tabs.Add(tiMefFilter);
            tsFilter.Tabs.Add(tiSubcontractorFilter);
            // 
            // tiAnyFilter
            // 
            tiAnyFilter.Name = global::aps.aicm(244498);
            tiAnyFilter.Text = global::aps.aicm(239015);
            // 
            // tiProjectFilter
            // 
            tiProjectFilter.AttachedControl = dgvProjectFilter;
            tiProjectFilter.Name = global::aps.aicm(244556);
            tiProjectFilter.Text = global::aps.aicm(245461);
            // 
            // tiCustomerFilter
            // 
            tiCustomerFilter.AttachedControl = dgvCustomerFilter;
            tiCustomerFilter.Name = global::aps.aicm(244572);
            tiCustomerFilter.Text = global::aps.aicm(244998);
            // 
            // tiMefFilter
            // 
            tiMefFilter.AttachedControl = dgvMefFilter;
            tiMefFilter.Name = global::aps.aicm(244665);
            tiMefFilter.Text = global::aps.aicm(244803);
            // 
            // tiSubcontractorFilter
            // 
            tiSubcontractorFilter.AttachedControl = dgvSubcontractorFilter;
            tiSubcontractorFilter.Name = global::aps.aicm(244613);
            tiSubcontractorFilter.Text = global::aps.aicm(244936);
            // 
            // btnLevelCarriage
            // 
            btnLevelCarriage.AttachedControl = dgvCarriages;
            btnLevelCarriage.BeginGroup = true;
            btnLevelCarriage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnLevelCarriage.DataBindings.Add(new System.Windows.Forms.Binding(global::aps.aicm(238621), bsCarriageTable, global::aps.aicm(244686), true));
            btnLevelCarriage.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(244281))));
            btnLevelCarriage.LevelText = global::aps.aicm(244325);
            btnLevelCarriage.Name = global::aps.aicm(282137);
            btnLevelCarriage.SelectedElement = "";
            btnLevelCarriage.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
            btnLevelCarriage.SelectedGUID = "";
            btnLevelCarriage.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            btnLevelCarriage.Stretch = true;
            btnLevelCarriage.Tag = global::aps.aicm(238920);
            // 
            // dgvCarriages
            // 
            dgvCarriages.AllowExpandButtons = false;
            dgvCarriages.AllowUserToAddRows = true;
            dgvCarriages.AllowUserToChangeEditGrid = true;
            dgvCarriages.AllowUserToDeleteRows = true;
            dgvCarriages.AllowUserToResizeColumns = true;
            dgvCarriages.AllowUserToResizeRows = false;
            dgvCarriages.AutoGenerateColumns = false;
            dgvCarriages.BackgroundColor = System.Drawing.Color.White;
            dgvCarriages.CanEditGrid = true;
            dgvCarriages.CanShowToolBar = true;
            dgvCarriages.ColumnHeaderVisible = true;
            dgvCarriages.DataMember = "";
            dgvCarriages.DataSource = bsCarriageTable;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvCarriages.DefaultCellStyle = dataGridViewCellStyle5;
            dgvCarriages.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvCarriages.EditGrid = false;
            dgvCarriages.EnableButtonNewInBar = true;
            dgvCarriages.EnableButtonSupprInBar = true;
            dgvCarriages.EnableWaitAnim = false;
            dgvCarriages.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvCarriages.Location = new System.Drawing.Point(0, 33);
            dgvCarriages.ManualConfigMode = false;
            dgvCarriages.Margin = new System.Windows.Forms.Padding(4);
            dgvCarriages.MultiSelect = true;
            dgvCarriages.Name = global::aps.aicm(289664);
            dgvCarriages.OverridedParent = null;
            dgvCarriages.RowHeadersVisible = true;
            dgvCarriages.SaveConfig = true;
            dgvCarriages.ShowColumnContextMenu = true;
            dgvCarriages.ShowToolBar = false;
            dgvCarriages.Size = new System.Drawing.Size(948, 319);
            dgvCarriages.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvCarriages).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvCarriages).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvCarriages).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvCarriages).StateButton = null;
            dgvCarriages.StringAlphaNumeric = true;
            dgvCarriages.SupportFiltering = false;
            dgvCarriages.SupportMove = false;
            dgvCarriages.TabIndex = 0;
            dgvCarriages.TradContext = 0;
            dgvCarriages.VirtualMode = false;
            // 
            // bsCarriageTable
            // 
            bsCarriageTable.DataSource = typeof(NormeLin.Plm.Ship.Carriage.Carriage_Table);
            // 
            // btnLevelShipment
            // 
            btnLevelShipment.AttachedControl = dgvShipments;
            btnLevelShipment.BeginGroup = true;
            btnLevelShipment.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnLevelShipment.DataBindings.Add(new System.Windows.Forms.Binding(global::aps.aicm(238621), bsShipmentTable, global::aps.aicm(291616), true));
            btnLevelShipment.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(291633))));
            btnLevelShipment.LevelText = global::aps.aicm(245609);
            btnLevelShipment.Name = global::aps.aicm(291756);
            btnLevelShipment.SelectedElement = "";
            btnLevelShipment.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
            btnLevelShipment.SelectedGUID = "";
            btnLevelShipment.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF3);
            btnLevelShipment.Stretch = true;
            btnLevelShipment.Tag = global::aps.aicm(238920);
            // 
            // dgvShipments
            // 
            dgvShipments.AllowExpandButtons = false;
            dgvShipments.AllowUserToAddRows = false;
            dgvShipments.AllowUserToChangeEditGrid = true;
            dgvShipments.AllowUserToDeleteRows = false;
            dgvShipments.AllowUserToResizeColumns = true;
            dgvShipments.AllowUserToResizeRows = false;
            dgvShipments.AutoGenerateColumns = false;
            dgvShipments.BackgroundColor = System.Drawing.Color.White;
            dgvShipments.CanEditGrid = false;
            dgvShipments.CanShowToolBar = true;
            dgvShipments.ColumnHeaderVisible = true;
            dgvShipments.DataMember = "";
            dgvShipments.DataSource = bsShipmentTable;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvShipments.DefaultCellStyle = dataGridViewCellStyle6;
            dgvShipments.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvShipments.EditGrid = false;
            dgvShipments.EnableButtonNewInBar = true;
            dgvShipments.EnableButtonSupprInBar = true;
            dgvShipments.EnableWaitAnim = false;
            dgvShipments.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvShipments.Location = new System.Drawing.Point(0, 33);
            dgvShipments.ManualConfigMode = false;
            dgvShipments.Margin = new System.Windows.Forms.Padding(4);
            dgvShipments.MultiSelect = true;
            dgvShipments.Name = global::aps.aicm(238634);
            dgvShipments.OverridedParent = null;
            dgvShipments.RowHeadersVisible = true;
            dgvShipments.SaveConfig = true;
            dgvShipments.ShowColumnContextMenu = true;
            dgvShipments.ShowToolBar = false;
            dgvShipments.Size = new System.Drawing.Size(948, 319);
            dgvShipments.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvShipments).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvShipments).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvShipments).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvShipments).StateButton = null;
            dgvShipments.StringAlphaNumeric = true;
            dgvShipments.SupportFiltering = false;
            dgvShipments.SupportMove = false;
            dgvShipments.TabIndex = 2;
            dgvShipments.TradContext = 0;
            dgvShipments.VirtualMode = false;
            // 
            // bsShipmentTable
            // 
            bsShipmentTable.DataSource = typeof(NormeLin.Plm.Ship.Shipment.Shipment_Table);
            // 
            // btnLevelComposition
            // 
            btnLevelComposition.AttachedControl = dgvComposition;
            btnLevelComposition.BeginGroup = true;
            btnLevelComposition.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnLevelComposition.DataBindings.Add(new System.Windows.Forms.Binding(global::aps.aicm(238621), bsShipmentDetTable, global::aps.aicm(238719), true));
            btnLevelComposition.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(238686))));
            btnLevelComposition.LevelText = global::aps.aicm(238775);
            btnLevelComposition.Name = global::aps.aicm(238723);
            btnLevelComposition.SelectedElement = "";
            btnLevelComposition.SelectedElementColor = System.Drawing.Color.FromArgb(0, 20, 40);
            btnLevelComposition.SelectedGUID = "";
            btnLevelComposition.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF4);
            btnLevelComposition.Stretch = true;
            btnLevelComposition.Tag = global::aps.aicm(238920);
            // 
            // dgvComposition
            // 
            dgvComposition.AllowExpandButtons = false;
            dgvComposition.AllowUserToAddRows = true;
            dgvComposition.AllowUserToChangeEditGrid = true;
            dgvComposition.AllowUserToDeleteRows = true;
            dgvComposition.AllowUserToResizeColumns = true;
            dgvComposition.AllowUserToResizeRows = false;
            dgvComposition.AutoGenerateColumns = false;
            dgvComposition.BackgroundColor = System.Drawing.Color.White;
            dgvComposition.CanEditGrid = false;
            dgvComposition.CanShowToolBar = true;
            dgvComposition.ColumnHeaderVisible = true;
            dgvComposition.DataMember = "";
            dgvComposition.DataSource = bsShipmentDetTable;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvComposition.DefaultCellStyle = dataGridViewCellStyle7;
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
            dgvComposition.Name = global::aps.aicm(284492);
            dgvComposition.OverridedParent = null;
            dgvComposition.RowHeadersVisible = true;
            dgvComposition.SaveConfig = true;
            dgvComposition.ShowColumnContextMenu = true;
            dgvComposition.ShowToolBar = false;
            dgvComposition.Size = new System.Drawing.Size(948, 319);
            dgvComposition.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvComposition).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvComposition).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvComposition).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvComposition).StateButton = null;
            dgvComposition.StringAlphaNumeric = true;
            dgvComposition.SupportFiltering = false;
            dgvComposition.SupportMove = false;
            dgvComposition.TabIndex = 3;
            dgvComposition.TradContext = 0;
            dgvComposition.VirtualMode = false;
            // 
            // bsShipmentDetTable
            // 
            bsShipmentDetTable.DataSource = typeof(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table);
            // 
            // btnPreviousLevel
            // 
            btnPreviousLevel.BeginGroup = true;
            btnPreviousLevel.Image = ((System.Drawing.Image)(resources.GetObject(global::aps.aicm(284547))));
            btnPreviousLevel.Name = global::aps.aicm(284651);
            btnPreviousLevel.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            btnPreviousLevel.Tag = global::aps.aicm(284620);
            btnPreviousLevel.Text = global::aps.aicm(284202);
            btnPreviousLevel.Tooltip = global::aps.aicm(284202);
            // 
            // btnNextLevel
            // 
            btnNextLevel.Image = ((System.Drawing.Image)(resources.GetObject(global::aps.aicm(284227))));
            btnNextLevel.Name = global::aps.aicm(284320);
            btnNextLevel.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            btnNextLevel.Tag = global::aps.aicm(284344);
            btnNextLevel.Text = global::aps.aicm(284389);
            btnNextLevel.Tooltip = global::aps.aicm(284389);
            // 
            // btnCmShpStatusPrepared
            // 
            btnCmShpStatusPrepared.Name = global::aps.aicm(283936);
            btnCmShpStatusPrepared.Text = global::aps.aicm(283914);
            // 
            // carriageStateFilterSelector
            // 
            carriageStateFilterSelector.GlobalItem = false;
            carriageStateFilterSelector.MultiSelection = true;
            carriageStateFilterSelector.Name = global::aps.aicm(284016);
            carriageStateFilterSelector.ReadOnly = false;
            carriageStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pnlAvailableShipments
            // 
            pnlAvailableShipments.CanvasColor = System.Drawing.SystemColors.Control;
            pnlAvailableShipments.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlAvailableShipments.Controls.Add(dgvAvailableShipments);
            pnlAvailableShipments.DisabledBackColor = System.Drawing.Color.Empty;
            pnlAvailableShipments.Location = new System.Drawing.Point(804, 419);
            pnlAvailableShipments.Name = global::aps.aicm(280783);
            pnlAvailableShipments.Size = new System.Drawing.Size(271, 142);
            spDockingExtender.GetSpDockProperties(pnlAvailableShipments).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlAvailableShipments).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlAvailableShipments).DockSite = System.Windows.Forms.DockStyle.Bottom;
            spDockingExtender.GetSpDockProperties(pnlAvailableShipments).ImageIndex = 5;
            spDockingExtender.GetSpDockProperties(pnlAvailableShipments).StateButton = null;
            spDockingExtender.GetSpDockProperties(pnlAvailableShipments).Title = global::aps.aicm(242211);
            pnlAvailableShipments.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlAvailableShipments.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlAvailableShipments.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlAvailableShipments.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlAvailableShipments.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlAvailableShipments.Style.GradientAngle = 90;
            pnlAvailableShipments.TabIndex = 8;
            // 
            // dgvAvailableShipments
            // 
            dgvAvailableShipments.AllowExpandButtons = false;
            dgvAvailableShipments.AllowUserToAddRows = true;
            dgvAvailableShipments.AllowUserToChangeEditGrid = true;
            dgvAvailableShipments.AllowUserToDeleteRows = true;
            dgvAvailableShipments.AllowUserToResizeColumns = true;
            dgvAvailableShipments.AllowUserToResizeRows = false;
            dgvAvailableShipments.AutoGenerateColumns = false;
            dgvAvailableShipments.BackgroundColor = System.Drawing.Color.White;
            dgvAvailableShipments.CanEditGrid = true;
            dgvAvailableShipments.CanShowToolBar = true;
            dgvAvailableShipments.ColumnHeaderVisible = true;
            dgvAvailableShipments.DataMember = "";
            dgvAvailableShipments.DataSource = bsAvailableShipments;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvAvailableShipments.DefaultCellStyle = dataGridViewCellStyle8;
            dgvAvailableShipments.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvAvailableShipments.EditGrid = false;
            dgvAvailableShipments.EnableButtonNewInBar = true;
            dgvAvailableShipments.EnableButtonSupprInBar = true;
            dgvAvailableShipments.EnableWaitAnim = false;
            dgvAvailableShipments.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvAvailableShipments.Location = new System.Drawing.Point(0, 0);
            dgvAvailableShipments.ManualConfigMode = false;
            dgvAvailableShipments.Margin = new System.Windows.Forms.Padding(4);
            dgvAvailableShipments.MultiSelect = true;
            dgvAvailableShipments.Name = global::aps.aicm(284437);
            dgvAvailableShipments.OverridedParent = null;
            dgvAvailableShipments.RowHeadersVisible = true;
            dgvAvailableShipments.SaveConfig = true;
            dgvAvailableShipments.ShowColumnContextMenu = true;
            dgvAvailableShipments.ShowToolBar = false;
            dgvAvailableShipments.Size = new System.Drawing.Size(271, 142);
            dgvAvailableShipments.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvAvailableShipments).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvAvailableShipments).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvAvailableShipments).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvAvailableShipments).StateButton = null;
            dgvAvailableShipments.StringAlphaNumeric = true;
            dgvAvailableShipments.SupportFiltering = false;
            dgvAvailableShipments.SupportMove = false;
            dgvAvailableShipments.TabIndex = 0;
            dgvAvailableShipments.TradContext = 0;
            dgvAvailableShipments.VirtualMode = false;
            // 
            // bsAvailableShipments
            // 
            bsAvailableShipments.DataSource = typeof(NormeLin.Plm.Ship.Shipment.Shipment_Table);
            // 
            // pnlMain
            // 
            pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            pnlMain.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlMain.Controls.Add(pnlFilter);
            pnlMain.Controls.Add(dgvCarriages);
            pnlMain.Controls.Add(dgvShipments);
            pnlMain.Controls.Add(dgvComposition);
            pnlMain.Controls.Add(spTabStrip1);
            pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMain.Location = new System.Drawing.Point(157, 35);
            pnlMain.Name = global::aps.aicm(240121);
            pnlMain.Size = new System.Drawing.Size(948, 352);
            spDockingExtender.GetSpDockProperties(pnlMain).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlMain).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlMain).DockSite = System.Windows.Forms.DockStyle.Fill;
            spDockingExtender.GetSpDockProperties(pnlMain).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(pnlMain).StateButton = null;
            pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            pnlMain.TabIndex = 2;
            // 
            // pnlTree
            // 
            pnlTree.CanvasColor = System.Drawing.SystemColors.Control;
            pnlTree.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlTree.Controls.Add(shipExplorer);
            pnlTree.DisabledBackColor = System.Drawing.Color.Empty;
            pnlTree.Location = new System.Drawing.Point(6, 6);
            pnlTree.Name = global::aps.aicm(243685);
            pnlTree.Size = new System.Drawing.Size(145, 191);
            spDockingExtender.GetSpDockProperties(pnlTree).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlTree).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlTree).DockSite = System.Windows.Forms.DockStyle.Left;
            spDockingExtender.GetSpDockProperties(pnlTree).ImageIndex = 3;
            spDockingExtender.GetSpDockProperties(pnlTree).ShareMode = (ElnoRa.AutoDocShareMode)1;
            spDockingExtender.GetSpDockProperties(pnlTree).StateButton = btnShowTree;
            spDockingExtender.GetSpDockProperties(pnlTree).Title = global::aps.aicm(238789);
            pnlTree.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlTree.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlTree.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlTree.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlTree.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlTree.Style.GradientAngle = 90;
            pnlTree.TabIndex = 4;
            pnlTree.Text = global::aps.aicm(238789);
            // 
            // shipExplorer
            // 
            shipExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            shipExplorer.Filter = null;
            shipExplorer.Location = new System.Drawing.Point(0, 0);
            shipExplorer.Name = global::aps.aicm(243654);
            shipExplorer.Size = new System.Drawing.Size(145, 191);
            spDockingExtender.GetSpDockProperties(shipExplorer).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(shipExplorer).DockPanel = null;
            spDockingExtender.GetSpDockProperties(shipExplorer).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(shipExplorer).StateButton = null;
            shipExplorer.TabIndex = 0;
            // 
            // pnlAssemblies
            // 
            pnlAssemblies.CanvasColor = System.Drawing.SystemColors.Control;
            pnlAssemblies.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlAssemblies.Controls.Add(dgvAssemblies);
            pnlAssemblies.DisabledBackColor = System.Drawing.Color.Empty;
            pnlAssemblies.Location = new System.Drawing.Point(71, 419);
            pnlAssemblies.Name = global::aps.aicm(280750);
            pnlAssemblies.Size = new System.Drawing.Size(238, 142);
            spDockingExtender.GetSpDockProperties(pnlAssemblies).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlAssemblies).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlAssemblies).DockSite = System.Windows.Forms.DockStyle.Bottom;
            spDockingExtender.GetSpDockProperties(pnlAssemblies).ImageIndex = 4;
            spDockingExtender.GetSpDockProperties(pnlAssemblies).Order = 1;
            spDockingExtender.GetSpDockProperties(pnlAssemblies).ShareMode = (ElnoRa.AutoDocShareMode)1;
            spDockingExtender.GetSpDockProperties(pnlAssemblies).StateButton = null;
            spDockingExtender.GetSpDockProperties(pnlAssemblies).Title = global::aps.aicm(280715);
            pnlAssemblies.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlAssemblies.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlAssemblies.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlAssemblies.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlAssemblies.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlAssemblies.Style.GradientAngle = 90;
            pnlAssemblies.TabIndex = 5;
            // 
            // dgvAssemblies
            // 
            dgvAssemblies.AllowExpandButtons = false;
            dgvAssemblies.AllowUserToAddRows = false;
            dgvAssemblies.AllowUserToChangeEditGrid = true;
            dgvAssemblies.AllowUserToDeleteRows = false;
            dgvAssemblies.AllowUserToResizeColumns = true;
            dgvAssemblies.AllowUserToResizeRows = false;
            dgvAssemblies.AutoGenerateColumns = false;
            dgvAssemblies.BackgroundColor = System.Drawing.Color.White;
            dgvAssemblies.CanEditGrid = false;
            dgvAssemblies.CanShowToolBar = true;
            dgvAssemblies.ColumnHeaderVisible = true;
            dgvAssemblies.DataMember = "";
            dgvAssemblies.DataSource = bsAssemblies;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvAssemblies.DefaultCellStyle = dataGridViewCellStyle9;
            dgvAssemblies.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvAssemblies.EditGrid = false;
            dgvAssemblies.EnableButtonNewInBar = true;
            dgvAssemblies.EnableButtonSupprInBar = true;
            dgvAssemblies.EnableWaitAnim = false;
            dgvAssemblies.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvAssemblies.Location = new System.Drawing.Point(0, 0);
            dgvAssemblies.ManualConfigMode = false;
            dgvAssemblies.Margin = new System.Windows.Forms.Padding(4);
            dgvAssemblies.MultiSelect = true;
            dgvAssemblies.Name = global::aps.aicm(280821);
            dgvAssemblies.OverridedParent = null;
            dgvAssemblies.RowHeadersVisible = true;
            dgvAssemblies.SaveConfig = true;
            dgvAssemblies.ShowColumnContextMenu = true;
            dgvAssemblies.ShowToolBar = false;
            dgvAssemblies.Size = new System.Drawing.Size(238, 142);
            dgvAssemblies.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvAssemblies).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvAssemblies).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvAssemblies).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvAssemblies).StateButton = null;
            dgvAssemblies.StringAlphaNumeric = true;
            dgvAssemblies.SupportFiltering = false;
            dgvAssemblies.SupportMove = false;
            dgvAssemblies.TabIndex = 0;
            dgvAssemblies.TradContext = 0;
            dgvAssemblies.VirtualMode = false;
            // 
            // bsAssemblies
            // 
            bsAssemblies.AllowNew = false;
            // 
            // pnlParts
            // 
            pnlParts.CanvasColor = System.Drawing.SystemColors.Control;
            pnlParts.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlParts.Controls.Add(dgvParts);
            pnlParts.DisabledBackColor = System.Drawing.Color.Empty;
            pnlParts.Location = new System.Drawing.Point(315, 419);
            pnlParts.Name = global::aps.aicm(282183);
            pnlParts.Size = new System.Drawing.Size(238, 142);
            spDockingExtender.GetSpDockProperties(pnlParts).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlParts).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlParts).DockSite = System.Windows.Forms.DockStyle.Bottom;
            spDockingExtender.GetSpDockProperties(pnlParts).ImageIndex = 0;
            spDockingExtender.GetSpDockProperties(pnlParts).Order = 2;
            spDockingExtender.GetSpDockProperties(pnlParts).ShareMode = (ElnoRa.AutoDocShareMode)1;
            spDockingExtender.GetSpDockProperties(pnlParts).StateButton = null;
            spDockingExtender.GetSpDockProperties(pnlParts).Title = global::aps.aicm(282200);
            pnlParts.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlParts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlParts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlParts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlParts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlParts.Style.GradientAngle = 90;
            pnlParts.TabIndex = 6;
            // 
            // dgvParts
            // 
            dgvParts.AllowExpandButtons = false;
            dgvParts.AllowUserToAddRows = false;
            dgvParts.AllowUserToChangeEditGrid = true;
            dgvParts.AllowUserToDeleteRows = false;
            dgvParts.AllowUserToResizeColumns = true;
            dgvParts.AllowUserToResizeRows = false;
            dgvParts.AutoGenerateColumns = false;
            dgvParts.BackgroundColor = System.Drawing.Color.White;
            dgvParts.CanEditGrid = false;
            dgvParts.CanShowToolBar = true;
            dgvParts.ColumnHeaderVisible = true;
            dgvParts.DataMember = "";
            dgvParts.DataSource = bsParts;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvParts.DefaultCellStyle = dataGridViewCellStyle10;
            dgvParts.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvParts.EditGrid = false;
            dgvParts.EnableButtonNewInBar = true;
            dgvParts.EnableButtonSupprInBar = true;
            dgvParts.EnableWaitAnim = false;
            dgvParts.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvParts.Location = new System.Drawing.Point(0, 0);
            dgvParts.ManualConfigMode = false;
            dgvParts.Margin = new System.Windows.Forms.Padding(4);
            dgvParts.MultiSelect = true;
            dgvParts.Name = global::aps.aicm(282254);
            dgvParts.OverridedParent = null;
            dgvParts.RowHeadersVisible = true;
            dgvParts.SaveConfig = true;
            dgvParts.ShowColumnContextMenu = true;
            dgvParts.ShowToolBar = false;
            dgvParts.Size = new System.Drawing.Size(238, 142);
            dgvParts.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvParts).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvParts).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvParts).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvParts).StateButton = null;
            dgvParts.StringAlphaNumeric = true;
            dgvParts.SupportFiltering = false;
            dgvParts.SupportMove = false;
            dgvParts.TabIndex = 0;
            dgvParts.TradContext = 0;
            dgvParts.VirtualMode = false;
            // 
            // bsParts
            // 
            bsParts.AllowNew = false;
            // 
            // pnlPackages
            // 
            pnlPackages.CanvasColor = System.Drawing.SystemColors.Control;
            pnlPackages.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlPackages.Controls.Add(dgvPackages);
            pnlPackages.DisabledBackColor = System.Drawing.Color.Empty;
            pnlPackages.Location = new System.Drawing.Point(559, 419);
            pnlPackages.Name = global::aps.aicm(282339);
            pnlPackages.Size = new System.Drawing.Size(239, 142);
            spDockingExtender.GetSpDockProperties(pnlPackages).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlPackages).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlPackages).DockSite = System.Windows.Forms.DockStyle.Bottom;
            spDockingExtender.GetSpDockProperties(pnlPackages).ImageIndex = 1;
            spDockingExtender.GetSpDockProperties(pnlPackages).ShareMode = (ElnoRa.AutoDocShareMode)1;
            spDockingExtender.GetSpDockProperties(pnlPackages).StateButton = null;
            spDockingExtender.GetSpDockProperties(pnlPackages).Title = global::aps.aicm(282304);
            pnlPackages.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPackages.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPackages.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPackages.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPackages.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPackages.Style.GradientAngle = 90;
            pnlPackages.TabIndex = 7;
            // 
            // dgvPackages
            // 
            dgvPackages.AllowExpandButtons = false;
            dgvPackages.AllowUserToAddRows = true;
            dgvPackages.AllowUserToChangeEditGrid = true;
            dgvPackages.AllowUserToDeleteRows = true;
            dgvPackages.AllowUserToResizeColumns = true;
            dgvPackages.AllowUserToResizeRows = false;
            dgvPackages.AutoGenerateColumns = false;
            dgvPackages.BackgroundColor = System.Drawing.Color.White;
            dgvPackages.CanEditGrid = true;
            dgvPackages.CanShowToolBar = true;
            dgvPackages.ColumnHeaderVisible = true;
            dgvPackages.DataMember = "";
            dgvPackages.DataSource = bsPackageViewTable;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvPackages.DefaultCellStyle = dataGridViewCellStyle11;
            dgvPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvPackages.EditGrid = false;
            dgvPackages.EnableButtonNewInBar = true;
            dgvPackages.EnableButtonSupprInBar = true;
            dgvPackages.EnableWaitAnim = false;
            dgvPackages.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvPackages.Location = new System.Drawing.Point(0, 0);
            dgvPackages.ManualConfigMode = false;
            dgvPackages.Margin = new System.Windows.Forms.Padding(4);
            dgvPackages.MultiSelect = true;
            dgvPackages.Name = global::aps.aicm(282329);
            dgvPackages.OverridedParent = null;
            dgvPackages.RowHeadersVisible = true;
            dgvPackages.SaveConfig = true;
            dgvPackages.ShowColumnContextMenu = true;
            dgvPackages.ShowToolBar = false;
            dgvPackages.Size = new System.Drawing.Size(239, 142);
            dgvPackages.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvPackages).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvPackages).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvPackages).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvPackages).StateButton = null;
            dgvPackages.StringAlphaNumeric = true;
            dgvPackages.SupportFiltering = false;
            dgvPackages.SupportMove = false;
            dgvPackages.TabIndex = 0;
            dgvPackages.TradContext = 0;
            dgvPackages.VirtualMode = false;
            // 
            // bsPackageViewTable
            // 
            bsPackageViewTable.DataSource = typeof(NormeLin.Plm.Ship.PackageView.PackageView_Table);
            // 
            // spDockingExtender
            // 
            spDockingExtender.FormDockingMode = (ElnoRa.DockingMode)1;
            // 
            // btnShowTree
            // 
            btnShowTree.BeginGroup = true;
            btnShowTree.Category = global::aps.aicm(238743);
            btnShowTree.Checked = true;
            btnShowTree.GlobalItem = false;
            btnShowTree.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(238747))));
            btnShowTree.Name = global::aps.aicm(238828);
            btnShowTree.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            btnShowTree.Text = global::aps.aicm(238789);
            btnShowTree.Tooltip = global::aps.aicm(238789);
            // 
            // cmbCarriages
            // 
            cmbCarriages.AntiAlias = true;
            cmbCarriages.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            cmbCarriages.Font = new System.Drawing.Font(global::aps.aicm(239373), 9F);
            cmbCarriages.IsMaximized = false;
            cmbCarriages.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmbCarriages});
            cmbCarriages.Location = new System.Drawing.Point(25, 231);
            cmbCarriages.Name = global::aps.aicm(238377);
            cmbCarriages.Size = new System.Drawing.Size(101, 27);
            spDockingExtender.GetSpDockProperties(cmbCarriages).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(cmbCarriages).DockPanel = null;
            spDockingExtender.GetSpDockProperties(cmbCarriages).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(cmbCarriages).StateButton = null;
            cmbCarriages.Stretch = true;
            cmbCarriages.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            cmbCarriages.TabIndex = 18;
            cmbCarriages.TabStop = false;
            // 
            // btnCmbCarriages
            // 
            btnCmbCarriages.AutoExpandOnClick = true;
            btnCmbCarriages.BeginGroup = true;
            btnCmbCarriages.Name = global::aps.aicm(238336);
            btnCmbCarriages.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmCarStatus,
            btnCmCarCreateMef,
            btnCmCarAssociateMef,
            btnCmCarShowPath});
            btnCmbCarriages.Text = global::aps.aicm(238440);
            // 
            // btnCmCarStatus
            // 
            btnCmCarStatus.BeginGroup = true;
            btnCmCarStatus.Category = global::aps.aicm(238451);
            btnCmCarStatus.Name = global::aps.aicm(237583);
            btnCmCarStatus.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmCarStatusPending,
            btnCmCarStatusChecked,
            btnCmCarStatusSent,
            btnCmCarStatusDelivered});
            btnCmCarStatus.Text = global::aps.aicm(237670);
            // 
            // btnCmCarStatusPending
            // 
            btnCmCarStatusPending.Name = global::aps.aicm(237693);
            btnCmCarStatusPending.Text = global::aps.aicm(237658);
            // 
            // btnCmCarStatusChecked
            // 
            btnCmCarStatusChecked.Name = global::aps.aicm(237741);
            btnCmCarStatusChecked.Text = global::aps.aicm(237714);
            // 
            // btnCmCarStatusSent
            // 
            btnCmCarStatusSent.Name = global::aps.aicm(237796);
            btnCmCarStatusSent.Text = global::aps.aicm(237820);
            // 
            // btnCmCarStatusDelivered
            // 
            btnCmCarStatusDelivered.Name = global::aps.aicm(237772);
            btnCmCarStatusDelivered.Text = global::aps.aicm(241452);
            // 
            // btnCmCarCreateMef
            // 
            btnCmCarCreateMef.BeginGroup = true;
            btnCmCarCreateMef.Category = global::aps.aicm(238451);
            btnCmCarCreateMef.Name = global::aps.aicm(243237);
            btnCmCarCreateMef.Text = global::aps.aicm(243255);
            // 
            // btnCmCarAssociateMef
            // 
            btnCmCarAssociateMef.Category = global::aps.aicm(238451);
            btnCmCarAssociateMef.Name = global::aps.aicm(243301);
            btnCmCarAssociateMef.Text = global::aps.aicm(242484);
            // 
            // btnCmCarShowPath
            // 
            btnCmCarShowPath.BeginGroup = true;
            btnCmCarShowPath.Category = global::aps.aicm(238451);
            btnCmCarShowPath.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(242529))));
            btnCmCarShowPath.Name = global::aps.aicm(242511);
            btnCmCarShowPath.Text = global::aps.aicm(242604);
            // 
            // cmbShipments
            // 
            cmbShipments.AntiAlias = true;
            cmbShipments.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            cmbShipments.Font = new System.Drawing.Font(global::aps.aicm(239373), 9F);
            cmbShipments.IsMaximized = false;
            cmbShipments.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmbShipments});
            cmbShipments.Location = new System.Drawing.Point(25, 264);
            cmbShipments.Name = global::aps.aicm(242657);
            cmbShipments.Size = new System.Drawing.Size(101, 27);
            spDockingExtender.GetSpDockProperties(cmbShipments).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(cmbShipments).DockPanel = null;
            spDockingExtender.GetSpDockProperties(cmbShipments).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(cmbShipments).StateButton = null;
            cmbShipments.Stretch = true;
            cmbShipments.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            cmbShipments.TabIndex = 19;
            cmbShipments.TabStop = false;
            // 
            // btnCmbShipments
            // 
            btnCmbShipments.AutoExpandOnClick = true;
            btnCmbShipments.Name = global::aps.aicm(242687);
            btnCmbShipments.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmControl,
            btnShipmentSubcontractingCopy,
            btnCmShpStatus});
            btnCmbShipments.Text = global::aps.aicm(242211);
            // 
            // btnCmControl
            // 
            btnCmControl.Category = global::aps.aicm(242116);
            btnCmControl.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(242132))));
            btnCmControl.Name = global::aps.aicm(241709);
            btnCmControl.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftC);
            btnCmControl.Text = global::aps.aicm(241670);
            btnCmControl.Tooltip = global::aps.aicm(241670);
            // 
            // btnShipmentSubcontractingCopy
            // 
            btnShipmentSubcontractingCopy.Category = global::aps.aicm(242116);
            btnShipmentSubcontractingCopy.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(241770))));
            btnShipmentSubcontractingCopy.Name = global::aps.aicm(241750);
            btnShipmentSubcontractingCopy.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnShipmentCopyToOtherSubcontractor,
            btnShipmentCopyToOtherShipment});
            btnShipmentSubcontractingCopy.Text = global::aps.aicm(241797);
            btnShipmentSubcontractingCopy.Tooltip = global::aps.aicm(241797);
            // 
            // btnShipmentCopyToOtherSubcontractor
            // 
            btnShipmentCopyToOtherSubcontractor.Category = global::aps.aicm(242116);
            btnShipmentCopyToOtherSubcontractor.Name = global::aps.aicm(241804);
            btnShipmentCopyToOtherSubcontractor.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftS);
            btnShipmentCopyToOtherSubcontractor.Text = global::aps.aicm(241912);
            btnShipmentCopyToOtherSubcontractor.Tooltip = global::aps.aicm(241797);
            // 
            // btnShipmentCopyToOtherShipment
            // 
            btnShipmentCopyToOtherShipment.Category = global::aps.aicm(242116);
            btnShipmentCopyToOtherShipment.Name = global::aps.aicm(245552);
            btnShipmentCopyToOtherShipment.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftB);
            btnShipmentCopyToOtherShipment.Text = global::aps.aicm(245609);
            btnShipmentCopyToOtherShipment.Tooltip = global::aps.aicm(241797);
            // 
            // btnCmShpStatus
            // 
            btnCmShpStatus.BeginGroup = true;
            btnCmShpStatus.Category = global::aps.aicm(238451);
            btnCmShpStatus.Name = global::aps.aicm(245591);
            btnCmShpStatus.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmShpStatusPending,
            btnCmShpStatusPrepared,
            btnCmShpStatusChecked});
            btnCmShpStatus.Text = global::aps.aicm(237670);
            // 
            // btnCmShpStatusPending
            // 
            btnCmShpStatusPending.Name = global::aps.aicm(245679);
            btnCmShpStatusPending.Text = global::aps.aicm(237658);
            // 
            // btnCmShpStatusChecked
            // 
            btnCmShpStatusChecked.Name = global::aps.aicm(245731);
            btnCmShpStatusChecked.Text = global::aps.aicm(237714);
            // 
            // cmbComposition
            // 
            cmbComposition.AntiAlias = true;
            cmbComposition.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            cmbComposition.Font = new System.Drawing.Font(global::aps.aicm(239373), 9F);
            cmbComposition.IsMaximized = false;
            cmbComposition.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmbComposition});
            cmbComposition.Location = new System.Drawing.Point(25, 297);
            cmbComposition.Name = global::aps.aicm(281903);
            cmbComposition.Size = new System.Drawing.Size(101, 27);
            spDockingExtender.GetSpDockProperties(cmbComposition).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(cmbComposition).DockPanel = null;
            spDockingExtender.GetSpDockProperties(cmbComposition).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(cmbComposition).StateButton = null;
            cmbComposition.Stretch = true;
            cmbComposition.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            cmbComposition.TabIndex = 20;
            cmbComposition.TabStop = false;
            // 
            // btnCmbComposition
            // 
            btnCmbComposition.AutoExpandOnClick = true;
            btnCmbComposition.Name = global::aps.aicm(281918);
            btnCmbComposition.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnSetQty});
            btnCmbComposition.Text = global::aps.aicm(238775);
            // 
            // btnSetQty
            // 
            btnSetQty.BeginGroup = true;
            btnSetQty.Category = global::aps.aicm(281883);
            btnSetQty.Name = global::aps.aicm(281957);
            btnSetQty.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftQ);
            btnSetQty.Text = global::aps.aicm(281975);
            // 
            // cmbAvailableShipments
            // 
            cmbAvailableShipments.AntiAlias = true;
            cmbAvailableShipments.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            cmbAvailableShipments.Font = new System.Drawing.Font(global::aps.aicm(239373), 9F);
            cmbAvailableShipments.IsMaximized = false;
            cmbAvailableShipments.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnCmbAvailableShipments});
            cmbAvailableShipments.Location = new System.Drawing.Point(25, 328);
            cmbAvailableShipments.Name = global::aps.aicm(281929);
            cmbAvailableShipments.Size = new System.Drawing.Size(101, 27);
            spDockingExtender.GetSpDockProperties(cmbAvailableShipments).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(cmbAvailableShipments).DockPanel = null;
            spDockingExtender.GetSpDockProperties(cmbAvailableShipments).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(cmbAvailableShipments).StateButton = null;
            cmbAvailableShipments.Stretch = true;
            cmbAvailableShipments.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            cmbAvailableShipments.TabIndex = 21;
            cmbAvailableShipments.TabStop = false;
            // 
            // btnCmbAvailableShipments
            // 
            btnCmbAvailableShipments.AutoExpandOnClick = true;
            btnCmbAvailableShipments.Name = global::aps.aicm(282036);
            btnCmbAvailableShipments.Text = global::aps.aicm(281656);
            // 
            // pnlPreview
            // 
            pnlPreview.CanvasColor = System.Drawing.SystemColors.Control;
            pnlPreview.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlPreview.DisabledBackColor = System.Drawing.Color.Empty;
            pnlPreview.Location = new System.Drawing.Point(848, 393);
            pnlPreview.Name = global::aps.aicm(280876);
            pnlPreview.Size = new System.Drawing.Size(271, 142);
            spDockingExtender.GetSpDockProperties(pnlPreview).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlPreview).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlPreview).DockSite = System.Windows.Forms.DockStyle.Bottom;
            spDockingExtender.GetSpDockProperties(pnlPreview).ImageIndex = 5;
            spDockingExtender.GetSpDockProperties(pnlPreview).StateButton = btnShowPreview;
            spDockingExtender.GetSpDockProperties(pnlPreview).Title = global::aps.aicm(242211);
            pnlPreview.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPreview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPreview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPreview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPreview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPreview.Style.GradientAngle = 90;
            pnlPreview.TabIndex = 43;
            // 
            // btnShowPreview
            // 
            btnShowPreview.AutoCheckOnClick = true;
            btnShowPreview.Category = global::aps.aicm(238743);
            btnShowPreview.Checked = true;
            btnShowPreview.GlobalItem = false;
            btnShowPreview.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(241408))));
            btnShowPreview.Name = global::aps.aicm(241438);
            btnShowPreview.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
            btnShowPreview.Text = global::aps.aicm(241528);
            btnShowPreview.Tooltip = global::aps.aicm(241528);
            // 
            // pnlBars
            // 
            pnlBars.CanvasColor = System.Drawing.SystemColors.Control;
            pnlBars.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            pnlBars.Controls.Add(dgvBars);
            pnlBars.DisabledBackColor = System.Drawing.Color.Empty;
            pnlBars.Location = new System.Drawing.Point(1080, 419);
            pnlBars.Name = global::aps.aicm(241482);
            pnlBars.Size = new System.Drawing.Size(238, 142);
            spDockingExtender.GetSpDockProperties(pnlBars).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(pnlBars).DockPanel = null;
            spDockingExtender.GetSpDockProperties(pnlBars).DockSite = System.Windows.Forms.DockStyle.Bottom;
            spDockingExtender.GetSpDockProperties(pnlBars).ImageIndex = 0;
            spDockingExtender.GetSpDockProperties(pnlBars).ShareMode = (ElnoRa.AutoDocShareMode)1;
            spDockingExtender.GetSpDockProperties(pnlBars).StateButton = null;
            spDockingExtender.GetSpDockProperties(pnlBars).Title = global::aps.aicm(241257);
            pnlBars.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlBars.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlBars.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlBars.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlBars.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlBars.Style.GradientAngle = 90;
            pnlBars.TabIndex = 68;
            // 
            // dgvBars
            // 
            dgvBars.AllowExpandButtons = false;
            dgvBars.AllowUserToAddRows = false;
            dgvBars.AllowUserToChangeEditGrid = true;
            dgvBars.AllowUserToDeleteRows = false;
            dgvBars.AllowUserToResizeColumns = true;
            dgvBars.AllowUserToResizeRows = false;
            dgvBars.AutoGenerateColumns = false;
            dgvBars.BackgroundColor = System.Drawing.Color.White;
            dgvBars.CanEditGrid = false;
            dgvBars.CanShowToolBar = true;
            dgvBars.ColumnHeaderVisible = true;
            dgvBars.DataMember = "";
            dgvBars.DataSource = bsBars;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle12.Font = new System.Drawing.Font(global::aps.aicm(236238), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvBars.DefaultCellStyle = dataGridViewCellStyle12;
            dgvBars.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvBars.EditGrid = false;
            dgvBars.EnableButtonNewInBar = true;
            dgvBars.EnableButtonSupprInBar = true;
            dgvBars.EnableWaitAnim = false;
            dgvBars.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvBars.Location = new System.Drawing.Point(0, 0);
            dgvBars.ManualConfigMode = false;
            dgvBars.Margin = new System.Windows.Forms.Padding(4);
            dgvBars.MultiSelect = true;
            dgvBars.Name = global::aps.aicm(241000);
            dgvBars.OverridedParent = null;
            dgvBars.RowHeadersVisible = true;
            dgvBars.SaveConfig = true;
            dgvBars.ShowColumnContextMenu = true;
            dgvBars.ShowToolBar = false;
            dgvBars.Size = new System.Drawing.Size(238, 142);
            dgvBars.SortString = null;
            spDockingExtender.GetSpDockProperties(dgvBars).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(dgvBars).DockPanel = null;
            spDockingExtender.GetSpDockProperties(dgvBars).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(dgvBars).StateButton = null;
            dgvBars.StringAlphaNumeric = true;
            dgvBars.SupportFiltering = false;
            dgvBars.SupportMove = false;
            dgvBars.TabIndex = 0;
            dgvBars.TradContext = 0;
            dgvBars.VirtualMode = false;
            // 
            // bsBars
            // 
            bsBars.AllowNew = false;
            // 
            // btnProduction
            // 
            btnProduction.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            btnProduction.AutoCheckOnClick = true;
            btnProduction.BeginGroup = true;
            btnProduction.Category = global::aps.aicm(238451);
            btnProduction.Enabled = false;
            btnProduction.GlobalItem = false;
            btnProduction.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(284043))));
            btnProduction.Name = global::aps.aicm(284116);
            btnProduction.Text = global::aps.aicm(283785);
            btnProduction.Tooltip = global::aps.aicm(283785);
            // 
            // ilDock
            // 
            ilDock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(global::aps.aicm(283886))));
            ilDock.TransparentColor = System.Drawing.Color.Transparent;
            ilDock.Images.SetKeyName(0, global::aps.aicm(283853));
            ilDock.Images.SetKeyName(1, global::aps.aicm(283450));
            ilDock.Images.SetKeyName(2, global::aps.aicm(283556));
            ilDock.Images.SetKeyName(3, global::aps.aicm(283546));
            ilDock.Images.SetKeyName(4, global::aps.aicm(283623));
            ilDock.Images.SetKeyName(5, global::aps.aicm(283585));
            // 
            // btnPackages
            // 
            btnPackages.BeginGroup = true;
            btnPackages.Category = global::aps.aicm(283305);
            btnPackages.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(283272))));
            btnPackages.Name = global::aps.aicm(283330);
            btnPackages.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F3);
            btnPackages.Text = global::aps.aicm(282304);
            btnPackages.Tooltip = global::aps.aicm(282304);
            // 
            // btnRefresh
            // 
            btnRefresh.BeginGroup = true;
            btnRefresh.Category = global::aps.aicm(238451);
            btnRefresh.GlobalItem = false;
            btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(283040))));
            btnRefresh.Name = global::aps.aicm(283105);
            btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            btnRefresh.Text = global::aps.aicm(287213);
            btnRefresh.Tooltip = global::aps.aicm(287213);
            // 
            // btnControl
            // 
            btnControl.BeginGroup = true;
            btnControl.CanCustomize = false;
            btnControl.Category = global::aps.aicm(238451);
            btnControl.Enabled = false;
            btnControl.GlobalItem = false;
            btnControl.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(286727))));
            btnControl.Name = global::aps.aicm(286837);
            btnControl.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftC);
            btnControl.Text = global::aps.aicm(241670);
            btnControl.Tooltip = global::aps.aicm(241670);
            // 
            // btnFind
            // 
            btnFind.BeginGroup = true;
            btnFind.Category = global::aps.aicm(286855);
            btnFind.GlobalItem = false;
            btnFind.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(286969))));
            btnFind.Name = global::aps.aicm(290593);
            btnFind.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            btnFind.Text = global::aps.aicm(290392);
            btnFind.Tooltip = global::aps.aicm(290392);
            // 
            // btnEdition
            // 
            btnEdition.Category = global::aps.aicm(286855);
            btnEdition.GlobalItem = false;
            btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(245291))));
            btnEdition.Name = global::aps.aicm(245307);
            btnEdition.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            btnEdition.Text = global::aps.aicm(245254);
            btnEdition.Tooltip = global::aps.aicm(245254);
            // 
            // icVertical
            // 
            icVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icVertical.BeginGroup = true;
            icVertical.CanCustomize = false;
            icVertical.ItemSpacing = 6;
            icVertical.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            icVertical.Name = global::aps.aicm(245275);
            icVertical.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            icHorizontal,
            lblFilterCaption});
            icVertical.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icVertical.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icHorizontal
            // 
            icHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icHorizontal.BeginGroup = true;
            icHorizontal.CanCustomize = false;
            icHorizontal.Name = global::aps.aicm(245318);
            icHorizontal.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnAnyFilter,
            btnProjectFilter,
            btnCustomerFilter,
            btnMefFilter,
            btnSubcontractorFilter});
            icHorizontal.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icHorizontal.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnAnyFilter
            // 
            btnAnyFilter.CanCustomize = false;
            btnAnyFilter.Category = global::aps.aicm(245408);
            btnAnyFilter.Checked = true;
            btnAnyFilter.GlobalItem = false;
            btnAnyFilter.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(245432))));
            btnAnyFilter.Name = global::aps.aicm(245394);
            btnAnyFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF1);
            btnAnyFilter.Tooltip = global::aps.aicm(239015);
            // 
            // btnProjectFilter
            // 
            btnProjectFilter.CanCustomize = false;
            btnProjectFilter.Category = global::aps.aicm(245408);
            btnProjectFilter.GlobalItem = false;
            btnProjectFilter.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(245479))));
            btnProjectFilter.Name = global::aps.aicm(245444);
            btnProjectFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF3);
            btnProjectFilter.Tooltip = global::aps.aicm(245461);
            // 
            // btnCustomerFilter
            // 
            btnCustomerFilter.CanCustomize = false;
            btnCustomerFilter.Category = global::aps.aicm(245408);
            btnCustomerFilter.GlobalItem = false;
            btnCustomerFilter.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(245469))));
            btnCustomerFilter.Name = global::aps.aicm(245044);
            btnCustomerFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF5);
            btnCustomerFilter.Tooltip = global::aps.aicm(244998);
            // 
            // btnMefFilter
            // 
            btnMefFilter.CanCustomize = false;
            btnMefFilter.Category = global::aps.aicm(245408);
            btnMefFilter.GlobalItem = false;
            btnMefFilter.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(245013))));
            btnMefFilter.Name = global::aps.aicm(245064);
            btnMefFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF6);
            btnMefFilter.Tooltip = global::aps.aicm(244803);
            // 
            // btnSubcontractorFilter
            // 
            btnSubcontractorFilter.CanCustomize = false;
            btnSubcontractorFilter.Category = global::aps.aicm(245408);
            btnSubcontractorFilter.GlobalItem = false;
            btnSubcontractorFilter.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(244921))));
            btnSubcontractorFilter.Name = global::aps.aicm(244964);
            btnSubcontractorFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF7);
            btnSubcontractorFilter.Tooltip = global::aps.aicm(244936);
            // 
            // lblFilterCaption
            // 
            lblFilterCaption.CanCustomize = false;
            lblFilterCaption.Name = global::aps.aicm(244514);
            lblFilterCaption.Text = global::aps.aicm(238743);
            lblFilterCaption.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // bgwTreeSelection
            // 
            bgwTreeSelection.WorkerSupportsCancellation = true;
            // 
            // bgwStateString
            // 
            bgwStateString.WorkerSupportsCancellation = true;
            // 
            // btnPlan
            // 
            btnPlan.BeginGroup = true;
            btnPlan.Category = global::aps.aicm(241063);
            btnPlan.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(241077))));
            btnPlan.Name = global::aps.aicm(241032);
            btnPlan.Text = global::aps.aicm(241138);
            // 
            // btnBarCodeInput
            // 
            btnBarCodeInput.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            btnBarCodeInput.AutoCheckOnClick = true;
            btnBarCodeInput.BeginGroup = true;
            btnBarCodeInput.Category = global::aps.aicm(240598);
            btnBarCodeInput.Enabled = false;
            btnBarCodeInput.GlobalItem = false;
            btnBarCodeInput.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(240169))));
            btnBarCodeInput.Name = global::aps.aicm(240190);
            btnBarCodeInput.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.B));
            btnBarCodeInput.Text = global::aps.aicm(240150);
            btnBarCodeInput.Tooltip = global::aps.aicm(240150);
            // 
            // bgwfAddToCompo
            // 
            bgwfAddToCompo.ButtomCustomIcon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(240232))));
            bgwfAddToCompo.LogEnabled = false;
            bgwfAddToCompo.LogFilePath = null;
            bgwfAddToCompo.LogModeAutoClose = true;
            bgwfAddToCompo.Text = "";
            bgwfAddToCompo.TradStatusText = true;
            bgwfAddToCompo.TradText = true;
            bgwfAddToCompo.WaitingTime = 50;
            bgwfAddToCompo.WorkerReportsProgress = true;
            // 
            // lbActualWeight
            // 
            lbActualWeight.BackColor = System.Drawing.Color.Transparent;
            lbActualWeight.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            lbActualWeight.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            lbActualWeight.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            lbActualWeight.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(240220))));
            lbActualWeight.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            lbActualWeight.Name = global::aps.aicm(240316);
            lbActualWeight.PaddingBottom = 1;
            lbActualWeight.PaddingLeft = 10;
            lbActualWeight.PaddingTop = 1;
            lbActualWeight.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            lbActualWeight.TextAlignment = System.Drawing.StringAlignment.Center;
            lbActualWeight.Width = 80;
            // 
            // projectMgrStateFilterSelector
            // 
            projectMgrStateFilterSelector.Category = global::aps.aicm(240267);
            projectMgrStateFilterSelector.GlobalItem = false;
            projectMgrStateFilterSelector.MultiSelection = true;
            projectMgrStateFilterSelector.Name = global::aps.aicm(240274);
            projectMgrStateFilterSelector.ReadOnly = false;
            projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            projectMgrStateFilterSelector.Value = unchecked((ValvoNia.Base.Enums.DrawingStatus)(-1));
            // 
            // ilCheckBox16
            // 
            ilCheckBox16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(global::aps.aicm(240376))));
            ilCheckBox16.TransparentColor = System.Drawing.Color.Transparent;
            ilCheckBox16.Images.SetKeyName(0, global::aps.aicm(240345));
            ilCheckBox16.Images.SetKeyName(1, global::aps.aicm(239914));
            ilCheckBox16.Images.SetKeyName(2, global::aps.aicm(239935));
            // 
            // btnShowIncomingCarriage
            // 
            btnShowIncomingCarriage.BeginGroup = true;
            btnShowIncomingCarriage.AutoCheckOnClick = true;
            btnShowIncomingCarriage.Category = global::aps.aicm(240598);
            btnShowIncomingCarriage.GlobalItem = false;
            btnShowIncomingCarriage.Checked = true;
            btnShowIncomingCarriage.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(239881))));
            btnShowIncomingCarriage.Name = global::aps.aicm(239974);
            btnShowIncomingCarriage.Text = global::aps.aicm(239998);
            btnShowIncomingCarriage.Tooltip = global::aps.aicm(239998);
            // 
            // FormMainShipping
            // 
            ActiveKey2 = false;
            DockingExtender = spDockingExtender;
            HelpId = 39;
            Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(239946))));
            LabelKey1 = global::aps.aicm(240038);
            Name = global::aps.aicm(291338);
            Size = new System.Drawing.Size(1125, 688);
            spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            spDockingExtender.GetSpDockProperties(this).StateButton = null;
            Titre = global::aps.aicm(291419);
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
            ((System.ComponentModel.ISupportInitialize)(spTabStrip1)).EndInit();
            pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvSubcontractorFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsSubcontractorTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvMefFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsFabJobTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvCustomerFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvProjectFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvCarriages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsCarriageTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvShipments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsShipmentTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvComposition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsShipmentDetTable)).EndInit();
            pnlAvailableShipments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvAvailableShipments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsAvailableShipments)).EndInit();
            pnlMain.ResumeLayout(false);
            pnlTree.ResumeLayout(false);
            pnlAssemblies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvAssemblies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsAssemblies)).EndInit();
            pnlParts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsParts)).EndInit();
            pnlPackages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsPackageViewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbCarriages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbShipments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbComposition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbAvailableShipments)).EndInit();
            pnlBars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsBars)).EndInit();
            ResumeLayout(false);
        }
    }
}
