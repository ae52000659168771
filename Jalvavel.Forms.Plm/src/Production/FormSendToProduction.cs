/*
 * Production-settings form built on FormWorkflowBase in Copy workflow mode. InitializeComponent
 * lays out several docked areas: a nesting preview pane toggled by btnShowPreview, an elements
 * panel whose tab strip switches between a bundle tree, a bar tree and the part grid, and a panel
 * holding the production process tree. The tools menu groups action, production, view and option
 * buttons. The constructor runs that layout first and then adds the part grid's columns by hand.
 * Dispose releases the component container before handing over to the base form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NormeLin.Base;
using Jalvavel.Forms.Data;
using ElnoRa.Data.Alridex.LayoutGamme;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// Écran de saisie des informations de production
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormSendToProduction : FormWorkflowBase
    {
        /// <summary>
        /// Owns the binding sources, tab items, image list and search manager created with it, so
        /// disposing it releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Assigned to the form's DockingExtender at the end of InitializeComponent and set to
        /// AutoHideButton mode; each panel's dock title, site, order, image index and share mode
        /// are set through it.
        /// </summary>
        internal ElnoRa.SpDockingExtender spDockingExtender1;
        internal ElnoRa.Graphics.Preview.PreviewControl previewControl;
        internal global::DevComponents.Editors.ComboItem comboItem1;
        internal global::DevComponents.Editors.ComboItem comboItem2;
        internal System.Windows.Forms.BindingSource bsNestdetViewTable;
        /// <summary>
        /// Serves as the bar manager's image list; the dock ImageIndex values 0 to 6 given to the
        /// panels refer to the keys registered on it in that order.
        /// </summary>
        internal System.Windows.Forms.ImageList ilDock;
        /// <summary>
        /// Set as the preview pane's state button and starts checked.
        /// </summary>
        internal global::DevComponents.DotNetBar.ButtonItem btnShowPreview;
        /// <summary>
        /// Both nesting buttons start disabled as split buttons, and dbSearchButtonItemManager
        /// gives them the same table, id field, name field and name format.
        /// </summary>
        internal global::DevComponents.DotNetBar.ButtonItem btnLinearNesting;
        internal global::DevComponents.DotNetBar.ButtonItem btnPlateNesting;
        internal DbSearchButtonItemManager dbSearchButtonItemManager;
        /// <summary>
        /// Starts disabled, as do btnExport and btn3DCutting.
        /// </summary>
        internal global::DevComponents.DotNetBar.ButtonItem btnSimulation;
        internal global::DevComponents.DotNetBar.ButtonItem btnEdition;
        internal global::DevComponents.DotNetBar.ButtonItem btnExport;
        internal System.Windows.Forms.BindingSource bsWsTable;
        internal global::DevComponents.DotNetBar.ButtonItem btnFabError;
        internal global::DevComponents.DotNetBar.ButtonItem btnAction;
        internal global::DevComponents.DotNetBar.ButtonItem btnWorkLoad;
        internal global::DevComponents.DotNetBar.ButtonItem btnOpenMef;
        internal global::DevComponents.DotNetBar.ButtonItem btnMefShipping;
        internal global::DevComponents.DotNetBar.ButtonItem btnMefPlan;
        /// <summary>
        /// Mef-mode tree with multi-select and OnlyUnproductElementOnUnselectedMef set, shown by
        /// the bar tab.
        /// </summary>
        internal Jalvavel.Forms.Plm.Nesting.TvMef tvOptimizeCutting;
        /// <summary>
        /// Bound to bsNestdetViewTable with AutoGenerateColumns off, so the grid shows only the
        /// columns the constructor adds.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvPart;
        internal global::DevComponents.DotNetBar.TabStrip tabStripEntity;
        internal global::DevComponents.DotNetBar.PanelEx pnlEntity;
        internal DevComponents.DotNetBar.TabItem tiPart;
        internal DevComponents.DotNetBar.TabItem tiBundle;
        internal DevComponents.DotNetBar.TabItem tiBar;
        internal global::DevComponents.DotNetBar.PanelEx pnlProcess;
        /// <summary>
        /// Starts with no process data, no default selected entity and WsId 0, filling pnlProcess.
        /// </summary>
        internal ElnoRa.Data.Alridex.Production.ProcessProductionTreeView processProductionTreeView;
        private global::DevComponents.DotNetBar.PanelEx pnlBundle;
        /// <summary>
        /// Bundle-mode tree with single select and drag-drop off, filling pnlBundle, which the
        /// bundle tab shows.
        /// </summary>
        internal Jalvavel.Forms.Plm.Nesting.TvMef tvBundle;
        internal global::DevComponents.DotNetBar.ButtonItem btnTools;
        internal global::DevComponents.DotNetBar.ContextMenuBar cmbPartMenu;
        internal global::DevComponents.DotNetBar.ButtonItem btnCmbPart;
        /// <summary>
        /// The only entry under the part context menu's button; its nesting, phase and shipping
        /// options start off.
        /// </summary>
        internal ElnoRa.Data.Alridex.VentilationButton btnVentilationPart;
        internal global::DevComponents.DotNetBar.ButtonItem btnRefresh;
        /// <summary>
        /// Hidden at start, like btnSubContracting.
        /// </summary>
        internal global::DevComponents.DotNetBar.ButtonItem btnTempCalc;
        internal global::DevComponents.DotNetBar.ButtonItem btn3DCutting;
        internal DevComponents.DotNetBar.ButtonItem btnSubContracting;

        /// <summary>
        /// Builds the designer layout, then adds the part grid's columns in display order: the
        /// checked-state image column first, then reference, designation and file name.
        /// </summary>
        public FormSendToProduction()
        {
            // Must run first, because it creates dgvPart and its binding source, which the column
            // setup below uses.
            InitializeComponent();

            //Composition de la datagrid
            System.Windows.Forms.DataGridViewColumn cChecked = ElnoRa.SP_DataGridViewColumn.AddImageColumn(SpSqlFieldName.NestdetEntityChecked, (ElnoRa.SP_ImageColumnType.Parameter | ElnoRa.SP_ImageColumnType.NotModifiable), true, true, false);
            // The checked column's tooltip comes from the translation table, so it follows the
            // current language.
            cChecked.ToolTipText = ValvoNia.Base.Traduction.TradWord(SpLanguage.ValidationEntity);
            dgvPart.Columns.Add(cChecked);
            // Runs after the checked column is added and before the text columns, so that column
            // is already in the grid when the composition is applied.
            Jalvavel.Forms.Plm.Nesting.SetDataGridViewParam.Composition(dgvPart,true,false);

            // The column lookup uses SpSqlFieldName.NestdetEntityChecked as the key. It must match the
            // name given to the column added above, otherwise the indexer returns null and the
            // cast fails. The switch only changes the column type when part checking is enabled.
            if(ValvoNia.Base.Param.PartChecking)
            {
                ((ElnoRa.SP_ImageColumn)this.dgvPart.Columns[SpSqlFieldName.NestdetEntityChecked]).TypeColumn = (ElnoRa.SP_ImageColumnType.Image | ElnoRa.SP_ImageColumnType.Parameter | ElnoRa.SP_ImageColumnType.NotModifiable);
            }
            // Each text column is built from its field name and the NestdetEntity table key, then
            // given a translated header before it is added.
            System.Windows.Forms.DataGridViewTextBoxColumn cWwref = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(SpSqlFieldName.NestdetEntityWwref, SqlTranslateKeyClass.Table.NestdetEntity);
            cWwref.HeaderText = ValvoNia.Base.Traduction.TradWord(SpLanguage.Ref);
            dgvPart.Columns.Add(cWwref);

            System.Windows.Forms.DataGridViewTextBoxColumn c1_Designation = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(SpSqlFieldName.Designation_1, SqlTranslateKeyClass.Table.NestdetEntity);
            c1_Designation.HeaderText = ValvoNia.Base.Traduction.TradWord(SpLanguage.Designation);
            dgvPart.Columns.Add(c1_Designation);

            System.Windows.Forms.DataGridViewTextBoxColumn cFilPath = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(SpSqlFieldName.NestdetEntityFilPath, SqlTranslateKeyClass.Table.NestdetEntity);
            cFilPath.HeaderText = ValvoNia.Base.Traduction.TradWord(SpLanguage.FileName);
            dgvPart.Columns.Add(cFilPath);

            // The grid gets its own Function object. bDelete is turned off here, although the
            // designer allows row deletion and shows a delete button in the grid bar.
            this.dgvPart.Function = new ValvoNia.Base.Function();
            this.dgvPart.Function.bDelete = false;
        }

        /// <summary>
        /// Runs on both paths: disposing true from Dispose() and false from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container is null if InitializeComponent never ran, so it is only disposed
                // when it exists.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called, including on finalizer calls where disposing is false, so the base
            // form releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tabs are added in the order bundle, bar, part, while the part tab starts selected. Each
        /// tab shows its attached control when selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSendToProduction));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            this.spDockingExtender1 = new ElnoRa.SpDockingExtender();
            this.previewControl = new ElnoRa.Graphics.Preview.PreviewControl();
            this.btnShowPreview = new DevComponents.DotNetBar.ButtonItem();
            this.pnlEntity = new DevComponents.DotNetBar.PanelEx();
            this.cmbPartMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbPart = new DevComponents.DotNetBar.ButtonItem();
            this.btnVentilationPart = new ElnoRa.Data.Alridex.VentilationButton();
            this.pnlBundle = new DevComponents.DotNetBar.PanelEx();
            this.tvBundle = new global::Jalvavel.Forms.Plm.Nesting.TvMef();
            this.tvOptimizeCutting = new global::Jalvavel.Forms.Plm.Nesting.TvMef();
            this.dgvPart = new ElnoRa.SP_DataGridView();
            this.bsNestdetViewTable = new System.Windows.Forms.BindingSource(this.components);
            this.tabStripEntity = new DevComponents.DotNetBar.TabStrip();
            this.tiPart = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiBundle = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiBar = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlProcess = new DevComponents.DotNetBar.PanelEx();
            this.processProductionTreeView = new ElnoRa.Data.Alridex.Production.ProcessProductionTreeView();
            this.bsWsTable = new System.Windows.Forms.BindingSource(this.components);
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.ilDock = new System.Windows.Forms.ImageList(this.components);
            this.btnLinearNesting = new DevComponents.DotNetBar.ButtonItem();
            this.btnPlateNesting = new DevComponents.DotNetBar.ButtonItem();
            this.dbSearchButtonItemManager = new DbSearchButtonItemManager(this.components);
            this.btn3DCutting = new DevComponents.DotNetBar.ButtonItem();
            this.btnSimulation = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnFabError = new DevComponents.DotNetBar.ButtonItem();
            this.btnAction = new DevComponents.DotNetBar.ButtonItem();
            this.btnWorkLoad = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenMef = new DevComponents.DotNetBar.ButtonItem();
            this.btnMefShipping = new DevComponents.DotNetBar.ButtonItem();
            this.btnMefPlan = new DevComponents.DotNetBar.ButtonItem();
            this.btnTools = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnTempCalc = new DevComponents.DotNetBar.ButtonItem();
            this.btnSubContracting = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stcLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlEntity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPartMenu)).BeginInit();
            this.pnlBundle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsNestdetViewTable)).BeginInit();
            this.pnlProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsWsTable)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSide
            // 
            this.spDockingExtender1.GetSpDockProperties(this.pnlSide).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlSide).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlSide).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlSide).StateButton = null;
            this.pnlSide.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSide.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSide.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSide.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSide.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSide.Style.GradientAngle = 90;
            // 
            // stcLayout
            // 
            this.stcLayout.ControlBox.CloseBox.Name = "";
            this.stcLayout.ControlBox.MenuBox.Name = "";
            this.stcLayout.ControlBox.Name = "";
            this.stcLayout.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcLayout.ControlBox.MenuBox,
            this.stcLayout.ControlBox.CloseBox});
            this.stcLayout.Dock = System.Windows.Forms.DockStyle.None;
            this.stcLayout.Location = new System.Drawing.Point(25, 6);
            this.stcLayout.Size = new System.Drawing.Size(551, 252);
            this.spDockingExtender1.GetSpDockProperties(this.stcLayout).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.stcLayout).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.stcLayout).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender1.GetSpDockProperties(this.stcLayout).ImageIndex = 3;
            this.spDockingExtender1.GetSpDockProperties(this.stcLayout).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.stcLayout).Title = "Disposition";
            // 
            // tvProductionWorkflow
            // 
            this.tvProductionWorkflow.Dock = System.Windows.Forms.DockStyle.None;
            this.tvProductionWorkflow.Location = new System.Drawing.Point(600, 278);
            this.tvProductionWorkflow.Size = new System.Drawing.Size(230, 97);
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).CanDockFullScreen = true;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).DockSite = System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).ImageIndex = 4;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).Order = 2;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).ShareMode = ElnoRa.AutoDocShareMode.First;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.tvProductionWorkflow).Title = "Flux de production";
            // 
            // tsButtonBar
            // 
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlProcess);
            this.pnlPrincipal.Controls.Add(this.pnlEntity);
            this.pnlPrincipal.Controls.Add(this.previewControl);
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.SetChildIndex(this.pnlSide, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.tvProductionWorkflow, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.stcLayout, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.previewControl, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.pnlEntity, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.pnlProcess, 0);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowPreview,
            this.btnLinearNesting,
            this.btnPlateNesting,
            this.btn3DCutting,
            this.btnEdition,
            this.btnMefShipping,
            this.btnMefPlan,
            this.btnTempCalc,
            this.btnRefresh,
            this.btnFabError,
            this.btnWorkLoad,
            this.btnTools,
            this.btnOpenMef,
            this.btnSubContracting,
            this.btnSimulation,
            this.btnExport,
            this.btnAction});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(881, 0);
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Size = new System.Drawing.Size(881, 0);
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(881, 0);
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.ilDock;
            // 
            // toolBarDockSiteLeft
            // 
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(881, 0);
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(881, 0);
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(881, 0);
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // spDockingExtender1
            // 
            this.spDockingExtender1.FormDockingMode = ElnoRa.DockingMode.AutoHideButton;
            // 
            // previewControl
            // 
            this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControl.Location = new System.Drawing.Point(1, 1);
            this.previewControl.Margin = new System.Windows.Forms.Padding(0);
            this.previewControl.Name = "previewControl";
            this.previewControl.Size = new System.Drawing.Size(879, 404);
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).CanDockFullScreen = true;
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).ImageIndex = 0;
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).ShareMode = ElnoRa.AutoDocShareMode.Last;
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).StateButton = this.btnShowPreview;
            this.spDockingExtender1.GetSpDockProperties(this.previewControl).Title = "Ecran visu nestage";
            this.previewControl.TabIndex = 6;
            this.previewControl.Text = "Aperçu";
            // 
            // btnShowPreview
            // 
            this.btnShowPreview.BeginGroup = true;
            this.btnShowPreview.Category = "Nesting";
            this.btnShowPreview.Checked = true;
            this.btnShowPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowPreview.Icon")));
            this.btnShowPreview.Name = "btnShowPreview";
            this.btnShowPreview.Text = "Ecran visu nestage";
            // 
            // pnlEntity
            // 
            this.pnlEntity.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlEntity.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlEntity.Controls.Add(this.cmbPartMenu);
            this.pnlEntity.Controls.Add(this.pnlBundle);
            this.pnlEntity.Controls.Add(this.tvOptimizeCutting);
            this.pnlEntity.Controls.Add(this.dgvPart);
            this.pnlEntity.Controls.Add(this.tabStripEntity);
            this.pnlEntity.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlEntity.Location = new System.Drawing.Point(582, 6);
            this.pnlEntity.Name = "pnlEntity";
            this.pnlEntity.Size = new System.Drawing.Size(272, 100);
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).CanDockFullScreen = true;
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).DockSite = System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).ImageIndex = 1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).ShareMode = ElnoRa.AutoDocShareMode.First;
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlEntity).Title = "Eléments";
            this.pnlEntity.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlEntity.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlEntity.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlEntity.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlEntity.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlEntity.Style.GradientAngle = 90;
            this.pnlEntity.TabIndex = 11;
            // 
            // cmbPartMenu
            // 
            this.cmbPartMenu.AntiAlias = true;
            this.cmbPartMenu.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbPartMenu.IsMaximized = false;
            this.cmbPartMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbPart});
            this.cmbPartMenu.Location = new System.Drawing.Point(121, 59);
            this.cmbPartMenu.Name = "cmbPartMenu";
            this.cmbPartMenu.Size = new System.Drawing.Size(112, 27);
            this.spDockingExtender1.GetSpDockProperties(this.cmbPartMenu).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.cmbPartMenu).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.cmbPartMenu).ImageIndex = 0;
            this.spDockingExtender1.GetSpDockProperties(this.cmbPartMenu).StateButton = null;
            this.cmbPartMenu.Stretch = true;
            this.cmbPartMenu.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbPartMenu.TabIndex = 18;
            this.cmbPartMenu.TabStop = false;
            // 
            // btnCmbPart
            // 
            this.btnCmbPart.AutoExpandOnClick = true;
            this.btnCmbPart.Name = "btnCmbPart";
            this.btnCmbPart.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnVentilationPart});
            this.btnCmbPart.Text = "Ordo.";
            // 
            // btnVentilationPart
            // 
            this.btnVentilationPart.BeginGroup = true;
            this.btnVentilationPart.FromArchive = false;
            this.btnVentilationPart.HaveShippingLicence = false;
            this.btnVentilationPart.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnVentilationPart.Name = "btnVentilationPart";
            this.btnVentilationPart.ShowNesting = false;
            this.btnVentilationPart.ShowPhase = false;
            this.btnVentilationPart.ShowShipping = false;
            this.btnVentilationPart.SplitButton = true;
            this.btnVentilationPart.Text = "Ventiler les lignes";
            // 
            // pnlBundle
            // 
            this.pnlBundle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBundle.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlBundle.Controls.Add(this.tvBundle);
            this.pnlBundle.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBundle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBundle.Location = new System.Drawing.Point(0, 27);
            this.pnlBundle.Name = "pnlBundle";
            this.pnlBundle.Size = new System.Drawing.Size(272, 73);
            this.spDockingExtender1.GetSpDockProperties(this.pnlBundle).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlBundle).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlBundle).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlBundle).StateButton = null;
            this.pnlBundle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBundle.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBundle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBundle.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBundle.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBundle.Style.GradientAngle = 90;
            this.pnlBundle.TabIndex = 13;
            // 
            // tvBundle
            // 
            this.tvBundle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvBundle.DragDropEnabled = false;
            this.tvBundle.Location = new System.Drawing.Point(0, 0);
            this.tvBundle.Mode = Jalvavel.Forms.Plm.Nesting.ModeTvMef.Bundle;
            this.tvBundle.MultiSelect = false;
            this.tvBundle.Name = "tvBundle";
            this.tvBundle.OnlyUnproductElementOnUnselectedMef = false;
            this.tvBundle.Size = new System.Drawing.Size(272, 73);
            this.spDockingExtender1.GetSpDockProperties(this.tvBundle).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.tvBundle).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.tvBundle).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.tvBundle).StateButton = null;
            this.tvBundle.TabIndex = 1;
            this.tvBundle.TypologyNode = false;
            // 
            // tvOptimizeCutting
            // 
            this.tvOptimizeCutting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvOptimizeCutting.DragDropEnabled = false;
            this.tvOptimizeCutting.Location = new System.Drawing.Point(0, 27);
            this.tvOptimizeCutting.Mode = Jalvavel.Forms.Plm.Nesting.ModeTvMef.Mef;
            this.tvOptimizeCutting.MultiSelect = true;
            this.tvOptimizeCutting.Name = "tvOptimizeCutting";
            this.tvOptimizeCutting.OnlyUnproductElementOnUnselectedMef = true;
            this.tvOptimizeCutting.Size = new System.Drawing.Size(272, 73);
            this.spDockingExtender1.GetSpDockProperties(this.tvOptimizeCutting).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.tvOptimizeCutting).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.tvOptimizeCutting).ImageIndex = 2;
            this.spDockingExtender1.GetSpDockProperties(this.tvOptimizeCutting).Order = 1;
            this.spDockingExtender1.GetSpDockProperties(this.tvOptimizeCutting).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender1.GetSpDockProperties(this.tvOptimizeCutting).ShareMode = ElnoRa.AutoDocShareMode.First;
            this.spDockingExtender1.GetSpDockProperties(this.tvOptimizeCutting).StateButton = null;
            this.tvOptimizeCutting.TabIndex = 12;
            this.tvOptimizeCutting.TypologyNode = false;
            // 
            // dgvPart
            // 
            this.dgvPart.AllowExpandButtons = false;
            this.dgvPart.AllowUserToAddRows = true;
            this.dgvPart.AllowUserToChangeEditGrid = true;
            this.dgvPart.AllowUserToDeleteRows = true;
            this.dgvPart.AllowUserToResizeColumns = true;
            this.dgvPart.AllowUserToResizeRows = true;
            this.dgvPart.AutoGenerateColumns = false;
            this.dgvPart.BackgroundColor = System.Drawing.Color.White;
            this.dgvPart.CanEditGrid = true;
            this.dgvPart.CanShowToolBar = true;
            this.dgvPart.ColumnHeaderVisible = true;
            this.dgvPart.DataMember = "";
            this.dgvPart.DataSource = this.bsNestdetViewTable;
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle33.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle33.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle33.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle33.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle33.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPart.DefaultCellStyle = dataGridViewCellStyle33;
            this.dgvPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPart.EditGrid = false;
            this.dgvPart.EnableButtonNewInBar = true;
            this.dgvPart.EnableButtonSupprInBar = true;
            this.dgvPart.EnableWaitAnim = false;
            this.dgvPart.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvPart.Location = new System.Drawing.Point(0, 27);
            this.dgvPart.ManualConfigMode = false;
            this.dgvPart.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPart.MultiSelect = true;
            this.dgvPart.Name = "dgvPart";
            this.dgvPart.OverridedParent = null;
            this.dgvPart.RowHeadersVisible = true;
            this.dgvPart.SaveConfig = true;
            this.dgvPart.ShowColumnContextMenu = true;
            this.dgvPart.ShowToolBar = false;
            this.dgvPart.Size = new System.Drawing.Size(272, 73);
            this.dgvPart.SortString = null;
            this.spDockingExtender1.GetSpDockProperties(this.dgvPart).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dgvPart).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dgvPart).ImageIndex = 1;
            this.spDockingExtender1.GetSpDockProperties(this.dgvPart).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender1.GetSpDockProperties(this.dgvPart).ShareMode = ElnoRa.AutoDocShareMode.First;
            this.spDockingExtender1.GetSpDockProperties(this.dgvPart).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.dgvPart).Title = "Liste des Elements";
            this.dgvPart.StringAlphaNumeric = true;
            this.dgvPart.SupportFiltering = false;
            this.dgvPart.SupportMove = false;
            this.dgvPart.TabIndex = 11;
            this.dgvPart.TradContext = 0;
            this.dgvPart.VirtualMode = false;
            // 
            // bsNestdetViewTable
            // 
            this.bsNestdetViewTable.DataSource = typeof(NormeLin.Plm.Nestdet.NestDetViewTable);
            // 
            // tabStripEntity
            // 
            this.tabStripEntity.AutoSelectAttachedControl = true;
            this.tabStripEntity.CanReorderTabs = false;
            this.tabStripEntity.CloseButtonVisible = false;
            this.tabStripEntity.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStripEntity.ForeColor = System.Drawing.Color.Black;
            this.tabStripEntity.Location = new System.Drawing.Point(0, 0);
            this.tabStripEntity.Name = "tabStripEntity";
            this.tabStripEntity.SelectedTab = this.tiPart;
            this.tabStripEntity.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStripEntity.Size = new System.Drawing.Size(272, 27);
            this.spDockingExtender1.GetSpDockProperties(this.tabStripEntity).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.tabStripEntity).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.tabStripEntity).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.tabStripEntity).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender1.GetSpDockProperties(this.tabStripEntity).ShareMode = ElnoRa.AutoDocShareMode.First;
            this.spDockingExtender1.GetSpDockProperties(this.tabStripEntity).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.tabStripEntity).Title = "Eléments";
            this.tabStripEntity.Style = global::DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabStripEntity.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tabStripEntity.TabIndex = 9;
            this.tabStripEntity.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStripEntity.Tabs.Add(this.tiBundle);
            this.tabStripEntity.Tabs.Add(this.tiBar);
            this.tabStripEntity.Tabs.Add(this.tiPart);
            this.tabStripEntity.Text = "Eléments";
            // 
            // tiPart
            // 
            this.tiPart.AttachedControl = this.dgvPart;
            this.tiPart.Name = "tiPart";
            this.tiPart.Text = "Pièces";
            // 
            // tiBundle
            // 
            this.tiBundle.AttachedControl = this.pnlBundle;
            this.tiBundle.Name = "tiBundle";
            this.tiBundle.Text = "Paquets";
            // 
            // tiBar
            // 
            this.tiBar.AttachedControl = this.tvOptimizeCutting;
            this.tiBar.Name = "tiBar";
            this.tiBar.Text = "Barres";
            // 
            // pnlProcess
            // 
            this.pnlProcess.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProcess.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlProcess.Controls.Add(this.processProductionTreeView);
            this.pnlProcess.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProcess.Location = new System.Drawing.Point(582, 121);
            this.pnlProcess.Name = "pnlProcess";
            this.pnlProcess.Size = new System.Drawing.Size(272, 103);
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).CanDockFullScreen = true;
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).DockSite = System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).ImageIndex = 6;
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).ShareMode = ElnoRa.AutoDocShareMode.First;
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlProcess).Title = "Gamme de production";
            this.pnlProcess.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProcess.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProcess.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProcess.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProcess.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProcess.Style.GradientAngle = 90;
            this.pnlProcess.TabIndex = 12;
            // 
            // processProductionTreeView
            // 
            this.processProductionTreeView.DefaultSelectedProductionEntity = null;
            this.processProductionTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.processProductionTreeView.Location = new System.Drawing.Point(0, 0);
            this.processProductionTreeView.Name = "processProductionTreeView";
            this.processProductionTreeView.ProcessProductionData = null;
            this.processProductionTreeView.Size = new System.Drawing.Size(272, 103);
            this.spDockingExtender1.GetSpDockProperties(this.processProductionTreeView).CanDockFullScreen = true;
            this.spDockingExtender1.GetSpDockProperties(this.processProductionTreeView).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.processProductionTreeView).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.processProductionTreeView).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.processProductionTreeView).StateButton = null;
            this.processProductionTreeView.TabIndex = 0;
            this.processProductionTreeView.WsId = 0;
            // 
            // bsWsTable
            // 
            this.bsWsTable.DataSource = typeof(NormeLin.Plm.Ws.Ws_Table);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "Par zone";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "Par poste";
            // 
            // ilDock
            // 
            this.ilDock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDock.ImageStream")));
            this.ilDock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDock.Images.SetKeyName(0, "edit_32.png");
            this.ilDock.Images.SetKeyName(1, "bom_32.png");
            this.ilDock.Images.SetKeyName(2, "bar_32.png");
            this.ilDock.Images.SetKeyName(3, "Database1.png");
            this.ilDock.Images.SetKeyName(4, "edit.bmp");
            this.ilDock.Images.SetKeyName(5, "Database.bmp");
            this.ilDock.Images.SetKeyName(6, "device_32.png");
            // 
            // btnLinearNesting
            // 
            this.btnLinearNesting.BeginGroup = true;
            this.btnLinearNesting.Category = "Action";
            this.btnLinearNesting.Enabled = false;
            this.btnLinearNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btbtnPlaningApply.Icon")));
            this.btnLinearNesting.Image = ((System.Drawing.Image)(resources.GetObject("btbtnPlaningApply.Image")));
            this.btnLinearNesting.Name = "btnLinearNesting";
            this.dbSearchButtonItemManager.GetProperties(this.btnLinearNesting).ChampId = "WW_REF_DT";
            this.dbSearchButtonItemManager.GetProperties(this.btnLinearNesting).ChampName = "WW_REF_DT";
            this.dbSearchButtonItemManager.GetProperties(this.btnLinearNesting).NameFormat = "<WW_REF_DT># <WW_DAT_DT>";
            this.dbSearchButtonItemManager.GetProperties(this.btnLinearNesting).TableName = "runtab_beam";
            this.btnLinearNesting.SplitButton = true;
            this.btnLinearNesting.Text = "&Nestage";
            // 
            // btnPlateNesting
            // 
            this.btnPlateNesting.Category = "Action";
            this.btnPlateNesting.Enabled = false;
            this.btnPlateNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPlateNesting.Icon")));
            this.btnPlateNesting.Image = ((System.Drawing.Image)(resources.GetObject("btnPlateNesting.Image")));
            this.btnPlateNesting.Name = "btnPlateNesting";
            this.dbSearchButtonItemManager.GetProperties(this.btnPlateNesting).ChampId = "WW_REF_DT";
            this.dbSearchButtonItemManager.GetProperties(this.btnPlateNesting).ChampName = "WW_REF_DT";
            this.dbSearchButtonItemManager.GetProperties(this.btnPlateNesting).NameFormat = "<WW_REF_DT># <WW_DAT_DT>";
            this.dbSearchButtonItemManager.GetProperties(this.btnPlateNesting).TableName = "runtab_beam";
            this.btnPlateNesting.SplitButton = true;
            this.btnPlateNesting.Text = "Nestage &Plan";
            // 
            // btn3DCutting
            // 
            this.btn3DCutting.Category = "Action";
            this.btn3DCutting.Enabled = false;
            this.btn3DCutting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCutting3D.Icon")));
            this.btn3DCutting.Name = "btn3DCutting";
            this.btn3DCutting.SplitButton = true;
            this.btn3DCutting.Text = "$WD_BTN=CUTTING$";
            // 
            // btnSimulation
            // 
            this.btnSimulation.BeginGroup = true;
            this.btnSimulation.Category = "Production";
            this.btnSimulation.Enabled = false;
            this.btnSimulation.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSimulation.Icon")));
            this.btnSimulation.Name = "btnSimulation";
            this.btnSimulation.Text = "Validation le DT";
            // 
            // btnEdition
            // 
            this.btnEdition.BeginGroup = true;
            this.btnEdition.Category = "View";
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEdition.Icon")));
            this.btnEdition.Name = "btnEdition";
            this.btnEdition.Text = "Etat";
            // 
            // btnExport
            // 
            this.btnExport.Category = "Production";
            this.btnExport.Enabled = false;
            this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExport.Icon")));
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Production";
            // 
            // btnFabError
            // 
            this.btnFabError.Category = "Options";
            this.btnFabError.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFabError.Icon")));
            this.btnFabError.Name = "btnFabError";
            this.btnFabError.Text = "Fiab. d\'entr.";
            // 
            // btnAction
            // 
            this.btnAction.Category = "Action";
            this.btnAction.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem10.Icon")));
            this.btnAction.Name = "btnAction";
            this.btnAction.Text = "Action";
            // 
            // btnWorkLoad
            // 
            this.btnWorkLoad.Category = "Options";
            this.btnWorkLoad.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWorkLoad.Icon")));
            this.btnWorkLoad.Name = "btnWorkLoad";
            this.btnWorkLoad.Text = "buttonItem7";
            // 
            // btnOpenMef
            // 
            this.btnOpenMef.BeginGroup = true;
            this.btnOpenMef.Category = "View";
            this.btnOpenMef.Icon = ((System.Drawing.Icon)(resources.GetObject("btOpenMef.Icon")));
            this.btnOpenMef.Name = "btnOpenMef";
            this.btnOpenMef.Text = "Vue ordonnancement";
            // 
            // btnMefShipping
            // 
            this.btnMefShipping.Category = "View";
            this.btnMefShipping.Icon = ((System.Drawing.Icon)(resources.GetObject("btMefShipping.Icon")));
            this.btnMefShipping.Name = "btnMefShipping";
            this.btnMefShipping.Text = " Aller expédition";
            this.btnMefShipping.Tooltip = " Aller expédition";
            // 
            // btnMefPlan
            // 
            this.btnMefPlan.Category = "View";
            this.btnMefPlan.Icon = ((System.Drawing.Icon)(resources.GetObject("btMefPlan.Icon")));
            this.btnMefPlan.Name = "btnMefPlan";
            this.btnMefPlan.Text = "Aller planning";
            // 
            // btnTools
            // 
            this.btnTools.Category = "Options";
            this.btnTools.Icon = ((System.Drawing.Icon)(resources.GetObject("btTools.Icon")));
            this.btnTools.Name = "btnTools";
            this.btnTools.Text = "Outils";
            // 
            // btnRefresh
            // 
            this.btnRefresh.CanCustomize = false;
            this.btnRefresh.Category = "Options";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Actualiser";
            this.btnRefresh.Tooltip = "Actualiser";
            // 
            // btnTempCalc
            // 
            this.btnTempCalc.BeginGroup = true;
            this.btnTempCalc.CanCustomize = false;
            this.btnTempCalc.Category = "Options";
            this.btnTempCalc.Icon = ((System.Drawing.Icon)(resources.GetObject("btnTempCalc.Icon")));
            this.btnTempCalc.Name = "btnTempCalc";
            this.btnTempCalc.Text = "Calc. Temp.";
            this.btnTempCalc.Visible = false;
            // 
            // btnSubContracting
            // 
            this.btnSubContracting.BeginGroup = true;
            this.btnSubContracting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSubContracting.Icon")));
            this.btnSubContracting.Name = "btnSubContracting";
            this.btnSubContracting.Text = "$WD_BTN=SUBCON$";
            this.btnSubContracting.Visible = false;
            // 
            // FormSendToProduction
            // 
            this.DockingExtender = this.spDockingExtender1;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Mode = ElnoRa.Data.Alridex.LayoutGamme.WorkflowMode.Copy;
            this.Name = "FormSendToProduction";
            this.spDockingExtender1.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Paramètres de production";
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
            ((System.ComponentModel.ISupportInitialize)(this.stcLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlEntity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPartMenu)).EndInit();
            this.pnlBundle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsNestdetViewTable)).EndInit();
            this.pnlProcess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsWsTable)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
