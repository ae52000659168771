using Core = ValvoNia;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Data.Alridex.Stock;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockOrders
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        #region Private Fields

        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        internal DevComponents.DotNetBar.PanelEx pnlOrders;
        internal ElnoRa.SP_DataGridView dgvOrders;
        internal DevComponents.DotNetBar.PanelEx pnlFilter;
        internal ElnoRa.SP_DataGridView dgvFilter;
        internal DevComponents.DotNetBar.TabStrip tsFilter;
        internal DevComponents.DotNetBar.TabItem tiFilter;
        internal ElnoRa.Data.SpTabStrip spTabStrip1;
        internal ElnoRa.Data.ButtonLevel btnLevelFilter;
        internal ElnoRa.Data.ButtonLevel btnLevelOrders;
        internal DevComponents.DotNetBar.ButtonItem btnLevelDown;
        internal DevComponents.DotNetBar.ButtonItem btnLevelUp;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal StockOrdersSelector stockOrdersSelector;
        internal StockOrdersStatusSelector stockOrdersStatusSelector;
        internal ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal System.Windows.Forms.BindingSource bsFilter;
        internal StockOrdersProductionChangeSelector stockOrdersProductionChangeSelector;
        #endregion Private Fields

        #region Protected Methods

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

        #endregion Protected Methods
        #region Private Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FormStockOrders));
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvFilter = new ElnoRa.SP_DataGridView();
            this.bsFilter = new System.Windows.Forms.BindingSource(this.components);
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOrders = new DevComponents.DotNetBar.PanelEx();
            this.dgvOrders = new ElnoRa.SP_DataGridView();
            this.bsOrders = new System.Windows.Forms.BindingSource(this.components);
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelFilter = new ElnoRa.Data.ButtonLevel();
            this.btnLevelOrders = new ElnoRa.Data.ButtonLevel();
            this.btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
            this.projectMgrStateFilterSelector = new ProjectManagerStateFilterSelector();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.stockOrdersSelector = new StockOrdersSelector();
            this.stockOrdersStatusSelector = new StockOrdersStatusSelector();
            this.stockOrdersProductionChangeSelector = new StockOrdersProductionChangeSelector();
            this.btnTest = new DevComponents.DotNetBar.ButtonItem();
            this.cmbOrder = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnOrder = new DevComponents.DotNetBar.ButtonItem();
            this.btnOrderDelivery = new DevComponents.DotNetBar.ButtonItem();
            this.btnChangeStatus = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetUnit = new SetDisplayUnitControl();
            this.btnCopy = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).BeginInit();
            this.pnlOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1343, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1343, 30);
            // 
            // 
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left
                                                 | DevComponents.DotNetBar.eBorderSide.Right
                                                 | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cmbOrder);
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Size = new System.Drawing.Size(1343, 552);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left
                                                 | DevComponents.DotNetBar.eBorderSide.Right
                                                 | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Code : ";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
                                              {
                                              this.btnRefresh,
                                              this.stockOrdersSelector,
                                              this.projectMgrStateFilterSelector,
                                              this.stockOrdersStatusSelector,
                                              this.stockOrdersProductionChangeSelector,
                                              this.btnTest,
                                              this.btnEdition,
                                              this.btnSetUnit
                                              });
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
            this.dockSiteTop.Size = new System.Drawing.Size(1343, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 625);
            this.dockSiteBottom.Size = new System.Drawing.Size(1343, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 625);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1343, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 625);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 625);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1343, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 625);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1343, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 625);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1343, 0);
            //
            // Champs
            //
            this.ecCle0.Champ = StockOrdersDataDescription.IdCode;
            this.ecCle0.ChampCle = StockOrdersDataDescription.IdOrder;
            this.ecCle0.Table = "MainStockOrders";
            this.ecCle0.Titre = "Code : ";
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.pnlOrders);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(38, 45);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(633, 455);
            // 
            // 
            // 
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 4;
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFilter.Controls.Add(this.dgvFilter);
            this.pnlFilter.Controls.Add(this.tsFilter);
            this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(0, 33);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(633, 422);
            // 
            // 
            // 
            this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFilter.Style.GradientAngle = 90;
            this.pnlFilter.TabIndex = 5;
            // 
            // dgvFilter
            // 
            this.dgvFilter.AllowExpandButtons = false;
            this.dgvFilter.AllowUserToAddRows = false;
            this.dgvFilter.AllowUserToChangeEditGrid = true;
            this.dgvFilter.AllowUserToDeleteRows = false;
            this.dgvFilter.AllowUserToResizeColumns = true;
            this.dgvFilter.AllowUserToResizeRows = false;
            this.dgvFilter.AutoGenerateColumns = false;
            this.dgvFilter.BackgroundColor = System.Drawing.Color.White;
            this.dgvFilter.CanEditGrid = false;
            this.dgvFilter.CanShowToolBar = true;
            this.dgvFilter.ColumnHeaderVisible = true;
            this.dgvFilter.DataMember = "";
            this.dgvFilter.DataSource = this.bsFilter;
            dataGridViewCellStyle1.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFilter.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFilter.EditGrid = false;
            this.dgvFilter.EnableButtonNewInBar = true;
            this.dgvFilter.EnableButtonSupprInBar = true;
            this.dgvFilter.EnableWaitAnim = false;
            this.dgvFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))),
                ((int)(((byte)(200)))));
            this.dgvFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvFilter.ManualConfigMode = false;
            this.dgvFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFilter.MultiSelect = true;
            this.dgvFilter.Name = "dgvFilter";
            this.dgvFilter.OverridedParent = null;
            this.dgvFilter.RowHeadersVisible = true;
            this.dgvFilter.SaveConfig = true;
            this.dgvFilter.ShowColumnContextMenu = true;
            this.dgvFilter.ShowToolBar = false;
            this.dgvFilter.Size = new System.Drawing.Size(633, 399);
            this.dgvFilter.SortString = null;
            this.dgvFilter.StringAlphaNumeric = true;
            this.dgvFilter.SupportFiltering = false;
            this.dgvFilter.SupportMove = false;
            this.dgvFilter.TabIndex = 0;
            this.dgvFilter.TradContext = 0;
            this.dgvFilter.VirtualMode = false;
            // 
            // tsFilter
            // 
            this.tsFilter.AutoSelectAttachedControl = true;
            this.tsFilter.CanReorderTabs = false;
            this.tsFilter.CloseButtonVisible = true;
            this.tsFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsFilter.ForeColor = System.Drawing.Color.Black;
            this.tsFilter.Location = new System.Drawing.Point(0, 399);
            this.tsFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.SelectedTab = this.tiFilter;
            this.tsFilter.Size = new System.Drawing.Size(633, 23);
            this.tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Tabs.Add(this.tiFilter);
            // 
            // tiFilter
            // 
            this.tiFilter.AttachedControl = this.dgvFilter;
            this.tiFilter.Name = "tiFilter";
            this.tiFilter.Text = "Filtre";
            // 
            // pnlOrders
            // 
            this.pnlOrders.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOrders.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlOrders.Controls.Add(this.dgvOrders);
            this.pnlOrders.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrders.Location = new System.Drawing.Point(0, 33);
            this.pnlOrders.Name = "pnlOrders";
            this.pnlOrders.Size = new System.Drawing.Size(633, 422);
            // 
            // 
            // 
            this.pnlOrders.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOrders.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOrders.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlOrders.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOrders.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOrders.Style.GradientAngle = 90;
            this.pnlOrders.TabIndex = 6;
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowExpandButtons = false;
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToChangeEditGrid = true;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AllowUserToResizeColumns = true;
            this.dgvOrders.AllowUserToResizeRows = false;
            this.dgvOrders.AutoGenerateColumns = false;
            this.dgvOrders.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrders.CanEditGrid = false;
            this.dgvOrders.CanShowToolBar = true;
            this.dgvOrders.ColumnHeaderVisible = true;
            this.dgvOrders.DataMember = "";
            this.dgvOrders.DataSource = this.bsOrders;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrders.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrders.EditGrid = false;
            this.dgvOrders.EnableButtonNewInBar = true;
            this.dgvOrders.EnableButtonSupprInBar = true;
            this.dgvOrders.EnableWaitAnim = false;
            this.dgvOrders.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))),
                ((int)(((byte)(200)))));
            this.dgvOrders.Location = new System.Drawing.Point(0, 0);
            this.dgvOrders.ManualConfigMode = false;
            this.dgvOrders.Margin = new System.Windows.Forms.Padding(4);
            this.dgvOrders.MultiSelect = true;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.OverridedParent = null;
            this.dgvOrders.RowHeadersVisible = true;
            this.dgvOrders.SaveConfig = true;
            this.dgvOrders.ShowColumnContextMenu = true;
            this.dgvOrders.ShowToolBar = false;
            this.dgvOrders.Size = new System.Drawing.Size(633, 422);
            this.dgvOrders.SortString = null;
            this.dgvOrders.StringAlphaNumeric = true;
            this.dgvOrders.SupportFiltering = false;
            this.dgvOrders.SupportMove = false;
            this.dgvOrders.TabIndex = 1;
            this.dgvOrders.TradContext = 0;
            this.dgvOrders.VirtualMode = false;
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new System.Drawing.Font("Verdana", 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
                                            {
                                            this.btnLevelFilter,
                                            this.btnLevelOrders,
                                            this.btnLevelDown,
                                            this.btnLevelUp
                                            });
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelFilter;
            this.spTabStrip1.Size = new System.Drawing.Size(633, 33);
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.spTabStrip1.TabIndex = 1;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            // 
            // btnLevelFilter
            // 
            this.btnLevelFilter.AttachedControl = this.pnlFilter;
            this.btnLevelFilter.BeginGroup = true;
            this.btnLevelFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelFilter.Checked = true;
            this.btnLevelFilter.LevelText = "Filtre";
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.SelectedElement = "";
            this.btnLevelFilter.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))),
                ((int)(((byte)(20)))), ((int)(((byte)(40)))));
            this.btnLevelFilter.SelectedGUID = "";
            this.btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.btnLevelFilter.Stretch = true;
            // 
            // btnLevelOrders
            // 
            this.btnLevelOrders.AttachedControl = this.pnlOrders;
            this.btnLevelOrders.BeginGroup = true;
            this.btnLevelOrders.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelOrders.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelOrders.Icon")));
            this.btnLevelOrders.LevelText = "Commandes";
            this.btnLevelOrders.Name = "btnLevelOrders";
            this.btnLevelOrders.SelectedElement = "";
            this.btnLevelOrders.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))),
                ((int)(((byte)(20)))), ((int)(((byte)(40)))));
            this.btnLevelOrders.SelectedGUID = "";
            this.btnLevelOrders.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelOrders.Stretch = true;
            // 
            // btnLevelDown
            // 
            this.btnLevelDown.BeginGroup = true;
            this.btnLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelDown.Image")));
            this.btnLevelDown.Name = "btnLevelDown";
            this.btnLevelDown.Shortcuts.Add(
                ((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left)));
            this.btnLevelDown.Tag = "Down";
            this.btnLevelDown.Text = "Préc";
            this.btnLevelDown.Tooltip = "Préc";
            // 
            // btnLevelUp
            // 
            this.btnLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelUp.Image")));
            this.btnLevelUp.Name = "btnLevelUp";
            this.btnLevelUp.Shortcuts.Add(
                ((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right)));
            this.btnLevelUp.Tag = "Up";
            this.btnLevelUp.Text = "UP";
            this.btnLevelUp.Tooltip = "UP";
            // 
            // projectMgrStateFilterSelector
            // 
            this.projectMgrStateFilterSelector.Category = "Filter";
            this.projectMgrStateFilterSelector.GlobalItem = false;
            this.projectMgrStateFilterSelector.MultiSelection = true;
            this.projectMgrStateFilterSelector.Name = "projectMgrStateFilterSelector";
            this.projectMgrStateFilterSelector.ReadOnly = false;
            this.projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.projectMgrStateFilterSelector.Value = ((ValvoNia.Base.Enums.DrawingStatus)(-1));
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Affichage";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "&Rafraîchir";
            this.btnRefresh.Tooltip = "&Rafraîchir";
            // 
            // stockOrdersSelector
            // 
            this.stockOrdersSelector.GlobalItem = false;
            this.stockOrdersSelector.MultiSelection = false;
            this.stockOrdersSelector.Name = "stockOrdersSelector";
            this.stockOrdersSelector.ReadOnly = false;
            this.stockOrdersSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockOrdersSelector.Value = ((ZalneBex.Enums.Stock.OrderFilter)(-1));
            // 
            // stockOrdersStatusSelector
            // 
            this.stockOrdersStatusSelector.GlobalItem = false;
            this.stockOrdersStatusSelector.MultiSelection = false;
            this.stockOrdersStatusSelector.Name = "stockOrdersStatusSelector";
            this.stockOrdersStatusSelector.ReadOnly = false;
            this.stockOrdersStatusSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockOrdersStatusSelector.Value = ((ZalneBex.Enums.Stock.OrderStatusFilter)(1));
            // 
            // stockOrdersProductionChangeSelector
            // 
            this.stockOrdersProductionChangeSelector.GlobalItem = false;
            this.stockOrdersProductionChangeSelector.MultiSelection = false;
            this.stockOrdersProductionChangeSelector.Name = "stockOrdersProductionChangeSelector";
            this.stockOrdersProductionChangeSelector.ReadOnly = false;
            this.stockOrdersProductionChangeSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockOrdersProductionChangeSelector.Value = ((ZalneBex.Enums.Stock.OrderProductionChangeFilter)(0));
            // 
            // btnTest
            // 
            this.btnTest.BeginGroup = true;
            this.btnTest.Icon = ((System.Drawing.Icon)(resources.GetObject("btnTest.Icon")));
            this.btnTest.Name = "btnTest";
            this.btnTest.Text = "btnTest";
            // 
            // cmbOrder
            // 
            this.cmbOrder.AntiAlias = true;
            this.cmbOrder.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbOrder.Font = new System.Drawing.Font("Verdana", 9F);
            this.cmbOrder.IsMaximized = false;
            this.cmbOrder.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
                                         {
                                         this.cmBtnOrder
                                         });
            this.cmbOrder.Location = new System.Drawing.Point(792, 262);
            this.cmbOrder.Name = "cmbOrder";
            this.cmbOrder.Size = new System.Drawing.Size(101, 27);
            this.cmbOrder.Stretch = true;
            this.cmbOrder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbOrder.TabIndex = 23;
            this.cmbOrder.TabStop = false;
            // 
            // cmBtnOrder
            // 
            this.cmBtnOrder.AutoExpandOnClick = true;
            this.cmBtnOrder.Name = "cmBtnOrder";
            this.cmBtnOrder.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
                                              {
                                              this.btnOrderDelivery,
                                              this.btnChangeStatus,
                                              this.btnCopy,
                                              });
            this.cmBtnOrder.Text = "btnOrder";
            // 
            // btnOrderDelivery
            // 
            this.btnOrderDelivery.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOrderDelivery.Icon")));
            this.btnOrderDelivery.Name = "btnOrderDelivery";
            this.btnOrderDelivery.Text = "Livraison commande";
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Icon = ((System.Drawing.Icon)(resources.GetObject("btnChangeStatus.Icon")));
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Text = "Changer le statut";
            // 
            // btnEdition
            // 
            this.btnEdition.Category = "Affichage";
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEdition.Icon")));
            this.btnEdition.Name = "btnEdition";
            this.btnEdition.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.btnEdition.Text = "Ouvrir cette fiche pour la modifier";
            this.btnEdition.Tooltip = "Ouvrir cette fiche pour la modifier";
            // 
            // btnSetUnit
            // 
            this.btnSetUnit.AutoExpandOnClick = true;
            this.btnSetUnit.BeginGroup = true;
            this.btnSetUnit.Category = "Affichage";
            this.btnSetUnit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSetUnit.Icon")));
            this.btnSetUnit.Name = "btnSetUnit";
            this.btnSetUnit.SelectedUnit = Core.Base.Enums.Unite.Undefined;
            this.btnSetUnit.Text = "Dimensions";
            // 
            // btnCopy
            // 
            this.btnCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCopy.Icon")));
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Text = "Dupliquer";
            // 
            // FormStockOrders
            // 
            this.ActiveKey2 = false;
            this.LabelKey1 = "Code : ";
            this.Name = "FormStockOrders";
            this.Size = new System.Drawing.Size(1343, 625);
            this.Titre = "Liste des commandes stocks";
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
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrder)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Private Methods

        internal DevComponents.DotNetBar.ButtonItem btnTest;
        internal System.Windows.Forms.BindingSource bsOrders;
        internal DevComponents.DotNetBar.ContextMenuBar cmbOrder;
        internal DevComponents.DotNetBar.ButtonItem cmBtnOrder;
        internal DevComponents.DotNetBar.ButtonItem btnOrderDelivery;
        internal DevComponents.DotNetBar.ButtonItem btnEdition;
        internal SetDisplayUnitControl btnSetUnit;
        internal DevComponents.DotNetBar.ButtonItem btnChangeStatus;
        internal DevComponents.DotNetBar.ButtonItem btnCopy;
    }
}
