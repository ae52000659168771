namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockBookings
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockBookings));
            this.stockBookingsSelector = new ElnoRa.Data.Alridex.Stock.StockBookingsSelector();
            this.projectMgrStateFilterSelector = new ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.pnlBookings = new DevComponents.DotNetBar.PanelEx();
            this.dgvBookings = new ElnoRa.SP_DataGridView();
            this.bsBookings = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvFilter = new ElnoRa.SP_DataGridView();
            this.bsFilter = new System.Windows.Forms.BindingSource(this.components);
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelFilter = new ElnoRa.Data.ButtonLevel();
            this.btnLevelBookings = new ElnoRa.Data.ButtonLevel();
            this.btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.cmbBooking = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnBooking = new DevComponents.DotNetBar.ButtonItem();
            this.btnGoToStockArt = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlBookings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBookings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBookings)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBooking)).BeginInit();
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
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Controls.Add(this.cmbBooking);
            this.pnlPrincipal.Size = new System.Drawing.Size(1245, 557);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Commun";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh,
            this.stockBookingsSelector,
            this.projectMgrStateFilterSelector});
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
            this.ecCle0.Champ = "Title";
            this.ecCle0.ChampCle = "StockBookingsID";
            this.ecCle0.Table = "StockBookings";
            this.ecCle0.Titre = "Commun";
            // 
            // stockBookingsSelector
            // 
            this.stockBookingsSelector.GlobalItem = false;
            this.stockBookingsSelector.MultiSelection = false;
            this.stockBookingsSelector.Name = "stockBookingsSelector";
            this.stockBookingsSelector.ReadOnly = false;
            // 
            // 
            // 
            this.stockBookingsSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockBookingsSelector.Value = ((ZalneBex.Enums.Stock.BookingFilter)(-1));
            // 
            // projectMgrStateFilterSelector
            // 
            this.projectMgrStateFilterSelector.Category = "Commun";
            this.projectMgrStateFilterSelector.GlobalItem = false;
            this.projectMgrStateFilterSelector.MultiSelection = true;
            this.projectMgrStateFilterSelector.Name = "projectMgrStateFilterSelector";
            this.projectMgrStateFilterSelector.ReadOnly = false;
            // 
            // 
            // 
            this.projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.projectMgrStateFilterSelector.Value = ((ValvoNia.Base.Enums.DrawingStatus)(-1));
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.pnlBookings);
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(82, 33);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(633, 455);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 8;
            // 
            // pnlBookings
            // 
            this.pnlBookings.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBookings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBookings.Controls.Add(this.dgvBookings);
            this.pnlBookings.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBookings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBookings.Location = new System.Drawing.Point(0, 33);
            this.pnlBookings.Name = "pnlBookings";
            this.pnlBookings.Size = new System.Drawing.Size(633, 422);
            this.pnlBookings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBookings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBookings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBookings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBookings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBookings.Style.GradientAngle = 90;
            this.pnlBookings.TabIndex = 6;
            // 
            // dgvBookings
            // 
            this.dgvBookings.AllowExpandButtons = false;
            this.dgvBookings.AllowUserToAddRows = false;
            this.dgvBookings.AllowUserToChangeEditGrid = true;
            this.dgvBookings.AllowUserToDeleteRows = false;
            this.dgvBookings.AllowUserToResizeColumns = true;
            this.dgvBookings.AllowUserToResizeRows = false;
            this.dgvBookings.AutoGenerateColumns = false;
            this.dgvBookings.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvBookings.CanEditGrid = false;
            this.dgvBookings.CanShowToolBar = true;
            this.dgvBookings.ColumnHeaderVisible = true;
            this.dgvBookings.DataMember = "";
            this.dgvBookings.DataSource = this.bsBookings;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBookings.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBookings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBookings.EditGrid = false;
            this.dgvBookings.EnableButtonNewInBar = true;
            this.dgvBookings.EnableButtonSupprInBar = true;
            this.dgvBookings.EnableWaitAnim = false;
            this.dgvBookings.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvBookings.Location = new System.Drawing.Point(0, 0);
            this.dgvBookings.Margin = new System.Windows.Forms.Padding(4);
            this.dgvBookings.MultiSelect = true;
            this.dgvBookings.Name = "dgvBookings";
            this.dgvBookings.RowHeadersVisible = true;
            this.dgvBookings.SaveConfig = true;
            this.dgvBookings.ShowColumnContextMenu = true;
            this.dgvBookings.ShowToolBar = false;
            this.dgvBookings.Size = new System.Drawing.Size(633, 422);
            this.dgvBookings.SortString = null;
            this.dgvBookings.StringAlphaNumeric = true;
            this.dgvBookings.SupportFiltering = false;
            this.dgvBookings.TabIndex = 1;
            this.dgvBookings.TradContext = 0;
            this.dgvBookings.VirtualMode = false;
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
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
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
            this.dgvFilter.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvFilter.CanEditGrid = false;
            this.dgvFilter.CanShowToolBar = true;
            this.dgvFilter.ColumnHeaderVisible = true;
            this.dgvFilter.DataMember = "";
            this.dgvFilter.DataSource = this.bsFilter;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFilter.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFilter.EditGrid = false;
            this.dgvFilter.EnableButtonNewInBar = true;
            this.dgvFilter.EnableButtonSupprInBar = true;
            this.dgvFilter.EnableWaitAnim = false;
            this.dgvFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFilter.MultiSelect = true;
            this.dgvFilter.Name = "dgvFilter";
            this.dgvFilter.RowHeadersVisible = true;
            this.dgvFilter.SaveConfig = true;
            this.dgvFilter.ShowColumnContextMenu = true;
            this.dgvFilter.ShowToolBar = false;
            this.dgvFilter.Size = new System.Drawing.Size(633, 399);
            this.dgvFilter.SortString = null;
            this.dgvFilter.StringAlphaNumeric = true;
            this.dgvFilter.SupportFiltering = false;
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
            this.tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Tabs.Add(this.tiFilter);
            // 
            // tiFilter
            // 
            this.tiFilter.AttachedControl = this.dgvFilter;
            this.tiFilter.Name = "tiFilter";
            this.tiFilter.Text = "Filtres";
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLevelFilter,
            this.btnLevelBookings,
            this.btnLevelDown,
            this.btnLevelUp});
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelBookings;
            this.spTabStrip1.Size = new System.Drawing.Size(633, 33);
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spTabStrip1.TabIndex = 1;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            // 
            // btnLevelFilter
            // 
            this.btnLevelFilter.AttachedControl = this.pnlFilter;
            this.btnLevelFilter.BeginGroup = true;
            this.btnLevelFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelFilter.LevelText = "Affichage des filtres";
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.SelectedElement = "";
            this.btnLevelFilter.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.btnLevelFilter.SelectedGUID = "";
            this.btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.btnLevelFilter.Stretch = true;
            // 
            // btnLevelBookings
            // 
            this.btnLevelBookings.AttachedControl = this.pnlBookings;
            this.btnLevelBookings.BeginGroup = true;
            this.btnLevelBookings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelBookings.Checked = true;
            this.btnLevelBookings.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelBookings.Icon")));
            this.btnLevelBookings.LevelText = "Liste des réservations";
            this.btnLevelBookings.Name = "btnLevelBookings";
            this.btnLevelBookings.SelectedElement = "";
            this.btnLevelBookings.SelectedElementColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.btnLevelBookings.SelectedGUID = "";
            this.btnLevelBookings.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelBookings.Stretch = true;
            // 
            // btnLevelDown
            // 
            this.btnLevelDown.BeginGroup = true;
            this.btnLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelDown.Image")));
            this.btnLevelDown.Name = "btnLevelDown";
            this.btnLevelDown.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnLevelDown.Tag = "resetFiters";
            this.btnLevelDown.Text = "rester Panel dans sa grandeur d\'origine";
            this.btnLevelDown.Tooltip = "rester Panel dans sa grandeur d\'origine";
            // 
            // btnLevelUp
            // 
            this.btnLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelUp.Image")));
            this.btnLevelUp.Name = "btnLevelUp";
            this.btnLevelUp.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnLevelUp.Tag = "normalPanel";
            this.btnLevelUp.Text = "Redimensionne le panel";
            this.btnLevelUp.Tooltip = "Redimensionne le panel";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Commun";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Rafraichir";
            this.btnRefresh.Tooltip = "Rafraichir";
            // 
            // cmbBooking
            // 
            this.cmbBooking.AntiAlias = true;
            this.cmbBooking.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbBooking.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbBooking.IsMaximized = false;
            this.cmbBooking.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnBooking});
            this.cmbBooking.Location = new System.Drawing.Point(772, 257);
            this.cmbBooking.Name = "cmbBooking";
            this.cmbBooking.Size = new System.Drawing.Size(101, 27);
            this.cmbBooking.Stretch = true;
            this.cmbBooking.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbBooking.TabIndex = 24;
            this.cmbBooking.TabStop = false;
            // 
            // cmBtnBooking
            // 
            this.cmBtnBooking.AutoExpandOnClick = true;
            this.cmBtnBooking.Name = "cmBtnBooking";
            this.cmBtnBooking.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGoToStockArt});
            this.cmBtnBooking.Text = "Réservation";
            // 
            // btnGoToStockArt
            // 
            this.btnGoToStockArt.Name = "btnGoToStockArt";
            this.btnGoToStockArt.Text = "Stock article";
            // 
            // FormStockBookings
            // 
            this.ActiveKey2 = false;
            this.LabelKey1 = "Commun";
            this.MinimumSize = new System.Drawing.Size(1245, 630);
            this.Name = "FormStockBookings";
            this.Size = new System.Drawing.Size(1245, 630);
            this.Titre = "Liste des réservations";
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
            this.pnlBookings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBookings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBookings)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBooking)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.PanelEx pnlMain;
        internal DevComponents.DotNetBar.PanelEx pnlFilter;
        internal ElnoRa.SP_DataGridView dgvFilter;
        internal DevComponents.DotNetBar.TabStrip tsFilter;
        internal DevComponents.DotNetBar.TabItem tiFilter;
        internal DevComponents.DotNetBar.PanelEx pnlBookings;
        internal ElnoRa.SP_DataGridView dgvBookings;
        internal ElnoRa.Data.SpTabStrip spTabStrip1;
        internal ElnoRa.Data.ButtonLevel btnLevelFilter;
        internal ElnoRa.Data.ButtonLevel btnLevelBookings;
        internal DevComponents.DotNetBar.ButtonItem btnLevelDown;
        internal DevComponents.DotNetBar.ButtonItem btnLevelUp;
        internal System.Windows.Forms.BindingSource bsFilter;
        internal System.Windows.Forms.BindingSource bsBookings;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal ElnoRa.Data.Alridex.Stock.StockBookingsSelector stockBookingsSelector;
        internal ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal DevComponents.DotNetBar.ContextMenuBar cmbBooking;
        internal DevComponents.DotNetBar.ButtonItem cmBtnBooking;
        internal DevComponents.DotNetBar.ButtonItem btnGoToStockArt;
    }
}
