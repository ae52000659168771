using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Stock;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockOptions : FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        internal DevComponents.DotNetBar.PanelEx pnlFilter;
        internal SP_DataGridView dgvFilter;
        internal DevComponents.DotNetBar.TabStrip tsFilter;
        internal DevComponents.DotNetBar.TabItem tiFilter;
        internal DevComponents.DotNetBar.PanelEx pnlOptions;
        internal SP_DataGridView dgvOptions;
        internal SpTabStrip spTabStrip1;
        internal ButtonLevel btnLevelFilter;
        internal ButtonLevel btnLevelOptions;
        internal DevComponents.DotNetBar.ButtonItem btnLevelDown;
        internal DevComponents.DotNetBar.ButtonItem btnLevelUp;
        internal System.Windows.Forms.BindingSource bsFilter;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ButtonItem btnRefresh;
        internal StockBookingsSelector stockOptionsSelector;
        internal ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal ContextMenuBar cmbOption;
        internal ButtonItem cmBtnOption;
        internal ButtonItem btnGoToStockArt;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockOptions));
            this.components = new System.ComponentModel.Container();
            this.stockOptionsSelector = new StockBookingsSelector();
            this.projectMgrStateFilterSelector = new ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.dgvOptions = new ElnoRa.SP_DataGridView();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvFilter = new ElnoRa.SP_DataGridView();
            this.bsFilter = new System.Windows.Forms.BindingSource(this.components);
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelFilter = new ButtonLevel();
            this.btnLevelOptions = new ButtonLevel();
            this.btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.cmbOption = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnOption = new DevComponents.DotNetBar.ButtonItem();
            this.btnGoToStockArt = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOption)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1245, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1245, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Controls.Add(this.cmbOption);
            this.pnlPrincipal.Size = new System.Drawing.Size(1245, 557);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Stock";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh,
            this.stockOptionsSelector,
            this.projectMgrStateFilterSelector});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1245, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 630);
            this.dockSiteBottom.Size = new System.Drawing.Size(1245, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 630);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1245, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 630);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 630);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1245, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 630);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1245, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 630);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1245, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "DESIGNATION";
            this.ecCle0.ChampCle = "ID";
            this.ecCle0.Table = "DO_ARTICLE";
            this.ecCle0.Titre = "Stock";
            // 
            // stockOptionsSelector
            // 
            this.stockOptionsSelector.GlobalItem = false;
            this.stockOptionsSelector.MultiSelection = false;
            this.stockOptionsSelector.Name = "stockOptionsSelector";
            this.stockOptionsSelector.ReadOnly = false;
            this.stockOptionsSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockOptionsSelector.Value = ((ZalneBex.Enums.Stock.BookingFilter)(-1));
            // 
            // projectMgrStateFilterSelector
            //
            this.projectMgrStateFilterSelector.Category = "Project manager";
            this.projectMgrStateFilterSelector.GlobalItem = false;
            this.projectMgrStateFilterSelector.MultiSelection = true;
            this.projectMgrStateFilterSelector.Name = "projectMgrStateFilterSelector";
            this.projectMgrStateFilterSelector.ReadOnly = false;
            this.projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.projectMgrStateFilterSelector.Value = ((ValvoNia.Base.Enums.DrawingStatus)(-1));
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.pnlOptions);
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(82, 33);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(633, 455);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 8;
            // 
            // pnlOptions
            // 
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOptions.Controls.Add(this.dgvOptions);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 33);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(633, 422);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 6;
            //
            // btnRefresh
            //
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Project manager";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Rafraichir";
            this.btnRefresh.Tooltip = "Rafraichir les données";
            // 
            // cmbOption
            //
            this.cmbOption.AntiAlias = true;
            this.cmbOption.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbOption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbOption.IsMaximized = false;
            this.cmbOption.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnOption});
            this.cmbOption.Location = new System.Drawing.Point(772, 257);
            this.cmbOption.Name = "cmbOption";
            this.cmbOption.Size = new System.Drawing.Size(101, 27);
            this.cmbOption.Stretch = true;
            this.cmbOption.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbOption.TabIndex = 24;
            this.cmbOption.TabStop = false;
            // 
            // cmBtnOption
            // 
            this.cmBtnOption.AutoExpandOnClick = true;
            this.cmBtnOption.Name = "cmBtnOption";
            this.cmBtnOption.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGoToStockArt});
            this.cmBtnOption.Text = "cmBtnOption";
            // 
            // btnGoToStockArt
            // 
            this.btnGoToStockArt.Name = "btnGoToStockArt";
            this.btnGoToStockArt.Text = "Aller à l'article en stock";
            // 
            // dgvOptions
            //
            this.dgvOptions.AllowExpandButtons = false;
            this.dgvOptions.AllowUserToAddRows = false;
            this.dgvOptions.AllowUserToChangeEditGrid = true;
            this.dgvOptions.AllowUserToDeleteRows = false;
            this.dgvOptions.AllowUserToResizeColumns = true;
            this.dgvOptions.AllowUserToResizeRows = false;
            this.dgvOptions.AutoGenerateColumns = false;
            this.dgvOptions.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOptions.CanEditGrid = false;
            this.dgvOptions.CanShowToolBar = true;
            this.dgvOptions.ColumnHeaderVisible = true;
            this.dgvOptions.DataMember = "";
            this.dgvOptions.DataSource = this.bsOptions;
            this.dgvOptions.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOptions.EditGrid = false;
            this.dgvOptions.EnableButtonNewInBar = true;
            this.dgvOptions.EnableButtonSupprInBar = true;
            this.dgvOptions.EnableWaitAnim = false;
            this.dgvOptions.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvOptions.Location = new System.Drawing.Point(0, 0);
            this.dgvOptions.ManualConfigMode = false;
            this.dgvOptions.Margin = new System.Windows.Forms.Padding(4);
            this.dgvOptions.MultiSelect = true;
            this.dgvOptions.Name = "dgvOptions";
            this.dgvOptions.OverridedParent = null;
            this.dgvOptions.RowHeadersVisible = true;
            this.dgvOptions.SaveConfig = true;
            this.dgvOptions.ShowColumnContextMenu = true;
            this.dgvOptions.ShowToolBar = false;
            this.dgvOptions.Size = new System.Drawing.Size(633, 422);
            this.dgvOptions.SortString = null;
            this.dgvOptions.StringAlphaNumeric = true;
            this.dgvOptions.SupportFiltering = false;
            this.dgvOptions.SupportMove = false;
            this.dgvOptions.TabIndex = 1;
            this.dgvOptions.TradContext = 0;
            this.dgvOptions.VirtualMode = false;
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFilter.Controls.Add(this.dgvFilter);
            this.pnlFilter.Controls.Add(this.tsFilter);
            this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(0, 33);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(633, 422);
            this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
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
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFilter.CanEditGrid = false;
            this.dgvFilter.CanShowToolBar = true;
            this.dgvFilter.ColumnHeaderVisible = true;
            this.dgvFilter.DataMember = "";
            this.dgvFilter.DataSource = this.bsFilter;
            this.dgvFilter.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFilter.EditGrid = false;
            this.dgvFilter.EnableButtonNewInBar = true;
            this.dgvFilter.EnableButtonSupprInBar = true;
            this.dgvFilter.EnableWaitAnim = false;
            this.dgvFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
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
            this.tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Tabs.Add(this.tiFilter);
            // 
            // tiFilter
            // 
            this.tiFilter.AttachedControl = this.dgvFilter;
            this.tiFilter.Name = "tiFilter";
            this.tiFilter.Text = "Filtre";
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLevelFilter,
            this.btnLevelOptions,
            this.btnLevelDown,
            this.btnLevelUp});
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelOptions;
            this.spTabStrip1.Size = new System.Drawing.Size(633, 33);
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spTabStrip1.TabIndex = 1;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            // 
            // btnLevelFilter
            // 
            this.btnLevelFilter.AttachedControl = this.pnlFilter;
            this.btnLevelFilter.BeginGroup = true;
            this.btnLevelFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelFilter.LevelText = "Filtre";
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.SelectedElement = "";
            this.btnLevelFilter.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(20)))), ((int)(((byte)(40)))));
            this.btnLevelFilter.SelectedGUID = "";
            this.btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.btnLevelFilter.Stretch = true;
            // 
            // btnLevelOptions
            // 
            this.btnLevelOptions.AttachedControl = this.pnlOptions;
            this.btnLevelOptions.BeginGroup = true;
            this.btnLevelOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelOptions.Checked = true;
            this.btnLevelOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelOptions.Icon")));
            this.btnLevelOptions.LevelText = "Options";
            this.btnLevelOptions.Name = "btnLevelOptions";
            this.btnLevelOptions.SelectedElement = "";
            this.btnLevelOptions.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(20)))), ((int)(((byte)(40)))));
            this.btnLevelOptions.SelectedGUID = "";
            this.btnLevelOptions.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelOptions.Stretch = true;
            // 
            // btnLevelDown
            // 
            this.btnLevelDown.BeginGroup = true;
            this.btnLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelDown.Image")));
            this.btnLevelDown.Name = "btnLevelDown";
            this.btnLevelDown.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnLevelDown.Tag = "PNL_FichePrincipale";
            this.btnLevelDown.Text = "Descendre le niveau";
            this.btnLevelDown.Tooltip = "Descendre le niveau";
            // 
            // btnLevelUp
            // 
            this.btnLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this.btnLevelUp.Name = "btnLevelUp";
            this.btnLevelUp.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnLevelUp.Tag = "PNL_ListeCadEns";
            this.btnLevelUp.Text = "Monter le niveau";
            this.btnLevelUp.Tooltip = "Monter le niveau";
            //
            // FormStockOptions
            //
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Stock";
            this.MinimumSize = new System.Drawing.Size(1245, 630);
            this.Name = "FormStockOptions";
            this.Size = new System.Drawing.Size(1245, 630);
            this.Titre = "Options";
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
            this.pnlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOption)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
