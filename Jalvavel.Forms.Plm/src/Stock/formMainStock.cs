/*
 * Defines the main stock form, a FormStandard subclass whose InitializeComponent builds the
 * toolbar items, typed BindingSources, background workers and dock image list. It fills the
 * inherited tsBtnTools menu, points barManager at ilDock, and registers neutral dock properties
 * for each inherited panel and dock site through spDockingExtender before that extender becomes
 * the form's DockingExtender. Dispose then releases the container that owns the binding sources.
 */
using ElnoRa;
using ElnoRa.Data.Alridex.Stock;
using NormeLin.Base.Booking;
using NormeLin.Base.Contract;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.ProductStorage;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using NormeLin.Base.Product;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Hidden from the designer's toolbox so the form is not offered as a drop-in component.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormMainStock : FormStandard
    {

        #region "Constructeurs - Destructeurs"

        public FormMainStock()
        {
            // Builds all toolbar items and binding sources. Menu order and grouping come from the
            // SubItems list there, not from field order.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; the finalizer path
            // (disposing false) touches no managed objects.
            if (disposing)
            {
                if (psc != null)
                {
                    // Disposing the container also disposes every BindingSource, the ImageList and
                    // the BackGroundWorkerForm created with psc in InitializeComponent. The two
                    // BackgroundWorkers and the docking extender are not added to it.
                    psc.Dispose();
                }
            }
            // The base call must still run when psc is null so inherited controls are released.
            base.Dispose(disposing);
        }

        #endregion

        #region "Code généré par le Concepteur Windows Form"

        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        private System.ComponentModel.IContainer psc;
        /// <summary>
        /// Set as the form's DockingExtender; every control's dock properties are read through it.
        /// </summary>
        internal ElnoRa.SpDockingExtender spDockingExtender;
        /// <summary>
        /// Becomes barManager.Images; names for keys 0 to 5 are set by position, so the stream
        /// order decides which image each key gets.
        /// </summary>
        internal ImageList ilDock;
        internal BindingSource bsProject;
        /// <summary>
        /// Typed to Fabjob_Table, so it exposes that type's schema before any list is assigned.
        /// </summary>
        internal BindingSource bsFabJobTable;
        /// <summary>
        /// Has no DataSource here, and AllowNew is false, so AddNew on it throws until that
        /// changes.
        /// </summary>
        internal BindingSource bsParts;
        /// <summary>
        /// Starts checked and toggles on F8.
        /// </summary>
        internal ButtonItem btnShowTree;
        /// <summary>
        /// Bound to F5; its group begins a new menu section.
        /// </summary>
        internal ButtonItem btnRefresh;
        internal ButtonItem btnFind;
        internal ButtonItem btnEdition;
        /// <summary>
        /// WorkerSupportsCancellation is set, so CancelAsync may be called on it.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker bgwStateString;
        internal System.ComponentModel.BackgroundWorker bgwTreeSelection;
        /// <summary>
        /// Reports progress, has logging off, and closes automatically in log mode; WaitingTime is
        /// 50.
        /// </summary>
        internal Forms.BackGroundWorkerForm bgwfAddToCompo;
        /// <summary>
        /// Shares the Funct_Fam_Table type with bsFunctFamily but keeps its own position and sets
        /// no AllowNew.
        /// </summary>
        internal BindingSource functFamTableBindingSource;
        /// <summary>
        /// Starts on StockView.OnStock with single selection.
        /// </summary>
        internal StockViewSelector stockViewSelector;
        internal BindingSource bsFunctFamily;
        internal BindingSource bsProducts;
        internal BindingSource bsProfiles;
        internal BindingSource bsContracts;
        internal BindingSource bsProductStorage;
        /// <summary>
        /// Has no DataSource yet but explicitly allows new rows.
        /// </summary>
        internal BindingSource bsProductDimension;
        /// <summary>
        /// Its position in the tsBtnTools list, not field order, sets where it appears.
        /// </summary>
        internal ButtonItem btnChart;
        internal ButtonItem btnPurchaseRequests;
        internal ButtonItem btnOrders;
        internal ButtonItem btnStockLevels;
        internal ButtonItem btnDelivery;
        internal ButtonItem btnOptions;
        internal ButtonItem btnBookings;
        internal ButtonItem btnAlarm;
        internal BindingSource bsBooking;
        internal ButtonItem btnInventory;
        internal ButtonItem btnStockOutput;
        internal ButtonItem btnStockInput;
        internal ButtonItem btnStockMovements;
        internal ButtonItem btnAutoStockOutputs;
        internal ButtonItem btnCertificates;
        internal ButtonItem btnPriceEnquiry;
        internal ButtonItem btnStockToTerm;
        internal ButtonItem btnStockWeb;

        //NOTE : le débogueur de composants peut être utilisé pour modifier cette procédure.
        //Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            psc = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainStock));
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.btnShowTree = new DevComponents.DotNetBar.ButtonItem();
            this.bsBooking = new BindingSource(psc);
            this.bsProducts = new BindingSource(psc);
            this.bsProductStorage = new BindingSource(psc);
            this.bsContracts = new BindingSource(psc);
            this.bsProfiles = new BindingSource(psc);
            this.bsFunctFamily = new BindingSource(psc);
            this.bsProject = new BindingSource(psc);
            this.bsProductDimension = new BindingSource(psc);
            this.btnChart = new DevComponents.DotNetBar.ButtonItem();
            this.bsParts = new BindingSource(psc);
            this.bsFabJobTable = new BindingSource(psc);
            this.bgwfAddToCompo = new Forms.BackGroundWorkerForm(psc);
            this.ilDock = new ImageList(psc);
            this.stockViewSelector = new ElnoRa.Data.Alridex.Stock.StockViewSelector();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnFind = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.bgwStateString = new System.ComponentModel.BackgroundWorker();
            this.bgwTreeSelection = new System.ComponentModel.BackgroundWorker();
            this.functFamTableBindingSource = new BindingSource(psc);
            this.btnPurchaseRequests = new DevComponents.DotNetBar.ButtonItem();
            this.btnOrders = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockLevels = new DevComponents.DotNetBar.ButtonItem();
            this.btnDelivery = new DevComponents.DotNetBar.ButtonItem();
            this.btnOptions = new DevComponents.DotNetBar.ButtonItem();
            this.btnBookings = new DevComponents.DotNetBar.ButtonItem();
            this.btnAlarm = new DevComponents.DotNetBar.ButtonItem();
            this.btnInventory = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockOutput = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockInput = new DevComponents.DotNetBar.ButtonItem();
            this.btnCertificates = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockMovements = new DevComponents.DotNetBar.ButtonItem();
            this.btnAutoStockOutputs = new DevComponents.DotNetBar.ButtonItem();
            this.btnPriceEnquiry = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockToTerm = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockWeb = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.errorProviderForm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBooking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProductStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContracts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFunctFamily)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProductDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFabJobTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functFamTableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1125, 43);
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1125, 30);
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(1125, 615);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            // 
            // pnlPrincipal.Style
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0.BackgroundStyle
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = "01_MainMenu_.htm#9KYFJX24xF";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowTree,
            this.stockViewSelector,
            this.btnPurchaseRequests,
            this.btnPriceEnquiry,
            this.btnOrders,
            this.btnStockLevels,
            this.btnStockToTerm,
            this.btnDelivery,
            this.btnOptions,
            this.btnBookings,
            this.btnCertificates,
            this.btnStockInput,
            this.btnStockOutput,
            this.btnInventory,
            this.btnStockMovements,
            this.btnAutoStockOutputs,
            this.btnRefresh,
            this.btnFind,
            this.btnEdition,
            this.btnChart,
            this.btnAlarm,
            this.btnStockWeb});
            // 
            // lblCle1.BackgroundStyle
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
            this.dockSiteTop.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 688);
            this.dockSiteBottom.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1125, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.ilDock;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1125, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 688);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "LDTSTYP";
            this.ecCle0.ChampCle = "LDTSCOD";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = "PRLDT";
            // 
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = DockingMode.Internal;
            // 
            // btnShowTree
            // 
            this.btnShowTree.BeginGroup = true;
            this.btnShowTree.Category = "Create";
            this.btnShowTree.Checked = true;
            this.btnShowTree.GlobalItem = false;
            this.btnShowTree.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowTree.Icon")));
            this.btnShowTree.Name = "btnShowTree";
            this.btnShowTree.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.btnShowTree.Text = "Tree";
            this.btnShowTree.Tooltip = "Tree";
            // 
            // bsBooking
            // 
            this.bsBooking.DataSource = typeof(Booking_Table);
            // 
            // bsProducts
            // 
            this.bsProducts.DataSource = typeof(Product_Table);
            // 
            // bsProductStorage
            // 
            this.bsProductStorage.AllowNew = false;
            this.bsProductStorage.DataSource = typeof(ProductStorage_Table);
            // 
            // bsContracts
            // 
            this.bsContracts.DataSource = typeof(Contract_Table);
            // 
            // bsProfiles
            // 
            this.bsProfiles.DataSource = typeof(Profile_Table);
            // 
            // bsFunctFamily
            // 
            this.bsFunctFamily.AllowNew = false;
            this.bsFunctFamily.DataSource = typeof(Funct_Fam_Table);
            // 
            // bsProject
            // 
            this.bsProject.DataSource = typeof(Project_Table);
            // 
            // bsProductDimension
            // 
            this.bsProductDimension.AllowNew = true;
            // 
            // btnChart
            // 
            this.btnChart.Icon = ((System.Drawing.Icon)(resources.GetObject("btnChart.Icon")));
            this.btnChart.Name = "btnChart";
            this.btnChart.Text = "Chart";
            // 
            // bsParts
            // 
            this.bsParts.AllowNew = false;
            // 
            // bsFabJobTable
            // 
            this.bsFabJobTable.DataSource = typeof(Fabjob_Table);
            // 
            // bgwfAddToCompo
            // 
            this.bgwfAddToCompo.ButtomCustomIcon = ((System.Drawing.Icon)(resources.GetObject("bgwfAddToCompo.ButtomCustomIcon")));
            this.bgwfAddToCompo.LogEnabled = false;
            this.bgwfAddToCompo.LogFilePath = null;
            this.bgwfAddToCompo.LogModeAutoClose = true;
            this.bgwfAddToCompo.Text = "";
            this.bgwfAddToCompo.TradStatusText = true;
            this.bgwfAddToCompo.TradText = true;
            this.bgwfAddToCompo.WaitingTime = 50;
            this.bgwfAddToCompo.WorkerReportsProgress = true;
            // 
            // ilDock
            // 
            this.ilDock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDock.ImageStream")));
            this.ilDock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDock.Images.SetKeyName(0, "ballRed.png");
            this.ilDock.Images.SetKeyName(1, "ballBlue.png");
            this.ilDock.Images.SetKeyName(2, "ballGreen.png");
            this.ilDock.Images.SetKeyName(3, "009.ico");
            this.ilDock.Images.SetKeyName(4, "020.ico");
            this.ilDock.Images.SetKeyName(5, "009a.ico");
            // 
            // stockViewSelector
            // 
            this.stockViewSelector.GlobalItem = false;
            this.stockViewSelector.MultiSelection = false;
            this.stockViewSelector.Name = "StockViewSelector";
            this.stockViewSelector.ReadOnly = false;
            this.stockViewSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockViewSelector.Value = StockView.Any;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Options";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Tooltip = "Refresh";
            // 
            // btnFind
            // 
            this.btnFind.BeginGroup = true;
            this.btnFind.Category = "Create";
            this.btnFind.GlobalItem = false;
            this.btnFind.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFind.Icon")));
            this.btnFind.Name = "btnFind";
            this.btnFind.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.btnFind.Text = "Queries";
            this.btnFind.Tooltip = "Queries";
            // 
            // btnEdition
            // 
            this.btnEdition.Category = "Create";
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEdition.Icon")));
            this.btnEdition.Name = "btnEdition";
            this.btnEdition.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.btnEdition.Text = "Edit";
            this.btnEdition.Tooltip = "Edit";
            // 
            // bgwStateString
            // 
            this.bgwStateString.WorkerSupportsCancellation = true;
            // 
            // bgwTreeSelection
            // 
            this.bgwTreeSelection.WorkerSupportsCancellation = true;
            // 
            // functFamTableBindingSource
            // 
            this.functFamTableBindingSource.DataSource = typeof(Funct_Fam_Table);
            // 
            // btnPurchaseRequests
            // 
            this.btnPurchaseRequests.GlobalItem = false;
            this.btnPurchaseRequests.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPurchaseRequests.Icon")));
            this.btnPurchaseRequests.Name = "btnPurchaseRequests";
            this.btnPurchaseRequests.Text = "Purchase Request";
            this.btnPurchaseRequests.Tooltip = "Purchase Request";
            // 
            // btnOrders
            // 
            this.btnOrders.BeginGroup = true;
            this.btnOrders.GlobalItem = false;
            this.btnOrders.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOrders.Icon")));
            this.btnOrders.Name = "btnOrders";
            this.btnOrders.Text = "Orders";
            this.btnOrders.Tooltip = "Orders";
            // 
            // btnStockLevels
            // 
            this.btnStockLevels.BeginGroup = true;
            this.btnStockLevels.GlobalItem = false;
            this.btnStockLevels.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStockLevels.Icon")));
            this.btnStockLevels.Name = "btnStockLevels";
            this.btnStockLevels.Text = "Stock Levels";
            this.btnStockLevels.Tooltip = "Stock Levels";
            // 
            // btnDelivery
            // 
            this.btnDelivery.BeginGroup = true;
            this.btnDelivery.GlobalItem = false;
            this.btnDelivery.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDelivery.Icon")));
            this.btnDelivery.Name = "btnDelivery";
            this.btnDelivery.Text = "Delivery";
            this.btnDelivery.Tooltip = "Delivery";
            // 
            // btnOptions
            // 
            this.btnOptions.BeginGroup = true;
            this.btnOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOptions.Icon")));
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Text = "Options";
            this.btnOptions.Tooltip = "Options";
            // 
            // btnBookings
            // 
            this.btnBookings.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBookings.Icon")));
            this.btnBookings.Name = "btnBookings";
            this.btnBookings.Text = "Arrival";
            this.btnBookings.Tooltip = "Arrival";
            // 
            // btnAlarm
            // 
            this.btnAlarm.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAlarm.Icon")));
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.Text = "Alarms";
            this.btnAlarm.Tooltip = "Alarms";
            // 
            // btnInventory
            // 
            this.btnInventory.BeginGroup = true;
            this.btnInventory.GlobalItem = false;
            this.btnInventory.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInventory.Icon")));
            this.btnInventory.Name = "btnInventory";
            this.btnInventory.Text = "Inventory";
            this.btnInventory.Tooltip = "Inventory";
            // 
            // btnStockOutput
            // 
            this.btnStockOutput.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStockOutput.Icon")));
            this.btnStockOutput.Name = "btnStockOutput";
            this.btnStockOutput.Text = "Stock Output";
            // 
            // btnStockInput
            // 
            this.btnStockInput.BeginGroup = true;
            this.btnStockInput.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStockInput.Icon")));
            this.btnStockInput.Name = "btnStockInput";
            this.btnStockInput.Text = "Stock Input";
            // 
            // btnCertificates
            // 
            this.btnCertificates.BeginGroup = true;
            this.btnCertificates.GlobalItem = false;
            this.btnCertificates.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCertificates.Icon")));
            this.btnCertificates.Name = "btnCertificates";
            this.btnCertificates.Text = "Certificates";
            this.btnCertificates.Tooltip = "Certificates";
            // 
            // btnStockMovements
            // 
            this.btnStockMovements.GlobalItem = false;
            this.btnStockMovements.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStockMovements.Icon")));
            this.btnStockMovements.Name = "btnStockMovements";
            this.btnStockMovements.Text = "Stock Movements";
            this.btnStockMovements.Tooltip = "Stock Movements";
            // 
            // btnAutoStockOutputs
            // 
            this.btnAutoStockOutputs.BeginGroup = true;
            this.btnAutoStockOutputs.GlobalItem = false;
            this.btnAutoStockOutputs.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAutoStockOutputs.Icon")));
            this.btnAutoStockOutputs.Name = "btnAutoStockOutputs";
            this.btnAutoStockOutputs.Text = "Queues";
            this.btnAutoStockOutputs.Tooltip = "Queues";
            // 
            // btnPriceEnquiry
            // 
            this.btnPriceEnquiry.GlobalItem = false;
            this.btnPriceEnquiry.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPriceEnquiry.Icon")));
            this.btnPriceEnquiry.Name = "btnPriceEnquiry";
            this.btnPriceEnquiry.Text = "Price Enquiry";
            this.btnPriceEnquiry.Tooltip = "Price Enquiry";
            // 
            // btnStockToTerm
            // 
            this.btnStockToTerm.GlobalItem = false;
            this.btnStockToTerm.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStockToTerm.Icon")));
            this.btnStockToTerm.Name = "btnStockToTerm";
            this.btnStockToTerm.Text = "To order stock";
            this.btnStockToTerm.Tooltip = "To order stock";
            // 
            // btnStockWeb
            // 
            this.btnStockWeb.BeginGroup = true;
            this.btnStockWeb.Category = "Site web";
            this.btnStockWeb.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStockWeb.Icon")));
            this.btnStockWeb.Name = "btnStockWeb";
            this.btnStockWeb.Text = "Stock web";
            this.btnStockWeb.Tooltip = "Stock web";
            // 
            // FormMainStock
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 119;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "01_MainMenu_.htm#9KYFJX24xF";
            this.Name = "FormMainStock";
            this.Size = new System.Drawing.Size(1125, 688);
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Jalvavel.Forms.Plm.Stock";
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
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBooking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProductStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContracts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFunctFamily)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProductDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFabJobTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functFamTableBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
