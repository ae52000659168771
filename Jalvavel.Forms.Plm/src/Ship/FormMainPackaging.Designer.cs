using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using NormeLin;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Fnc;
using ElnoRa.Data;
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Plm.Ship
{
    [DesignTimeVisible(false)]
    public partial class FormMainPackaging : FormStandard
    {
        #region Fields

        private IContainer components;
        internal SpDockingExtender spDockingExtender;
        internal ImageList ilDock;
        internal BindingSource bsProject;
        internal BindingSource bsFabJobTable;
        internal PanelEx pnlTree;
        internal DbTvShipExplorer shipExplorer;
        internal ContextMenuBar cmbComposition;
        internal ButtonItem btnCmbComposition;
        internal ButtonItem btnSetQty;
        internal BindingSource bsAssemblies;
        internal BindingSource bsPackageTable;
        internal BindingSource bsPackageDetTable;
        internal BindingSource bsParts;
        internal PanelEx pnlParts;
        internal SP_DataGridView dgvParts;
        internal PanelEx pnlAssemblies;
        internal SP_DataGridView dgvAssemblies;
        internal ButtonItem btnShowTree;
        internal ItemContainer icVertical;
        internal ItemContainer icHorizontal;
        internal ButtonItem btnAnyFilter;
        internal ButtonItem btnProjectFilter;
        internal ButtonItem btnMefFilter;
        private LabelItem lblPackageNumber;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnControl;
        internal ButtonItem btnFind;
        internal ButtonItem btnEdition;
        internal PanelEx pnlMain;
        internal SP_DataGridView dgvComposition;
        internal SP_DataGridView dgvPackages;
        private PanelEx pnlFilter;
        internal SP_DataGridView dgvMefFilter;
        internal SP_DataGridView dgvProjectFilter;
        internal TabStrip tsFilter;
        internal TabItem tiAnyFilter;
        internal TabItem tiProjectFilter;
        internal TabItem tiMefFilter;
        internal ButtonLevel btnLevelFilter;
        internal ButtonLevel btnLevelPackage;
        internal ButtonLevel btnLevelComposition;
        private ButtonItem btnPackage;
        private ButtonItem btnParts;
        internal ContextMenuBar cmbPackages;
        internal ButtonItem btnCmbPackages;
        internal ButtonItem btnCmControl;
        internal System.ComponentModel.BackgroundWorker bgwStateString;
        internal System.ComponentModel.BackgroundWorker bgwTreeSelection;
        internal ButtonItem btnCmStatus;
        internal ButtonItem btnCmStatusChecked;
        internal ButtonItem btnBarCodeInput;
        internal ButtonItem btnProduction;
        internal BackGroundWorkerForm bgwfAddToCompo;
        internal ButtonItem btnCmStatusPrepared;
        internal ButtonItem btnShowPreview;
        internal PanelEx pnlPreview;
        internal LabelItem lbActualWeight;
        internal ImageList ilCheckBox16;
        internal ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal ContextMenuBar cmbProject;
        internal ButtonItem btnCmbProject;
        internal ButtonItem btnCmbNewEmptyPackages;
        internal ButtonItem btnCmbDeleteEmptyPackages;
        internal SpTabStrip spTabStrip1;
        internal ButtonItem btnCmStatusPending;


        #endregion

        public FormMainPackaging()
        {
            InitializeComponent();
        }

        #region Méthodes

        /// <summary>
        /// Libérer les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainPackaging));
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlTree = new DevComponents.DotNetBar.PanelEx();
            this.shipExplorer = new Jalvavel.Forms.Plm.Ship.DbTvShipExplorer();
            this.btnShowTree = new DevComponents.DotNetBar.ButtonItem();
            this.cmbComposition = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbComposition = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetQty = new DevComponents.DotNetBar.ButtonItem();
            this.pnlParts = new DevComponents.DotNetBar.PanelEx();
            this.dgvParts = new ElnoRa.SP_DataGridView();
            this.bsParts = new System.Windows.Forms.BindingSource(this.components);
            this.pnlAssemblies = new DevComponents.DotNetBar.PanelEx();
            this.dgvAssemblies = new ElnoRa.SP_DataGridView();
            this.bsAssemblies = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.dgvComposition = new ElnoRa.SP_DataGridView();
            this.bsPackageDetTable = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvMefFilter = new ElnoRa.SP_DataGridView();
            this.bsFabJobTable = new System.Windows.Forms.BindingSource(this.components);
            this.dgvProjectFilter = new ElnoRa.SP_DataGridView();
            this.bsProject = new System.Windows.Forms.BindingSource(this.components);
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiAnyFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProjectFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiMefFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvPackages = new ElnoRa.SP_DataGridView();
            this.bsPackageTable = new System.Windows.Forms.BindingSource(this.components);
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelFilter = new ElnoRa.Data.ButtonLevel();
            this.btnLevelPackage = new ElnoRa.Data.ButtonLevel();
            this.btnLevelComposition = new ElnoRa.Data.ButtonLevel();
            this.btnPackage = new DevComponents.DotNetBar.ButtonItem();
            this.btnParts = new DevComponents.DotNetBar.ButtonItem();
            this.cmbPackages = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbPackages = new DevComponents.DotNetBar.ButtonItem();
            this.btnCmControl = new DevComponents.DotNetBar.ButtonItem();
            this.btnCmStatus = new DevComponents.DotNetBar.ButtonItem();
            this.btnCmStatusPrepared = new DevComponents.DotNetBar.ButtonItem();
            this.btnCmStatusChecked = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPreview = new DevComponents.DotNetBar.PanelEx();
            this.btnShowPreview = new DevComponents.DotNetBar.ButtonItem();
            this.cmbProject = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnCmbNewEmptyPackages = new DevComponents.DotNetBar.ButtonItem();
            this.btnCmbDeleteEmptyPackages = new DevComponents.DotNetBar.ButtonItem();
            this.bgwfAddToCompo = new Jalvavel.Forms.BackGroundWorkerForm(this.components);
            this.ilDock = new System.Windows.Forms.ImageList(this.components);
            this.icVertical = new DevComponents.DotNetBar.ItemContainer();
            this.icHorizontal = new DevComponents.DotNetBar.ItemContainer();
            this.btnAnyFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnProjectFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnMefFilter = new DevComponents.DotNetBar.ButtonItem();
            this.lblPackageNumber = new DevComponents.DotNetBar.LabelItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnControl = new DevComponents.DotNetBar.ButtonItem();
            this.btnFind = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.bgwStateString = new System.ComponentModel.BackgroundWorker();
            this.bgwTreeSelection = new System.ComponentModel.BackgroundWorker();
            this.btnBarCodeInput = new DevComponents.DotNetBar.ButtonItem();
            this.btnProduction = new DevComponents.DotNetBar.ButtonItem();
            this.lbActualWeight = new DevComponents.DotNetBar.LabelItem();
            this.projectMgrStateFilterSelector = new ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector();
            this.ilCheckBox16 = new System.Windows.Forms.ImageList(this.components);
            this.btnCmStatusPending = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComposition)).BeginInit();
            this.pnlParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParts)).BeginInit();
            this.pnlAssemblies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssemblies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblies)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageDetTable)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMefFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFabJobTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProject)).BeginInit();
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
            this.pnlPrincipal.Controls.Add(this.cmbProject);
            this.pnlPrincipal.Controls.Add(this.pnlPreview);
            this.pnlPrincipal.Controls.Add(this.cmbPackages);
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Controls.Add(this.pnlParts);
            this.pnlPrincipal.Controls.Add(this.pnlAssemblies);
            this.pnlPrincipal.Controls.Add(this.cmbComposition);
            this.pnlPrincipal.Controls.Add(this.pnlTree);
            this.pnlPrincipal.Size = new System.Drawing.Size(1125, 615);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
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
            this.lblCle0.Text = "Colis N° :";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowTree,
            this.btnShowPreview,
            this.icVertical,
            this.btnRefresh,
            this.btnControl,
            this.btnProduction,
            this.btnFind,
            this.btnEdition,
            this.btnBarCodeInput,
            this.lbActualWeight,
            this.projectMgrStateFilterSelector});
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
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.MultiDockPanels;
            // 
            // barManager
            // 
            this.barManager.Images = this.ilDock;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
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
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1125, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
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
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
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
            this.ecCle0.Champ = global::aps.aicm(312342);
            this.ecCle0.ChampCle = global::aps.aicm(312335);
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = global::aps.aicm(312350);
            // 
            // pnlTree
            // 
            this.pnlTree.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTree.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTree.Controls.Add(this.shipExplorer);
            this.pnlTree.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTree.Location = new System.Drawing.Point(17, 15);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(145, 191);
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).DockSite = System.Windows.Forms.DockStyle.Left;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ImageIndex = 3;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ShareMode = ElnoRa.AutoDocShareMode.YAxisShared;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).StateButton = this.btnShowTree;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).Title = "Structure";
            this.pnlTree.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTree.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTree.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTree.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTree.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTree.Style.GradientAngle = 90;
            this.pnlTree.TabIndex = 5;
            this.pnlTree.Text = "Structure";
            // 
            // shipExplorer
            // 
            this.shipExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shipExplorer.Filter = null;
            this.shipExplorer.Location = new System.Drawing.Point(0, 0);
            this.shipExplorer.Name = "shipExplorer";
            this.shipExplorer.ShowCarriageNodes = false;
            this.shipExplorer.Size = new System.Drawing.Size(145, 191);
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).StateButton = null;
            this.shipExplorer.TabIndex = 0;
            // 
            // btnShowTree
            // 
            this.btnShowTree.BeginGroup = true;
            this.btnShowTree.Category = global::aps.aicm(237136);
            this.btnShowTree.Checked = true;
            this.btnShowTree.GlobalItem = false;
            this.btnShowTree.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowTree.Icon")));
            this.btnShowTree.Name = "btnShowTree";
            this.btnShowTree.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.btnShowTree.Text = "Structure";
            this.btnShowTree.Tooltip = "Structure";
            // 
            // cmbComposition
            // 
            this.cmbComposition.AntiAlias = true;
            this.cmbComposition.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbComposition.Font = new System.Drawing.Font(global::aps.aicm(238629), 9F);
            this.cmbComposition.IsMaximized = false;
            this.cmbComposition.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbComposition});
            this.cmbComposition.Location = new System.Drawing.Point(17, 222);
            this.cmbComposition.Name = "cmbComposition";
            this.cmbComposition.Size = new System.Drawing.Size(101, 27);
            this.spDockingExtender.GetSpDockProperties(this.cmbComposition).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbComposition).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbComposition).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbComposition).StateButton = null;
            this.cmbComposition.Stretch = true;
            this.cmbComposition.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbComposition.TabIndex = 21;
            this.cmbComposition.TabStop = false;
            // 
            // btnCmbComposition
            // 
            this.btnCmbComposition.AutoExpandOnClick = true;
            this.btnCmbComposition.Name = "btnCmbComposition";
            this.btnCmbComposition.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSetQty});
            this.btnCmbComposition.Text = "Composition";
            // 
            // btnSetQty
            // 
            this.btnSetQty.BeginGroup = true;
            this.btnSetQty.Category = global::aps.aicm(237136);
            this.btnSetQty.Name = "btnSetQty";
            this.btnSetQty.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftQ);
            this.btnSetQty.Text = "Ajuster les quantités à fabriquer aux quantités commandées";
            // 
            // pnlParts
            // 
            this.pnlParts.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlParts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlParts.Controls.Add(this.dgvParts);
            this.pnlParts.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlParts.Location = new System.Drawing.Point(376, 433);
            this.pnlParts.Name = "pnlParts";
            this.pnlParts.Size = new System.Drawing.Size(238, 142);
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).ImageIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).Order = 2;
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).ShareMode = ElnoRa.AutoDocShareMode.YAxisShared;
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlParts).Title = "Pièces";
            this.pnlParts.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlParts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlParts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlParts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlParts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlParts.Style.GradientAngle = 90;
            this.pnlParts.TabIndex = 24;
            // 
            // dgvParts
            // 
            this.dgvParts.AllowExpandButtons = false;
            this.dgvParts.AllowUserToAddRows = false;
            this.dgvParts.AllowUserToChangeEditGrid = true;
            this.dgvParts.AllowUserToDeleteRows = false;
            this.dgvParts.AllowUserToResizeColumns = true;
            this.dgvParts.AllowUserToResizeRows = false;
            this.dgvParts.AutoGenerateColumns = false;
            this.dgvParts.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvParts.CanEditGrid = false;
            this.dgvParts.CanShowToolBar = true;
            this.dgvParts.ColumnHeaderVisible = true;
            this.dgvParts.DataMember = "";
            this.dgvParts.DataSource = this.bsParts;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font(global::aps.aicm(238507), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParts.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParts.EditGrid = false;
            this.dgvParts.EnableButtonNewInBar = true;
            this.dgvParts.EnableButtonSupprInBar = true;
            this.dgvParts.EnableWaitAnim = false;
            this.dgvParts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvParts.Location = new System.Drawing.Point(0, 0);
            this.dgvParts.Margin = new System.Windows.Forms.Padding(4);
            this.dgvParts.MultiSelect = true;
            this.dgvParts.Name = "dgvParts";
            this.dgvParts.RowHeadersVisible = true;
            this.dgvParts.SaveConfig = true;
            this.dgvParts.ShowColumnContextMenu = true;
            this.dgvParts.ShowToolBar = false;
            this.dgvParts.Size = new System.Drawing.Size(238, 142);
            this.dgvParts.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvParts).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvParts).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvParts).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvParts).StateButton = null;
            this.dgvParts.StringAlphaNumeric = true;
            this.dgvParts.SupportFiltering = false;
            this.dgvParts.TabIndex = 0;
            this.dgvParts.TradContext = 0;
            this.dgvParts.VirtualMode = false;
            // 
            // bsParts
            // 
            this.bsParts.AllowNew = false;
            // 
            // pnlAssemblies
            // 
            this.pnlAssemblies.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAssemblies.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlAssemblies.Controls.Add(this.dgvAssemblies);
            this.pnlAssemblies.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAssemblies.Location = new System.Drawing.Point(132, 433);
            this.pnlAssemblies.Name = "pnlAssemblies";
            this.pnlAssemblies.Size = new System.Drawing.Size(238, 142);
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).ImageIndex = 4;
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).Order = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).ShareMode = ElnoRa.AutoDocShareMode.YAxisShared;
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlAssemblies).Title = "Ensembles";
            this.pnlAssemblies.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAssemblies.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAssemblies.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAssemblies.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAssemblies.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAssemblies.Style.GradientAngle = 90;
            this.pnlAssemblies.TabIndex = 23;
            // 
            // dgvAssemblies
            // 
            this.dgvAssemblies.AllowExpandButtons = false;
            this.dgvAssemblies.AllowUserToAddRows = false;
            this.dgvAssemblies.AllowUserToChangeEditGrid = true;
            this.dgvAssemblies.AllowUserToDeleteRows = false;
            this.dgvAssemblies.AllowUserToResizeColumns = true;
            this.dgvAssemblies.AllowUserToResizeRows = false;
            this.dgvAssemblies.AutoGenerateColumns = false;
            this.dgvAssemblies.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvAssemblies.CanEditGrid = false;
            this.dgvAssemblies.CanShowToolBar = true;
            this.dgvAssemblies.ColumnHeaderVisible = true;
            this.dgvAssemblies.DataMember = "";
            this.dgvAssemblies.DataSource = this.bsAssemblies;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font(global::aps.aicm(238507), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAssemblies.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAssemblies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAssemblies.EditGrid = false;
            this.dgvAssemblies.EnableButtonNewInBar = true;
            this.dgvAssemblies.EnableButtonSupprInBar = true;
            this.dgvAssemblies.EnableWaitAnim = false;
            this.dgvAssemblies.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvAssemblies.Location = new System.Drawing.Point(0, 0);
            this.dgvAssemblies.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAssemblies.MultiSelect = true;
            this.dgvAssemblies.Name = "dgvAssemblies";
            this.dgvAssemblies.RowHeadersVisible = true;
            this.dgvAssemblies.SaveConfig = true;
            this.dgvAssemblies.ShowColumnContextMenu = true;
            this.dgvAssemblies.ShowToolBar = false;
            this.dgvAssemblies.Size = new System.Drawing.Size(238, 142);
            this.dgvAssemblies.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvAssemblies).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvAssemblies).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvAssemblies).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvAssemblies).StateButton = null;
            this.dgvAssemblies.StringAlphaNumeric = true;
            this.dgvAssemblies.SupportFiltering = false;
            this.dgvAssemblies.TabIndex = 0;
            this.dgvAssemblies.TradContext = 0;
            this.dgvAssemblies.VirtualMode = false;
            // 
            // bsAssemblies
            // 
            this.bsAssemblies.AllowNew = false;
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlMain.Controls.Add(this.dgvComposition);
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.dgvPackages);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(168, 34);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(948, 352);
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).StateButton = null;
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 25;
            // 
            // dgvComposition
            // 
            this.dgvComposition.AllowExpandButtons = false;
            this.dgvComposition.AllowUserToAddRows = false;
            this.dgvComposition.AllowUserToChangeEditGrid = true;
            this.dgvComposition.AllowUserToDeleteRows = true;
            this.dgvComposition.AllowUserToResizeColumns = true;
            this.dgvComposition.AllowUserToResizeRows = false;
            this.dgvComposition.AutoGenerateColumns = false;
            this.dgvComposition.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvComposition.CanEditGrid = false;
            this.dgvComposition.CanShowToolBar = true;
            this.dgvComposition.ColumnHeaderVisible = true;
            this.dgvComposition.DataMember = "";
            this.dgvComposition.DataSource = this.bsPackageDetTable;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font(global::aps.aicm(238507), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComposition.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvComposition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvComposition.EditGrid = false;
            this.dgvComposition.EnableButtonNewInBar = true;
            this.dgvComposition.EnableButtonSupprInBar = true;
            this.dgvComposition.EnableWaitAnim = false;
            this.dgvComposition.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvComposition.Location = new System.Drawing.Point(0, 33);
            this.dgvComposition.Margin = new System.Windows.Forms.Padding(4);
            this.dgvComposition.MultiSelect = true;
            this.dgvComposition.Name = "dgvComposition";
            this.dgvComposition.RowHeadersVisible = true;
            this.dgvComposition.SaveConfig = true;
            this.dgvComposition.ShowColumnContextMenu = true;
            this.dgvComposition.ShowToolBar = false;
            this.dgvComposition.Size = new System.Drawing.Size(948, 319);
            this.dgvComposition.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvComposition).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvComposition).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvComposition).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvComposition).StateButton = null;
            this.dgvComposition.StringAlphaNumeric = true;
            this.dgvComposition.SupportFiltering = false;
            this.dgvComposition.TabIndex = 3;
            this.dgvComposition.TradContext = 0;
            this.dgvComposition.VirtualMode = false;
            // 
            // bsPackageDetTable
            // 
            this.bsPackageDetTable.DataSource = typeof(NormeLin.Plm.Ship.PackageDet.PackageDet_Table);
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFilter.Controls.Add(this.dgvMefFilter);
            this.pnlFilter.Controls.Add(this.dgvProjectFilter);
            this.pnlFilter.Controls.Add(this.tsFilter);
            this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(0, 33);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(948, 319);
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).StateButton = null;
            this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFilter.Style.GradientAngle = 90;
            this.pnlFilter.TabIndex = 1;
            // 
            // dgvMefFilter
            // 
            this.dgvMefFilter.AllowExpandButtons = false;
            this.dgvMefFilter.AllowUserToAddRows = false;
            this.dgvMefFilter.AllowUserToChangeEditGrid = true;
            this.dgvMefFilter.AllowUserToDeleteRows = false;
            this.dgvMefFilter.AllowUserToResizeColumns = true;
            this.dgvMefFilter.AllowUserToResizeRows = false;
            this.dgvMefFilter.AutoGenerateColumns = false;
            this.dgvMefFilter.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvMefFilter.CanEditGrid = false;
            this.dgvMefFilter.CanShowToolBar = true;
            this.dgvMefFilter.ColumnHeaderVisible = true;
            this.dgvMefFilter.DataMember = "";
            this.dgvMefFilter.DataSource = this.bsFabJobTable;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font(global::aps.aicm(238507), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMefFilter.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvMefFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMefFilter.EditGrid = false;
            this.dgvMefFilter.EnableButtonNewInBar = true;
            this.dgvMefFilter.EnableButtonSupprInBar = true;
            this.dgvMefFilter.EnableWaitAnim = false;
            this.dgvMefFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvMefFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvMefFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvMefFilter.MultiSelect = true;
            this.dgvMefFilter.Name = "dgvMefFilter";
            this.dgvMefFilter.RowHeadersVisible = true;
            this.dgvMefFilter.SaveConfig = true;
            this.dgvMefFilter.ShowColumnContextMenu = true;
            this.dgvMefFilter.ShowToolBar = false;
            this.dgvMefFilter.Size = new System.Drawing.Size(948, 296);
            this.dgvMefFilter.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvMefFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvMefFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvMefFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvMefFilter).StateButton = null;
            this.dgvMefFilter.StringAlphaNumeric = true;
            this.dgvMefFilter.SupportFiltering = false;
            this.dgvMefFilter.TabIndex = 2;
            this.dgvMefFilter.TradContext = 0;
            this.dgvMefFilter.VirtualMode = false;
            // 
            // bsFabJobTable
            // 
            this.bsFabJobTable.DataSource = typeof(NormeLin.Plm.Fabjob.Fabjob_Table);
            // 
            // dgvProjectFilter
            // 
            this.dgvProjectFilter.AllowExpandButtons = false;
            this.dgvProjectFilter.AllowUserToAddRows = false;
            this.dgvProjectFilter.AllowUserToChangeEditGrid = true;
            this.dgvProjectFilter.AllowUserToDeleteRows = false;
            this.dgvProjectFilter.AllowUserToResizeColumns = true;
            this.dgvProjectFilter.AllowUserToResizeRows = false;
            this.dgvProjectFilter.AutoGenerateColumns = false;
            this.dgvProjectFilter.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvProjectFilter.CanEditGrid = false;
            this.dgvProjectFilter.CanShowToolBar = true;
            this.dgvProjectFilter.ColumnHeaderVisible = true;
            this.dgvProjectFilter.DataMember = "";
            this.dgvProjectFilter.DataSource = this.bsProject;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font(global::aps.aicm(238507), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProjectFilter.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvProjectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProjectFilter.EditGrid = false;
            this.dgvProjectFilter.EnableButtonNewInBar = true;
            this.dgvProjectFilter.EnableButtonSupprInBar = true;
            this.dgvProjectFilter.EnableWaitAnim = false;
            this.dgvProjectFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvProjectFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvProjectFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProjectFilter.MultiSelect = true;
            this.dgvProjectFilter.Name = "dgvProjectFilter";
            this.dgvProjectFilter.RowHeadersVisible = true;
            this.dgvProjectFilter.SaveConfig = true;
            this.dgvProjectFilter.ShowColumnContextMenu = true;
            this.dgvProjectFilter.ShowToolBar = false;
            this.dgvProjectFilter.Size = new System.Drawing.Size(948, 296);
            this.dgvProjectFilter.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).StateButton = null;
            this.dgvProjectFilter.StringAlphaNumeric = true;
            this.dgvProjectFilter.SupportFiltering = false;
            this.dgvProjectFilter.TabIndex = 0;
            this.dgvProjectFilter.TradContext = 0;
            this.dgvProjectFilter.VirtualMode = false;
            // 
            // bsProject
            // 
            this.bsProject.DataSource = typeof(NormeLin.Base.Project.Project_Table);
            // 
            // tsFilter
            // 
            this.tsFilter.AutoSelectAttachedControl = true;
            this.tsFilter.CanReorderTabs = false;
            this.tsFilter.CloseButtonVisible = true;
            this.tsFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsFilter.ForeColor = System.Drawing.Color.Black;
            this.tsFilter.Location = new System.Drawing.Point(0, 296);
            this.tsFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.SelectedTab = this.tiAnyFilter;
            this.tsFilter.Size = new System.Drawing.Size(948, 23);
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).StateButton = null;
            this.tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Tabs.Add(this.tiAnyFilter);
            this.tsFilter.Tabs.Add(this.tiProjectFilter);
            this.tsFilter.Tabs.Add(this.tiMefFilter);
            // 
            // tiAnyFilter
            // 
            this.tiAnyFilter.Name = "tiAnyFilter";
            this.tiAnyFilter.Text = global::aps.aicm(238597);
            // 
            // tiProjectFilter
            // 
            this.tiProjectFilter.AttachedControl = this.dgvProjectFilter;
            this.tiProjectFilter.Name = "tiProjectFilter";
            this.tiProjectFilter.Text = "Chantier";
            // 
            // tiMefFilter
            // 
            this.tiMefFilter.AttachedControl = this.dgvMefFilter;
            this.tiMefFilter.Name = "tiMefFilter";
            this.tiMefFilter.Text = global::aps.aicm(238656);
            // 
            // dgvPackages
            // 
            this.dgvPackages.AllowExpandButtons = false;
            this.dgvPackages.AllowUserToAddRows = false;
            this.dgvPackages.AllowUserToChangeEditGrid = true;
            this.dgvPackages.AllowUserToDeleteRows = false;
            this.dgvPackages.AllowUserToResizeColumns = true;
            this.dgvPackages.AllowUserToResizeRows = false;
            this.dgvPackages.AutoGenerateColumns = false;
            this.dgvPackages.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvPackages.CanEditGrid = false;
            this.dgvPackages.CanShowToolBar = true;
            this.dgvPackages.ColumnHeaderVisible = true;
            this.dgvPackages.DataMember = "";
            this.dgvPackages.DataSource = this.bsPackageTable;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font(global::aps.aicm(238507), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPackages.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPackages.EditGrid = false;
            this.dgvPackages.EnableButtonNewInBar = true;
            this.dgvPackages.EnableButtonSupprInBar = true;
            this.dgvPackages.EnableWaitAnim = false;
            this.dgvPackages.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvPackages.Location = new System.Drawing.Point(0, 33);
            this.dgvPackages.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPackages.MultiSelect = true;
            this.dgvPackages.Name = "dgvPackages";
            this.dgvPackages.RowHeadersVisible = true;
            this.dgvPackages.SaveConfig = true;
            this.dgvPackages.ShowColumnContextMenu = true;
            this.dgvPackages.ShowToolBar = false;
            this.dgvPackages.Size = new System.Drawing.Size(948, 319);
            this.dgvPackages.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvPackages).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvPackages).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvPackages).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvPackages).StateButton = null;
            this.dgvPackages.StringAlphaNumeric = true;
            this.dgvPackages.SupportFiltering = false;
            this.dgvPackages.TabIndex = 2;
            this.dgvPackages.TradContext = 0;
            this.dgvPackages.VirtualMode = false;
            // 
            // bsPackageTable
            // 
            this.bsPackageTable.DataSource = typeof(NormeLin.Plm.Ship.Package.Package_Table);
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new System.Drawing.Font(global::aps.aicm(238629), 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLevelFilter,
            this.btnLevelPackage,
            this.btnLevelComposition,
            this.btnPackage,
            this.btnParts});
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelComposition;
            this.spTabStrip1.Size = new System.Drawing.Size(948, 33);
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).StateButton = null;
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.spTabStrip1.TabIndex = 0;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            // 
            // btnLevelFilter
            // 
            this.btnLevelFilter.AttachedControl = this.pnlFilter;
            this.btnLevelFilter.BeginGroup = true;
            this.btnLevelFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelFilter.LevelText = global::aps.aicm(238597);
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.SelectedElement = "";
            this.btnLevelFilter.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.btnLevelFilter.SelectedGUID = "";
            this.btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.btnLevelFilter.Stretch = true;
            this.btnLevelFilter.Tag = "Niveau d\'affichage";
            // 
            // btnLevelPackage
            // 
            this.btnLevelPackage.AttachedControl = this.dgvPackages;
            this.btnLevelPackage.BeginGroup = true;
            this.btnLevelPackage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelPackage.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPackageTable, "Command.Label", true));
            this.btnLevelPackage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelPackage.Icon")));
            this.btnLevelPackage.LevelText = "Colis";
            this.btnLevelPackage.Name = "btnLevelPackage";
            this.btnLevelPackage.SelectedElement = "";
            this.btnLevelPackage.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.btnLevelPackage.SelectedGUID = "";
            this.btnLevelPackage.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF3);
            this.btnLevelPackage.Stretch = true;
            this.btnLevelPackage.Tag = "Niveau d\'affichage";
            // 
            // btnLevelComposition
            // 
            this.btnLevelComposition.AttachedControl = this.dgvComposition;
            this.btnLevelComposition.BeginGroup = true;
            this.btnLevelComposition.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelComposition.Checked = true;
            this.btnLevelComposition.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPackageDetTable, "PartNum.Label", true));
            this.btnLevelComposition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelComposition.Icon")));
            this.btnLevelComposition.LevelText = "Composition";
            this.btnLevelComposition.Name = "btnLevelComposition";
            this.btnLevelComposition.SelectedElement = "";
            this.btnLevelComposition.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.btnLevelComposition.SelectedGUID = "";
            this.btnLevelComposition.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelComposition.Stretch = true;
            this.btnLevelComposition.Tag = "Niveau d\'affichage";
            // 
            // btnPackage
            // 
            this.btnPackage.BeginGroup = true;
            this.btnPackage.Image = ((System.Drawing.Image)(resources.GetObject("btnPackage.Image")));
            this.btnPackage.Name = "btnPackage";
            this.btnPackage.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnPackage.Tag = "Colis";
            this.btnPackage.Text = "Nouveau ...";
            this.btnPackage.Tooltip = "Nouveau ...";
            // 
            // btnParts
            // 
            this.btnParts.Image = ((System.Drawing.Image)(resources.GetObject("btnParts.Image")));
            this.btnParts.Name = "btnParts";
            this.btnParts.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnParts.Tag = "Colis";
            this.btnParts.Text = "Supprimer";
            this.btnParts.Tooltip = "Supprimer";
            // 
            // cmbPackages
            // 
            this.cmbPackages.AntiAlias = true;
            this.cmbPackages.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbPackages.Font = new System.Drawing.Font(global::aps.aicm(238629), 9F);
            this.cmbPackages.IsMaximized = false;
            this.cmbPackages.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbPackages});
            this.cmbPackages.Location = new System.Drawing.Point(17, 263);
            this.cmbPackages.Name = "cmbPackages";
            this.cmbPackages.Size = new System.Drawing.Size(81, 27);
            this.spDockingExtender.GetSpDockProperties(this.cmbPackages).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbPackages).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbPackages).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbPackages).StateButton = null;
            this.cmbPackages.Stretch = true;
            this.cmbPackages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbPackages.TabIndex = 26;
            this.cmbPackages.TabStop = false;
            // 
            // btnCmbPackages
            // 
            this.btnCmbPackages.AutoExpandOnClick = true;
            this.btnCmbPackages.BeginGroup = true;
            this.btnCmbPackages.Name = "btnCmbPackages";
            this.btnCmbPackages.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmControl,
            this.btnCmStatus});
            this.btnCmbPackages.Text = "Colis";
            // 
            // btnCmControl
            // 
            this.btnCmControl.Category = global::aps.aicm(236962);
            this.btnCmControl.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCmControl.Icon")));
            this.btnCmControl.Name = "btnCmControl";
            this.btnCmControl.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftC);
            this.btnCmControl.Text = "Contrôle";
            this.btnCmControl.Tooltip = "Contrôle";
            // 
            // btnCmStatus
            // 
            this.btnCmStatus.BeginGroup = true;
            this.btnCmStatus.Category = global::aps.aicm(236710);
            this.btnCmStatus.Name = "btnCmStatus";
            this.btnCmStatus.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmStatusPending,
            this.btnCmStatusPrepared,
            this.btnCmStatusChecked});
            this.btnCmStatus.Text = "Statut";
            // 
            // btnCmStatusPrepared
            // 
            this.btnCmStatusPrepared.Name = "btnCmStatusPrepared";
            this.btnCmStatusPrepared.Text = "Controlé";
            // 
            // btnCmStatusChecked
            // 
            this.btnCmStatusChecked.Name = "btnCmStatusChecked";
            this.btnCmStatusChecked.Text = "Expédié";
            // 
            // pnlPreview
            // 
            this.pnlPreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPreview.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPreview.Location = new System.Drawing.Point(659, 392);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(271, 142);
            this.spDockingExtender.GetSpDockProperties(this.pnlPreview).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPreview).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPreview).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.pnlPreview).ImageIndex = 5;
            this.spDockingExtender.GetSpDockProperties(this.pnlPreview).StateButton = this.btnShowPreview;
            this.spDockingExtender.GetSpDockProperties(this.pnlPreview).Title = "Aperçu";
            this.pnlPreview.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPreview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPreview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPreview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPreview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPreview.Style.GradientAngle = 90;
            this.pnlPreview.TabIndex = 47;
            // 
            // btnShowPreview
            // 
            this.btnShowPreview.AutoCheckOnClick = true;
            this.btnShowPreview.Category = global::aps.aicm(237136);
            this.btnShowPreview.Checked = true;
            this.btnShowPreview.GlobalItem = false;
            this.btnShowPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowPreview.Icon")));
            this.btnShowPreview.Name = "btnShowPreview";
            this.btnShowPreview.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
            this.btnShowPreview.Text = "Aperçu";
            this.btnShowPreview.Tooltip = "Aperçu";
            // 
            // cmbProject
            // 
            this.cmbProject.AntiAlias = true;
            this.cmbProject.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbProject.Font = new System.Drawing.Font(global::aps.aicm(238629), 9F);
            this.cmbProject.IsMaximized = false;
            this.cmbProject.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbProject});
            this.cmbProject.Location = new System.Drawing.Point(30, 310);
            this.cmbProject.Name = "cmbProject";
            this.cmbProject.Size = new System.Drawing.Size(101, 27);
            this.spDockingExtender.GetSpDockProperties(this.cmbProject).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbProject).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbProject).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbProject).StateButton = null;
            this.cmbProject.Stretch = true;
            this.cmbProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbProject.TabIndex = 63;
            this.cmbProject.TabStop = false;
            // 
            // btnCmbProject
            // 
            this.btnCmbProject.AutoExpandOnClick = true;
            this.btnCmbProject.Name = "btnCmbProject";
            this.btnCmbProject.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbNewEmptyPackages,
            this.btnCmbDeleteEmptyPackages});
            this.btnCmbProject.Text = "Chantier";
            // 
            // btnCmbNewEmptyPackages
            // 
            this.btnCmbNewEmptyPackages.BeginGroup = true;
            this.btnCmbNewEmptyPackages.Category = global::aps.aicm(236962);
            this.btnCmbNewEmptyPackages.Name = "btnCmbNewEmptyPackages";
            this.btnCmbNewEmptyPackages.Text = "Nouveaux colis vides";
            // 
            // btnCmbDeleteEmptyPackages
            // 
            this.btnCmbDeleteEmptyPackages.Name = "btnCmbDeleteEmptyPackages";
            this.btnCmbDeleteEmptyPackages.Text = "Supprimer les colis vides";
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
            this.ilDock.Images.SetKeyName(0, "icSupplierProductRight1.ico");
            this.ilDock.Images.SetKeyName(1, "txPageEditFeuilleSel22.png");
            this.ilDock.Images.SetKeyName(2, "txPageEditFeuilleSel22.ico");
            this.ilDock.Images.SetKeyName(3, "Page_edit-2.ico");
            this.ilDock.Images.SetKeyName(4, "DotSeparator_14x14_24.ico");
            this.ilDock.Images.SetKeyName(5, "DotSeparator_14x14_24.png");
            // 
            // icVertical
            // 
            this.icVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icVertical.BeginGroup = true;
            this.icVertical.CanCustomize = false;
            this.icVertical.ItemSpacing = 6;
            this.icVertical.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icVertical.Name = "icVertical";
            this.icVertical.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icHorizontal,
            this.lblPackageNumber});
            this.icVertical.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icVertical.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icHorizontal
            // 
            this.icHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icHorizontal.BeginGroup = true;
            this.icHorizontal.CanCustomize = false;
            this.icHorizontal.Name = "icHorizontal";
            this.icHorizontal.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAnyFilter,
            this.btnProjectFilter,
            this.btnMefFilter});
            this.icHorizontal.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icHorizontal.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnAnyFilter
            // 
            this.btnAnyFilter.CanCustomize = false;
            this.btnAnyFilter.Category = "Filtres";
            this.btnAnyFilter.Checked = true;
            this.btnAnyFilter.GlobalItem = false;
            this.btnAnyFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAnyFilter.Icon")));
            this.btnAnyFilter.Name = "btnAnyFilter";
            this.btnAnyFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF1);
            this.btnAnyFilter.Tooltip = global::aps.aicm(238597);
            // 
            // btnProjectFilter
            // 
            this.btnProjectFilter.CanCustomize = false;
            this.btnProjectFilter.Category = "Filtres";
            this.btnProjectFilter.GlobalItem = false;
            this.btnProjectFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnProjectFilter.Icon")));
            this.btnProjectFilter.Name = "btnProjectFilter";
            this.btnProjectFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF3);
            this.btnProjectFilter.Tooltip = "Chantier";
            // 
            // btnMefFilter
            // 
            this.btnMefFilter.CanCustomize = false;
            this.btnMefFilter.Category = "Filtres";
            this.btnMefFilter.GlobalItem = false;
            this.btnMefFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnMefFilter.Icon")));
            this.btnMefFilter.Name = "btnMefFilter";
            this.btnMefFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF6);
            this.btnMefFilter.Tooltip = global::aps.aicm(238656);
            // 
            // lblPackageNumber
            // 
            this.lblPackageNumber.CanCustomize = false;
            this.lblPackageNumber.Name = "lblPackageNumber";
            this.lblPackageNumber.Text = "Colis N° :";
            this.lblPackageNumber.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = global::aps.aicm(236710);
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Rafraichir l\'affichage";
            this.btnRefresh.Tooltip = "Rafraichir l\'affichage";
            // 
            // btnControl
            // 
            this.btnControl.BeginGroup = true;
            this.btnControl.CanCustomize = false;
            this.btnControl.Category = global::aps.aicm(236710);
            this.btnControl.GlobalItem = false;
            this.btnControl.Icon = ((System.Drawing.Icon)(resources.GetObject("btnControl.Icon")));
            this.btnControl.Name = "btnControl";
            this.btnControl.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftC);
            this.btnControl.Text = "Contrôle";
            this.btnControl.Tooltip = "Contrôle";
            // 
            // btnFind
            // 
            this.btnFind.BeginGroup = true;
            this.btnFind.Category = global::aps.aicm(236868);
            this.btnFind.GlobalItem = false;
            this.btnFind.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFind.Icon")));
            this.btnFind.Name = "btnFind";
            this.btnFind.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.btnFind.Text = "Rechercher dans la base de données";
            this.btnFind.Tooltip = "Rechercher dans la base de données";
            // 
            // btnEdition
            // 
            this.btnEdition.Category = global::aps.aicm(236868);
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEdition.Icon")));
            this.btnEdition.Name = "btnEdition";
            this.btnEdition.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.btnEdition.Text = "Editer";
            this.btnEdition.Tooltip = "Editer";
            // 
            // bgwStateString
            // 
            this.bgwStateString.WorkerSupportsCancellation = true;
            // 
            // bgwTreeSelection
            // 
            this.bgwTreeSelection.WorkerSupportsCancellation = true;
            // 
            // btnBarCodeInput
            // 
            this.btnBarCodeInput.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.btnBarCodeInput.AutoCheckOnClick = true;
            this.btnBarCodeInput.BeginGroup = true;
            this.btnBarCodeInput.Category = global::aps.aicm(237138);
            this.btnBarCodeInput.Enabled = false;
            this.btnBarCodeInput.GlobalItem = false;
            this.btnBarCodeInput.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBarCodeInput.Icon")));
            this.btnBarCodeInput.Name = "btnBarCodeInput";
            this.btnBarCodeInput.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.B));
            this.btnBarCodeInput.Text = "Définir la saisie code barre";
            this.btnBarCodeInput.Tooltip = "Définir la saisie code barre";
            // 
            // btnProduction
            // 
            this.btnProduction.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.btnProduction.AutoCheckOnClick = true;
            this.btnProduction.BeginGroup = true;
            this.btnProduction.Category = global::aps.aicm(236710);
            this.btnProduction.Enabled = false;
            this.btnProduction.GlobalItem = false;
            this.btnProduction.Icon = ((System.Drawing.Icon)(resources.GetObject("btnProduction.Icon")));
            this.btnProduction.Name = "btnProduction";
            this.btnProduction.Text = "Saisie en production";
            this.btnProduction.Tooltip = "Saisie en production";
            // 
            // lbActualWeight
            // 
            this.lbActualWeight.BackColor = System.Drawing.Color.Transparent;
            this.lbActualWeight.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lbActualWeight.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lbActualWeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lbActualWeight.Icon = ((System.Drawing.Icon)(resources.GetObject("lbActualWeight.Icon")));
            this.lbActualWeight.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.lbActualWeight.Name = "lbActualWeight";
            this.lbActualWeight.PaddingBottom = 1;
            this.lbActualWeight.PaddingLeft = 10;
            this.lbActualWeight.PaddingTop = 1;
            this.lbActualWeight.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lbActualWeight.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lbActualWeight.Width = 80;
            // 
            // projectMgrStateFilterSelector
            // 
            this.projectMgrStateFilterSelector.Category = "Statuts";
            this.projectMgrStateFilterSelector.GlobalItem = false;
            this.projectMgrStateFilterSelector.MultiSelection = true;
            this.projectMgrStateFilterSelector.Name = "projectMgrStateFilterSelector";
            this.projectMgrStateFilterSelector.ReadOnly = false;
            this.projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.projectMgrStateFilterSelector.Value = ValvoNia.Base.Enums.DrawingStatus.AllStatus;
            // 
            // ilCheckBox16
            // 
            this.ilCheckBox16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBox16.ImageStream")));
            this.ilCheckBox16.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCheckBox16.Images.SetKeyName(0, "checkbox_true.png");
            this.ilCheckBox16.Images.SetKeyName(1, "checkbox_false.png");
            this.ilCheckBox16.Images.SetKeyName(2, "checkbox_some.png");
            // 
            // btnCmStatusPending
            // 
            this.btnCmStatusPending.Name = "btnCmStatusPending";
            this.btnCmStatusPending.Text = "En cours de préparation";
            // 
            // FormMainPackaging
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 119;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Colis N° :";
            this.Name = "FormMainPackaging";
            this.Size = new System.Drawing.Size(1125, 688);
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Colis";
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
            this.pnlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbComposition)).EndInit();
            this.pnlParts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParts)).EndInit();
            this.pnlAssemblies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssemblies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblies)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageDetTable)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMefFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFabJobTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProject)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
