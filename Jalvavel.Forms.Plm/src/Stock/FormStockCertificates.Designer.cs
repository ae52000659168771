namespace Jalvavel.Forms.Plm.Stock
{
    [global::System.ComponentModel.DesignTimeVisible(false)]

    public class FormStockCertificates : global::Jalvavel.Forms.Data.FormStandardForApi
    {
        private global::System.ComponentModel.IContainer components;
        internal global::System.Windows.Forms.BindingSource bsFilter;
        internal global::System.Windows.Forms.BindingSource bsCertificates;        internal global::DevComponents.DotNetBar.PanelEx pnlMain;
        internal global::DevComponents.DotNetBar.PanelEx pnlBookings;
        internal global::ElnoRa.SP_DataGridView dgvCertificates;
        internal global::DevComponents.DotNetBar.PanelEx pnlFilter;
        internal global::ElnoRa.SP_DataGridView dgvFilter;
        internal global::DevComponents.DotNetBar.TabStrip tsFilter;
        internal global::DevComponents.DotNetBar.TabItem tiFilter;
        internal global::ElnoRa.Data.SpTabStrip spTabStrip1;
        internal global::ElnoRa.Data.ButtonLevel btnLevelFilter;
        internal global::ElnoRa.Data.ButtonLevel btnLevelCertificates;
        internal global::DevComponents.DotNetBar.ButtonItem btnLevelDown;
        internal global::DevComponents.DotNetBar.ButtonItem btnLevelUp;
        internal global::DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal ElnoRa.Data.Alridex.Stock.StockCertificatesSelector stockCertificatesSelector;
        internal ElnoRa.Data.Alridex.Stock.StockCertificatesStatesSelector stockCertificatesStatesSelector;
        public FormStockCertificates()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormStockCertificates));
            this.stockCertificatesSelector = new ElnoRa.Data.Alridex.Stock.StockCertificatesSelector();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.bsFilter = new global::System.Windows.Forms.BindingSource(this.components);
            this.bsCertificates = new global::System.Windows.Forms.BindingSource(this.components);
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.pnlBookings = new DevComponents.DotNetBar.PanelEx();
            this.dgvCertificates = new ElnoRa.SP_DataGridView();
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvFilter = new ElnoRa.SP_DataGridView();
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelFilter = new ElnoRa.Data.ButtonLevel();
            this.btnLevelCertificates = new ElnoRa.Data.ButtonLevel();
            this.btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
            this.stockCertificatesStatesSelector = new ElnoRa.Data.Alridex.Stock.StockCertificatesStatesSelector();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCertificates)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlBookings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCertificates)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new global::System.Drawing.Size(1063, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Location = new global::System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(1063, 547);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Climat";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
                this.btnRefresh,
                this.stockCertificatesSelector,
                this.stockCertificatesStatesSelector
            });
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new global::System.Drawing.Size(1063, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 590);
            this.dockSiteBottom.Size = new global::System.Drawing.Size(1063, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 590);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new global::System.Drawing.Point(1063, 0);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 590);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 590);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(1063, 0);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 590);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(1063, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 590);
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(1063, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // stockCertificatesSelector
            // 
            this.stockCertificatesSelector.GlobalItem = false;
            this.stockCertificatesSelector.MultiSelection = false;
            this.stockCertificatesSelector.Name = "stockCertificatesSelector";
            this.stockCertificatesSelector.ReadOnly = false;
            this.stockCertificatesSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockCertificatesSelector.Value = ZalneBex.Enums.Stock.CertificateFilter.All;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Georges";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = (global::System.Drawing.Icon)resources.GetObject("btnRefresh.Icon");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Georges";
            this.btnRefresh.Tooltip = "Georges";
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.pnlBookings);
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlMain.Location = new global::System.Drawing.Point(215, 31);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new global::System.Drawing.Size(633, 455);
            this.pnlMain.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 12;
            // 
            // pnlBookings
            // 
            this.pnlBookings.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlBookings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBookings.Controls.Add(this.dgvCertificates);
            this.pnlBookings.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlBookings.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlBookings.Location = new global::System.Drawing.Point(0, 33);
            this.pnlBookings.Name = "pnlBookings";
            this.pnlBookings.Size = new global::System.Drawing.Size(633, 422);
            this.pnlBookings.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlBookings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBookings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBookings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBookings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBookings.Style.GradientAngle = 90;
            this.pnlBookings.TabIndex = 6;
            // 
            // dgvCertificates
            // 
            this.dgvCertificates.AllowExpandButtons = false;
            this.dgvCertificates.AllowUserToAddRows = false;
            this.dgvCertificates.AllowUserToChangeEditGrid = true;
            this.dgvCertificates.AllowUserToDeleteRows = false;
            this.dgvCertificates.AllowUserToResizeColumns = true;
            this.dgvCertificates.AllowUserToResizeRows = false;
            this.dgvCertificates.AutoGenerateColumns = false;
            this.dgvCertificates.BackgroundColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvCertificates.CanEditGrid = false;
            this.dgvCertificates.CanShowToolBar = true;
            this.dgvCertificates.ColumnHeaderVisible = true;
            this.dgvCertificates.DataMember = "";
            this.dgvCertificates.DataSource = this.bsCertificates;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Tahoma", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCertificates.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCertificates.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvCertificates.EditGrid = false;
            this.dgvCertificates.EnableButtonNewInBar = true;
            this.dgvCertificates.EnableButtonSupprInBar = true;
            this.dgvCertificates.EnableWaitAnim = false;
            this.dgvCertificates.GridColor = global::System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvCertificates.Location = new global::System.Drawing.Point(0, 0);
            this.dgvCertificates.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvCertificates.MultiSelect = true;
            this.dgvCertificates.Name = "dgvBookings";
            this.dgvCertificates.RowHeadersVisible = true;
            this.dgvCertificates.SaveConfig = true;
            this.dgvCertificates.ShowColumnContextMenu = true;
            this.dgvCertificates.ShowToolBar = false;
            this.dgvCertificates.Size = new global::System.Drawing.Size(633, 422);
            this.dgvCertificates.SortString = null;
            this.dgvCertificates.StringAlphaNumeric = true;
            this.dgvCertificates.SupportFiltering = false;
            this.dgvCertificates.TabIndex = 1;
            this.dgvCertificates.TradContext = 0;
            this.dgvCertificates.VirtualMode = false;
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFilter.Controls.Add(this.dgvFilter);
            this.pnlFilter.Controls.Add(this.tsFilter);
            this.pnlFilter.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlFilter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new global::System.Drawing.Point(0, 33);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new global::System.Drawing.Size(633, 422);
            this.pnlFilter.Style.Alignment = global::System.Drawing.StringAlignment.Center;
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
            this.dgvFilter.BackgroundColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvFilter.CanEditGrid = false;
            this.dgvFilter.CanShowToolBar = true;
            this.dgvFilter.ColumnHeaderVisible = true;
            this.dgvFilter.DataMember = "";
            this.dgvFilter.DataSource = this.bsFilter;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Tahoma", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFilter.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFilter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvFilter.EditGrid = false;
            this.dgvFilter.EnableButtonNewInBar = true;
            this.dgvFilter.EnableButtonSupprInBar = true;
            this.dgvFilter.EnableWaitAnim = false;
            this.dgvFilter.GridColor = global::System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvFilter.Location = new global::System.Drawing.Point(0, 0);
            this.dgvFilter.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvFilter.MultiSelect = true;
            this.dgvFilter.Name = "dgvFilter";
            this.dgvFilter.RowHeadersVisible = true;
            this.dgvFilter.SaveConfig = true;
            this.dgvFilter.ShowColumnContextMenu = true;
            this.dgvFilter.ShowToolBar = false;
            this.dgvFilter.Size = new global::System.Drawing.Size(633, 399);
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
            this.tsFilter.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.tsFilter.ForeColor = global::System.Drawing.Color.Black;
            this.tsFilter.Location = new global::System.Drawing.Point(0, 399);
            this.tsFilter.Margin = new global::System.Windows.Forms.Padding(0);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.SelectedTab = this.tiFilter;
            this.tsFilter.Size = new global::System.Drawing.Size(633, 23);
            this.tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Tabs.Add(this.tiFilter);
            // 
            // tiFilter
            // 
            this.tiFilter.AttachedControl = this.dgvFilter;
            this.tiFilter.Name = "tiFilter";
            this.tiFilter.Text = "Filter";
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = global::System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.spTabStrip1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new global::System.Drawing.Font("Tahoma", 9f);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
                this.btnLevelFilter,
                this.btnLevelCertificates,
                this.btnLevelDown,
                this.btnLevelUp
            });
            this.spTabStrip1.Location = new global::System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new global::System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelCertificates;
            this.spTabStrip1.Size = new global::System.Drawing.Size(633, 33);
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
            this.btnLevelFilter.LevelText = "Projects";
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.SelectedElement = "";
            this.btnLevelFilter.SelectedElementColor = global::System.Drawing.Color.FromArgb(0, 76, 151);
            this.btnLevelFilter.SelectedGUID = "";
            this.btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.btnLevelFilter.Stretch = true;
            // 
            // btnLevelCertificates
            // 
            this.btnLevelCertificates.AttachedControl = this.pnlBookings;
            this.btnLevelCertificates.BeginGroup = true;
            this.btnLevelCertificates.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelCertificates.Checked = true;
            this.btnLevelCertificates.Icon = (global::System.Drawing.Icon)resources.GetObject("btnLevelBookings.Icon");
            this.btnLevelCertificates.LevelText = "Bookings";
            this.btnLevelCertificates.Name = "btnLevelBookings";
            this.btnLevelCertificates.SelectedElement = "";
            this.btnLevelCertificates.SelectedElementColor = global::System.Drawing.Color.FromArgb(0, 76, 151);
            this.btnLevelCertificates.SelectedGUID = "";
            this.btnLevelCertificates.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelCertificates.Stretch = true;
            // 
            // btnLevelDown
            // 
            this.btnLevelDown.BeginGroup = true;
            this.btnLevelDown.Image = (global::System.Drawing.Image)resources.GetObject("btnLevelDown.Image");
            this.btnLevelDown.Name = "btnLevelDown";
            this.btnLevelDown.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(global::System.Windows.Forms.Keys.Control | global::System.Windows.Forms.Keys.Left));
            this.btnLevelDown.Tag = "Down";
            this.btnLevelDown.Text = "Level down";
            this.btnLevelDown.Tooltip = "Level down";
            // 
            // btnLevelUp
            // 
            this.btnLevelUp.Image = (global::System.Drawing.Image)resources.GetObject("btnLevelUp.Image");
            this.btnLevelUp.Name = "btnLevelUp";
            this.btnLevelUp.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(global::System.Windows.Forms.Keys.Control | global::System.Windows.Forms.Keys.Up));
            this.btnLevelUp.Tag = "Up";
            this.btnLevelUp.Text = "Level up";
            this.btnLevelUp.Tooltip = "Level up";
            // 
            // stockCertificatesStatesSelector
            // 
            this.stockCertificatesStatesSelector.GlobalItem = false;
            this.stockCertificatesStatesSelector.MultiSelection = false;
            this.stockCertificatesStatesSelector.Name = "stockCertificatesStatesSelector";
            this.stockCertificatesStatesSelector.ReadOnly = false;
            this.stockCertificatesStatesSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockCertificatesStatesSelector.Value = ZalneBex.Enums.Stock.CertificateStateFilter.All;
            // 
            // FormStockCertificates
            // 
            base.ActiveKey2 = false;
            base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.LabelKey1 = "Climat";
            base.Name = "FormStockCertificates";
            base.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Visible;
            base.Size = new global::System.Drawing.Size(1063, 590);
            base.Title = "Bookings";
            base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteRight, 0);
            base.Controls.SetChildIndex(this.dockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteBottom, 0);
            base.Controls.SetChildIndex(this.dockSiteTop, 0);
            base.Controls.SetChildIndex(this.tsButtonBar, 0);
            base.Controls.SetChildIndex(this.pnlRecherche, 0);
            base.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCertificates)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlBookings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCertificates)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
