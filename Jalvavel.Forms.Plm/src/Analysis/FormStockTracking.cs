/*
 * Builds a stock-tracking screen on top of the base form: project and contract filter grids, a
 * castings grid and a casting-items grid, each bound to a BindingSource typed to its table class.
 * All four grids sit in one fill-docked panel, and a level tab strip attaches each level button to
 * the control it reveals. A ship explorer tree lives in a left-docked panel, and the filter
 * selectors and action buttons are added to the inherited tools menu.
 */
#region Imports

using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Analysis;
using ElnoRa.Data.Alridex.ProjectManager;
using ValvoNia.Base.Enums;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Analysis.CastingItems;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Ship;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

#endregion
namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// Formulaire de visualisation complexe
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockTracking : FormStandard
    {
        #region Overrides

        /// <summary>
        /// Libération des ressources utilisés par cet objet
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; when called from the
            // finalizer (disposing false), other managed objects may already be finalized and must
            // not be touched.
            if (disposing)
            {
                // Stays null if the form is disposed before InitializeComponent has created the
                // container.
                if (components != null)
                    components.Dispose();
            }
            // Always reached, so the base form releases its own controls whether or not disposing
            // is true.
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Owns the binding sources, tab items and image list created with it, so disposing it
        /// releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set as the form's DockingExtender in Replace mode; every control's dock properties are
        /// read and set through it.
        /// </summary>
        internal ElnoRa.SpDockingExtender spDockingExtender;
        /// <summary>
        /// Liste d'images pour le docking
        /// </summary>
        internal System.Windows.Forms.ImageList ilDock;
        /// <summary>
        /// Holds the filter panel, both result grids and the level tab strip, all filling the same
        /// area below the strip, so only the level selection decides which one shows.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        private DevComponents.DotNetBar.PanelEx pnlFilter;
        internal ElnoRa.SP_DataGridView dgvContractFilter;
        internal ElnoRa.SP_DataGridView dgvProjectFilter;
        /// <summary>
        /// Docked at the bottom of the filter panel; the project and contract tabs attach their
        /// grids, while the Résultat tab has no attached control.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsFilter;
        internal DevComponents.DotNetBar.TabItem tiAnyFilter;
        internal DevComponents.DotNetBar.TabItem tiProjectFilter;
        internal DevComponents.DotNetBar.TabItem tiContractFilter;
        internal ElnoRa.SP_DataGridView dgvCastings;
        internal ElnoRa.Data.ButtonLevel btnLevelFilter;
        /// <summary>
        /// Its Visible is bound to the DatagridVisible property of bsCasting and updates on
        /// property change, so the button hides whenever that property is false.
        /// </summary>
        internal ElnoRa.Data.ButtonLevel btnLevelCasting;
        /// <summary>
        /// Unlike the ButtonLevel items, this button and btnLevelItem attach no control; they carry
        /// only the tags DRAWING and ITEM and the Ctrl+Left and Ctrl+Right shortcuts.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem btnLevelDrawing;
        private DevComponents.DotNetBar.ButtonItem btnLevelItem;
        internal System.Windows.Forms.BindingSource bsContract;
        internal System.Windows.Forms.BindingSource bsProject;
        internal System.Windows.Forms.BindingSource bsCasting;
        internal StockTrackingFilterSelector stockTrackingFilterSelector;
        internal StockKindFilterSelector stockKindFilterSelector;
        /// <summary>
        /// Its Name is set to RefreshButton, not the field name, and it is bound to F5.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.PanelEx pnlTree;
        internal DbTvShipExplorer shipExplorer;
        internal DevComponents.DotNetBar.ButtonItem btnShowTree;
        /// <summary>
        /// Checked and chosen as the strip's SelectedTab, so the items grid is the level shown at
        /// start; its visibility follows bsCastingItems.DatagridVisible.
        /// </summary>
        internal ElnoRa.Data.ButtonLevel btnLevelItems;
        internal ElnoRa.SP_DataGridView dgvItems;
        internal System.Windows.Forms.BindingSource bsCastingItems;
        /// <summary>
        /// The only filter selector set to multi-selection; its starting value is -1 cast to
        /// DrawingStatus.
        /// </summary>
        internal ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal DevComponents.DotNetBar.ContextMenuBar cmbContextGrid;
        internal DevComponents.DotNetBar.ButtonItem cmBtnBars;
        internal DevComponents.DotNetBar.ButtonItem btnHisto;
        internal DevComponents.DotNetBar.ButtonItem btnGenerateTracabilityFolder;
        internal ElnoRa.Data.SpTabStrip spTabStrip1;
        /// <summary>
        /// InitializeComponent must run before any field is used, since every control is created
        /// there.
        /// </summary>
        public FormStockTracking()
        {

            //Cet appel est requis par le concepteur.
            InitializeComponent();
        }
        /// <summary>
        /// Layout is suspended and ISupportInitialize.BeginInit is called on every grid and binding
        /// source before any property is set, and resumed or ended only at the end, so data sources
        /// and docking settings are applied as one batch; each EndInit must stay paired with its
        /// BeginInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockTracking));
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.dgvItems = new ElnoRa.SP_DataGridView();
            this.bsCastingItems = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvContractFilter = new ElnoRa.SP_DataGridView();
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            this.dgvProjectFilter = new ElnoRa.SP_DataGridView();
            this.bsProject = new System.Windows.Forms.BindingSource(this.components);
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiAnyFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProjectFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiContractFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvCastings = new ElnoRa.SP_DataGridView();
            this.bsCasting = new System.Windows.Forms.BindingSource(this.components);
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelFilter = new ElnoRa.Data.ButtonLevel();
            this.btnLevelCasting = new ElnoRa.Data.ButtonLevel();
            this.btnLevelItems = new ElnoRa.Data.ButtonLevel();
            this.btnLevelDrawing = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelItem = new DevComponents.DotNetBar.ButtonItem();
            this.pnlTree = new DevComponents.DotNetBar.PanelEx();
            this.shipExplorer = new Jalvavel.Forms.Plm.Ship.DbTvShipExplorer();
            this.btnShowTree = new DevComponents.DotNetBar.ButtonItem();
            this.cmbContextGrid = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnBars = new DevComponents.DotNetBar.ButtonItem();
            this.btnHisto = new DevComponents.DotNetBar.ButtonItem();
            this.ilDock = new System.Windows.Forms.ImageList(this.components);
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.stockTrackingFilterSelector = new ElnoRa.Data.Alridex.Analysis.StockTrackingFilterSelector();
            this.stockKindFilterSelector = new ElnoRa.Data.Alridex.Analysis.StockKindFilterSelector();
            this.projectMgrStateFilterSelector = new ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector();
            this.btnGenerateTracabilityFolder = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCastingItems)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContractFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCastings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCasting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            this.pnlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContextGrid)).BeginInit();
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
            // 
            // pnlRecherche.Style
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cmbContextGrid);
            this.pnlPrincipal.Controls.Add(this.pnlTree);
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Size = new System.Drawing.Size(1125, 615);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            // 
            // pnlPrincipal.Style
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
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
            this.lblCle0.Text = "Nom du stock";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowTree,
            this.stockKindFilterSelector,
            this.stockTrackingFilterSelector,
            this.projectMgrStateFilterSelector,
            this.btnRefresh,
            this.btnGenerateTracabilityFolder});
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
            this.ecCle0.Champ = "ARE_LIBELLE";
            this.ecCle0.ChampCle = "ARE_CODE";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = "Resolution";
            // 
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.Replace;
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlMain.Controls.Add(this.dgvItems);
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.dgvCastings);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(144, 83);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(948, 352);
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).StateButton = null;
            // 
            // 
            // 
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 26;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowExpandButtons = true;
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToChangeEditGrid = true;
            this.dgvItems.AllowUserToDeleteRows = true;
            this.dgvItems.AllowUserToResizeColumns = true;
            this.dgvItems.AllowUserToResizeRows = false;
            this.dgvItems.AutoGenerateColumns = false;
            this.dgvItems.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvItems.CanEditGrid = false;
            this.dgvItems.CanShowToolBar = true;
            this.dgvItems.ColumnHeaderVisible = true;
            this.dgvItems.DataMember = "";
            this.dgvItems.DataSource = this.bsCastingItems;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItems.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.EditGrid = false;
            this.dgvItems.EnableButtonNewInBar = true;
            this.dgvItems.EnableButtonSupprInBar = true;
            this.dgvItems.EnableWaitAnim = false;
            this.dgvItems.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvItems.Location = new System.Drawing.Point(0, 33);
            this.dgvItems.Margin = new System.Windows.Forms.Padding(4);
            this.dgvItems.MultiSelect = true;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowHeadersVisible = true;
            this.dgvItems.SaveConfig = true;
            this.dgvItems.ShowColumnContextMenu = true;
            this.dgvItems.ShowToolBar = false;
            this.dgvItems.Size = new System.Drawing.Size(948, 319);
            this.dgvItems.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).StateButton = null;
            this.dgvItems.StringAlphaNumeric = true;
            this.dgvItems.SupportFiltering = false;
            this.dgvItems.TabIndex = 4;
            this.dgvItems.VirtualMode = false;
            // 
            // bsCastingItems
            // 
            this.bsCastingItems.DataSource = typeof(NormeLin.Plm.Analysis.CastingItems.CastingItems_Table);
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFilter.Controls.Add(this.dgvContractFilter);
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
            // 
            // 
            // 
            this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFilter.Style.GradientAngle = 90;
            this.pnlFilter.TabIndex = 1;
            // 
            // dgvContractFilter
            // 
            this.dgvContractFilter.AllowExpandButtons = false;
            this.dgvContractFilter.AllowUserToAddRows = false;
            this.dgvContractFilter.AllowUserToChangeEditGrid = true;
            this.dgvContractFilter.AllowUserToDeleteRows = false;
            this.dgvContractFilter.AllowUserToResizeColumns = true;
            this.dgvContractFilter.AllowUserToResizeRows = false;
            this.dgvContractFilter.AutoGenerateColumns = false;
            this.dgvContractFilter.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvContractFilter.CanEditGrid = false;
            this.dgvContractFilter.CanShowToolBar = true;
            this.dgvContractFilter.ColumnHeaderVisible = true;
            this.dgvContractFilter.DataMember = "";
            this.dgvContractFilter.DataSource = this.bsContract;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvContractFilter.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvContractFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvContractFilter.EditGrid = false;
            this.dgvContractFilter.EnableButtonNewInBar = true;
            this.dgvContractFilter.EnableButtonSupprInBar = true;
            this.dgvContractFilter.EnableWaitAnim = false;
            this.dgvContractFilter.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvContractFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvContractFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvContractFilter.MultiSelect = true;
            this.dgvContractFilter.Name = "dgvContractFilter";
            this.dgvContractFilter.RowHeadersVisible = true;
            this.dgvContractFilter.SaveConfig = true;
            this.dgvContractFilter.ShowColumnContextMenu = true;
            this.dgvContractFilter.ShowToolBar = false;
            this.dgvContractFilter.Size = new System.Drawing.Size(948, 296);
            this.dgvContractFilter.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).StateButton = null;
            this.dgvContractFilter.StringAlphaNumeric = true;
            this.dgvContractFilter.SupportFiltering = false;
            this.dgvContractFilter.TabIndex = 2;
            this.dgvContractFilter.VirtualMode = false;
            // 
            // bsContract
            // 
            this.bsContract.DataSource = typeof(NormeLin.Base.Contract.Contract_Table);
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
            this.dgvProjectFilter.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvProjectFilter.CanEditGrid = false;
            this.dgvProjectFilter.CanShowToolBar = true;
            this.dgvProjectFilter.ColumnHeaderVisible = true;
            this.dgvProjectFilter.DataMember = "";
            this.dgvProjectFilter.DataSource = this.bsProject;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProjectFilter.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProjectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProjectFilter.EditGrid = false;
            this.dgvProjectFilter.EnableButtonNewInBar = true;
            this.dgvProjectFilter.EnableButtonSupprInBar = true;
            this.dgvProjectFilter.EnableWaitAnim = false;
            this.dgvProjectFilter.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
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
            this.tsFilter.Tabs.Add(this.tiContractFilter);
            // 
            // tiAnyFilter
            // 
            this.tiAnyFilter.Name = "tiAnyFilter";
            this.tiAnyFilter.Text = "Résultat";
            // 
            // tiProjectFilter
            // 
            this.tiProjectFilter.AttachedControl = this.dgvProjectFilter;
            this.tiProjectFilter.Name = "tiProjectFilter";
            this.tiProjectFilter.Text = "Filtre affaire";
            // 
            // tiContractFilter
            // 
            this.tiContractFilter.AttachedControl = this.dgvContractFilter;
            this.tiContractFilter.Name = "tiContractFilter";
            this.tiContractFilter.Text = "Filtre contrat";
            // 
            // dgvCastings
            // 
            this.dgvCastings.AllowExpandButtons = false;
            this.dgvCastings.AllowUserToAddRows = false;
            this.dgvCastings.AllowUserToChangeEditGrid = true;
            this.dgvCastings.AllowUserToDeleteRows = true;
            this.dgvCastings.AllowUserToResizeColumns = true;
            this.dgvCastings.AllowUserToResizeRows = false;
            this.dgvCastings.AutoGenerateColumns = false;
            this.dgvCastings.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvCastings.CanEditGrid = false;
            this.dgvCastings.CanShowToolBar = true;
            this.dgvCastings.ColumnHeaderVisible = true;
            this.dgvCastings.DataMember = "";
            this.dgvCastings.DataSource = this.bsCasting;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCastings.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvCastings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCastings.EditGrid = false;
            this.dgvCastings.EnableButtonNewInBar = true;
            this.dgvCastings.EnableButtonSupprInBar = true;
            this.dgvCastings.EnableWaitAnim = false;
            this.dgvCastings.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvCastings.Location = new System.Drawing.Point(0, 33);
            this.dgvCastings.Margin = new System.Windows.Forms.Padding(4);
            this.dgvCastings.MultiSelect = true;
            this.dgvCastings.Name = "dgvCastings";
            this.dgvCastings.RowHeadersVisible = true;
            this.dgvCastings.SaveConfig = true;
            this.dgvCastings.ShowColumnContextMenu = true;
            this.dgvCastings.ShowToolBar = false;
            this.dgvCastings.Size = new System.Drawing.Size(948, 319);
            this.dgvCastings.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvCastings).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvCastings).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvCastings).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvCastings).StateButton = null;
            this.dgvCastings.StringAlphaNumeric = true;
            this.dgvCastings.SupportFiltering = false;
            this.dgvCastings.TabIndex = 3;
            this.dgvCastings.VirtualMode = false;
            // 
            // bsCasting
            // 
            this.bsCasting.DataSource = typeof(NormeLin.Plm.Analysis.Casting.Casting_Table);
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new System.Drawing.Font("Arial", 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLevelFilter,
            this.btnLevelCasting,
            this.btnLevelItems,
            this.btnLevelDrawing,
            this.btnLevelItem});
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelItems;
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
            this.btnLevelFilter.LevelText = "Résultat";
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.SelectedElement = "";
            this.btnLevelFilter.SelectedElementColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.btnLevelFilter.SelectedGUID = "";
            this.btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.btnLevelFilter.Stretch = true;
            // 
            // btnLevelCasting
            // 
            this.btnLevelCasting.AttachedControl = this.dgvCastings;
            this.btnLevelCasting.BeginGroup = true;
            this.btnLevelCasting.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelCasting.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsCasting, "DatagridVisible", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnLevelCasting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelCasting.Icon")));
            this.btnLevelCasting.LevelText = "Castings";
            this.btnLevelCasting.Name = "btnLevelCasting";
            this.btnLevelCasting.SelectedElement = "";
            this.btnLevelCasting.SelectedElementColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.btnLevelCasting.SelectedGUID = "";
            this.btnLevelCasting.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelCasting.Stretch = true;
            // 
            // btnLevelItems
            // 
            this.btnLevelItems.AttachedControl = this.dgvItems;
            this.btnLevelItems.BeginGroup = true;
            this.btnLevelItems.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelItems.Checked = true;
            this.btnLevelItems.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsCastingItems, "DatagridVisible", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnLevelItems.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelItems.Icon")));
            this.btnLevelItems.LevelText = "Items";
            this.btnLevelItems.Name = "btnLevelItems";
            this.btnLevelItems.SelectedElement = "";
            this.btnLevelItems.SelectedElementColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.btnLevelItems.SelectedGUID = "";
            this.btnLevelItems.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF3);
            this.btnLevelItems.Stretch = true;
            // 
            // btnLevelDrawing
            // 
            this.btnLevelDrawing.BeginGroup = true;
            this.btnLevelDrawing.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelDrawing.Image")));
            this.btnLevelDrawing.Name = "btnLevelDrawing";
            this.btnLevelDrawing.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlLeft);
            this.btnLevelDrawing.Tag = "DRAWING";
            this.btnLevelDrawing.Text = "Plans";
            this.btnLevelDrawing.Tooltip = "Plans";
            // 
            // btnLevelItem
            // 
            this.btnLevelItem.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelItem.Image")));
            this.btnLevelItem.Name = "btnLevelItem";
            this.btnLevelItem.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlRight);
            this.btnLevelItem.Tag = "ITEM";
            this.btnLevelItem.Text = "Items";
            this.btnLevelItem.Tooltip = "Items";
            // 
            // pnlTree
            // 
            this.pnlTree.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTree.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTree.Controls.Add(this.shipExplorer);
            this.pnlTree.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTree.Location = new System.Drawing.Point(6, 23);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(131, 191);
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).DockSite = System.Windows.Forms.DockStyle.Left;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ImageIndex = 3;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ShareMode = ElnoRa.AutoDocShareMode.IfMdiDockTop;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).StateButton = this.btnShowTree;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).Title = "Intitulés";
            // 
            // 
            // 
            this.pnlTree.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTree.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlTree.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTree.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTree.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTree.Style.GradientAngle = 90;
            this.pnlTree.TabIndex = 27;
            this.pnlTree.Text = "Intitulés";
            // 
            // shipExplorer
            // 
            this.shipExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shipExplorer.Filter = null;
            this.shipExplorer.Location = new System.Drawing.Point(0, 0);
            this.shipExplorer.Name = "shipExplorer";
            this.shipExplorer.ShowCarriageNodes = false;
            this.shipExplorer.Size = new System.Drawing.Size(131, 191);
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).StateButton = null;
            this.shipExplorer.TabIndex = 0;
            // 
            // btnShowTree
            // 
            this.btnShowTree.BeginGroup = true;
            this.btnShowTree.Category = "Affichage";
            this.btnShowTree.Checked = true;
            this.btnShowTree.GlobalItem = false;
            this.btnShowTree.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowTree.Icon")));
            this.btnShowTree.Name = "btnShowTree";
            this.btnShowTree.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.btnShowTree.Text = "Intitulés";
            this.btnShowTree.Tooltip = "Intitulés";
            // 
            // cmbContextGrid
            // 
            this.cmbContextGrid.AntiAlias = true;
            this.cmbContextGrid.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbContextGrid.Font = new System.Drawing.Font("Arial", 9F);
            this.cmbContextGrid.IsMaximized = false;
            this.cmbContextGrid.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnBars});
            this.cmbContextGrid.Location = new System.Drawing.Point(600, 23);
            this.cmbContextGrid.Name = "cmbContextGrid";
            this.cmbContextGrid.Size = new System.Drawing.Size(75, 27);
            this.spDockingExtender.GetSpDockProperties(this.cmbContextGrid).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbContextGrid).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbContextGrid).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbContextGrid).StateButton = null;
            this.cmbContextGrid.Stretch = true;
            this.cmbContextGrid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbContextGrid.TabIndex = 34;
            this.cmbContextGrid.TabStop = false;
            this.cmbContextGrid.Text = "contextMenuBar1";
            // 
            // cmBtnBars
            // 
            this.cmBtnBars.AutoExpandOnClick = true;
            this.cmBtnBars.Name = "cmBtnBars";
            this.cmBtnBars.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnHisto});
            this.cmBtnBars.Text = "På";
            // 
            // btnHisto
            // 
            this.btnHisto.Name = "btnHisto";
            this.btnHisto.Text = "Historique";
            // 
            // ilDock
            // 
            this.ilDock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("spDockingExtender.ImageStream")));
            this.ilDock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDock.Images.SetKeyName(0, "Image_003_1");
            this.ilDock.Images.SetKeyName(1, "Image_004_3");
            this.ilDock.Images.SetKeyName(2, "Image_003_17");
            this.ilDock.Images.SetKeyName(3, "Image_003_3");
            this.ilDock.Images.SetKeyName(4, "Images-003_6_02");
            this.ilDock.Images.SetKeyName(5, "Images-003_7_02");
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Affichage";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "RefreshButton";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Rafraîchir";
            this.btnRefresh.Tooltip = "Rafraîchir";
            // 
            // stockTrackingFilterSelector
            // 
            this.stockTrackingFilterSelector.GlobalItem = false;
            // enum selector properties
            this.stockTrackingFilterSelector.MultiSelection = false;
            this.stockTrackingFilterSelector.Name = "stockTrackingFilterSelector";
            this.stockTrackingFilterSelector.ReadOnly = false;
            this.stockTrackingFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockTrackingFilterSelector.Value = ((ElnoRa.Data.Alridex.Analysis.StockTrackingFilter)(-1));
            // 
            // stockKindFilterSelector
            // 
            this.stockKindFilterSelector.GlobalItem = false;
            // enum selector properties
            this.stockKindFilterSelector.MultiSelection = false;
            this.stockKindFilterSelector.Name = "stockKindFilterSelector";
            this.stockKindFilterSelector.ReadOnly = false;
            this.stockKindFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockKindFilterSelector.Value = ((ElnoRa.Stock.StockKindFilter)(0));
            // 
            // projectMgrStateFilterSelector
            // 
            this.projectMgrStateFilterSelector.GlobalItem = false;
            // enum selector properties
            this.projectMgrStateFilterSelector.MultiSelection = true;
            this.projectMgrStateFilterSelector.Name = "projectMgrStateFilterSelector";
            this.projectMgrStateFilterSelector.ReadOnly = false;
            this.projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.projectMgrStateFilterSelector.Value = ((ValvoNia.Base.Enums.DrawingStatus)(-1));
            // 
            // btnGenerateTracabilityFolder
            // 
            this.btnGenerateTracabilityFolder.BeginGroup = true;
            this.btnGenerateTracabilityFolder.Icon = ((System.Drawing.Icon)(resources.GetObject("btnGenerateTracabilityFolder.Icon")));
            this.btnGenerateTracabilityFolder.Name = "btnGenerateTracabilityFolder";
            this.btnGenerateTracabilityFolder.Text = "Dossier de traçabilité";
            // 
            // FormStockTracking
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 196;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Nom du stock";
            this.Name = "FormStockTracking";
            this.Size = new System.Drawing.Size(1125, 688);
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Select tracking";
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
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCastingItems)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContractFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCastings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCasting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            this.pnlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbContextGrid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
