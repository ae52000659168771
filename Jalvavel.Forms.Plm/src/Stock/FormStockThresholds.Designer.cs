namespace Jalvavel.Forms.Plm.Stock
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public class FormStockThresholds : global::Jalvavel.Forms.Data.FormStandardForApi
    {
        private global::System.ComponentModel.IContainer components;
        internal global::ElnoRa.SP_DataGridView dgvThresholds;
        internal global::DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal global::System.Windows.Forms.ImageList ilCheckBoxImages;
        internal global::System.Windows.Forms.BindingSource bsThresholds;
        private global::DevComponents.DotNetBar.PanelEx panelExLocalisation;
        internal global::DevComponents.DotNetBar.ButtonX btnApply;
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcLocation;
        private global::DevComponents.DotNetBar.LabelX lblLocation;
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcStorage;
        private global::DevComponents.DotNetBar.LabelX lblStorage;
        internal global::DevComponents.DotNetBar.Bar toolBarSelect;
        private global::DevComponents.DotNetBar.ItemContainer ItemContainerGrandeListe;
        internal global::DevComponents.DotNetBar.ButtonItem btnSelect;
        internal global::DevComponents.DotNetBar.ButtonItem btnUnSelect;
        internal global::DevComponents.DotNetBar.ButtonItem btnInvert;
        internal global::System.Windows.Forms.BindingSource bsStockArt;
        internal global::DevComponents.DotNetBar.ButtonX btnClear;
        public FormStockThresholds()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormStockThresholds));
            this.components = new global::System.ComponentModel.Container();
            this.dgvThresholds = new global::ElnoRa.SP_DataGridView();
            this.bsThresholds = new global::System.Windows.Forms.BindingSource(this.components);
            this.btnRefresh = new global::DevComponents.DotNetBar.ButtonItem();
            this.ilCheckBoxImages = new global::System.Windows.Forms.ImageList(this.components);
            this.panelExLocalisation = new global::DevComponents.DotNetBar.PanelEx();
            this.btnClear = new global::DevComponents.DotNetBar.ButtonX();
            this.btnApply = new global::DevComponents.DotNetBar.ButtonX();
            this.stbcLocation = new global::ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblLocation = new global::DevComponents.DotNetBar.LabelX();
            this.stbcStorage = new global::ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblStorage = new global::DevComponents.DotNetBar.LabelX();
            this.toolBarSelect = new global::DevComponents.DotNetBar.Bar();
            this.ItemContainerGrandeListe = new global::DevComponents.DotNetBar.ItemContainer();
            this.btnSelect = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnUnSelect = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnInvert = new global::DevComponents.DotNetBar.ButtonItem();
            this.bsStockArt = new global::System.Windows.Forms.BindingSource(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvThresholds)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsThresholds)).BeginInit();
            this.panelExLocalisation.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsStockArt)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new global::System.Drawing.Size(1093, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new global::System.Drawing.Size(1093, 30);
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlRecherche.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvThresholds);
            this.pnlPrincipal.Controls.Add(this.toolBarSelect);
            this.pnlPrincipal.Controls.Add(this.panelExLocalisation);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(1093, 528);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "ImportDataToastocks";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new global::System.Drawing.Size(1093, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 601);
            this.dockSiteBottom.Size = new global::System.Drawing.Size(1093, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 601);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new global::System.Drawing.Point(1093, 0);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 601);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(1093, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 601);
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(1093, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 601);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(1093, 0);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 601);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            this.ecCle0.TitleTradKey = "";
            // 
            // dgvThresholds
            // 
            this.dgvThresholds.AllowExpandButtons = false;
            this.dgvThresholds.AllowUserToAddRows = false;
            this.dgvThresholds.AllowUserToChangeEditGrid = true;
            this.dgvThresholds.AllowUserToDeleteRows = false;
            this.dgvThresholds.AllowUserToResizeColumns = true;
            this.dgvThresholds.AllowUserToResizeRows = false;
            this.dgvThresholds.AutoGenerateColumns = false;
            this.dgvThresholds.BackgroundColor = global::System.Drawing.Color.White;
            this.dgvThresholds.CanEditGrid = false;
            this.dgvThresholds.CanShowToolBar = true;
            this.dgvThresholds.ColumnHeaderVisible = true;
            this.dgvThresholds.DataMember = "";
            this.dgvThresholds.DataSource = this.bsThresholds;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvThresholds.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvThresholds.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvThresholds.EditGrid = false;
            this.dgvThresholds.EnableButtonNewInBar = true;
            this.dgvThresholds.EnableButtonSupprInBar = true;
            this.dgvThresholds.EnableWaitAnim = false;
            this.dgvThresholds.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvThresholds.Location = new global::System.Drawing.Point(1, 28);
            this.dgvThresholds.ManualConfigMode = false;
            this.dgvThresholds.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvThresholds.MultiSelect = true;
            this.dgvThresholds.Name = "dgvThresholds";
            this.dgvThresholds.OverridedParent = null;
            this.dgvThresholds.RowHeadersVisible = true;
            this.dgvThresholds.SaveConfig = true;
            this.dgvThresholds.ShowColumnContextMenu = true;
            this.dgvThresholds.ShowToolBar = false;
            this.dgvThresholds.Size = new global::System.Drawing.Size(713, 499);
            this.dgvThresholds.SortString = null;
            this.dgvThresholds.StringAlphaNumeric = true;
            this.dgvThresholds.SupportFiltering = false;
            this.dgvThresholds.SupportMove = false;
            this.dgvThresholds.TabIndex = 4;
            this.dgvThresholds.TradContext = 0;
            this.dgvThresholds.VirtualMode = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "barre";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(global::DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Tooltip = "Refresh";
            // 
            // ilCheckBoxImages
            // 
            this.ilCheckBoxImages.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBoxImages.ImageStream")));
            this.ilCheckBoxImages.TransparentColor = global::System.Drawing.Color.Transparent;
            this.ilCheckBoxImages.Images.SetKeyName(0, "");
            this.ilCheckBoxImages.Images.SetKeyName(1, "");
            this.ilCheckBoxImages.Images.SetKeyName(2, "");
            this.ilCheckBoxImages.Images.SetKeyName(3, "");
            // 
            // panelExLocalisation
            // 
            this.panelExLocalisation.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.panelExLocalisation.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExLocalisation.Controls.Add(this.btnClear);
            this.panelExLocalisation.Controls.Add(this.btnApply);
            this.panelExLocalisation.Controls.Add(this.stbcLocation);
            this.panelExLocalisation.Controls.Add(this.lblLocation);
            this.panelExLocalisation.Controls.Add(this.stbcStorage);
            this.panelExLocalisation.Controls.Add(this.lblStorage);
            this.panelExLocalisation.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.panelExLocalisation.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.panelExLocalisation.Location = new global::System.Drawing.Point(714, 1);
            this.panelExLocalisation.Name = "panelExLocalisation";
            this.panelExLocalisation.Size = new global::System.Drawing.Size(378, 526);
            this.panelExLocalisation.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.panelExLocalisation.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelExLocalisation.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelExLocalisation.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelExLocalisation.Style.GradientAngle = 90;
            this.panelExLocalisation.TabIndex = 0;
            // 
            // btnClear
            // 
            this.btnClear.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClear.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClear.FocusCuesEnabled = false;
            this.btnClear.Location = new global::System.Drawing.Point(144, 88);
            this.btnClear.Name = "btnClear";
            this.btnClear.Shape = new global::DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnClear.Size = new global::System.Drawing.Size(95, 31);
            this.btnClear.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.FocusCuesEnabled = false;
            this.btnApply.Location = new global::System.Drawing.Point(256, 88);
            this.btnApply.Name = "btnApply";
            this.btnApply.Shape = new global::DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnApply.Size = new global::System.Drawing.Size(95, 31);
            this.btnApply.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "Apply";
            // 
            // stbcLocation
            // 
            this.stbcLocation.BackColor = global::System.Drawing.Color.Transparent;
            this.stbcLocation.DisplayButton = true;
            this.stbcLocation.EnableButton = true;
            this.stbcLocation.ForbiddenChars = null;
            this.stbcLocation.Location = new global::System.Drawing.Point(144, 52);
            this.stbcLocation.ManageCompany = false;
            this.stbcLocation.MandatoryField = false;
            this.stbcLocation.Margin = new global::System.Windows.Forms.Padding(0);
            this.stbcLocation.MaxLength = 32767;
            this.stbcLocation.Name = "stbcLocation";
            this.stbcLocation.ReadOnly = false;
            this.stbcLocation.Size = new global::System.Drawing.Size(207, 22);
            this.stbcLocation.TabIndex = 1;
            this.stbcLocation.TitleTradKey = "Location";
            // 
            // lblLocation
            // 
            this.lblLocation.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new global::System.Drawing.Point(22, 52);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new global::System.Drawing.Size(118, 23);
            this.lblLocation.TabIndex = 11;
            this.lblLocation.Text = "Location";
            // 
            // stbcStorage
            // 
            this.stbcStorage.BackColor = global::System.Drawing.Color.Transparent;
            this.stbcStorage.DisplayButton = true;
            this.stbcStorage.EnableButton = true;
            this.stbcStorage.ForbiddenChars = null;
            this.stbcStorage.Location = new global::System.Drawing.Point(144, 23);
            this.stbcStorage.ManageCompany = false;
            this.stbcStorage.MandatoryField = false;
            this.stbcStorage.Margin = new global::System.Windows.Forms.Padding(0);
            this.stbcStorage.MaxLength = 32767;
            this.stbcStorage.Name = "stbcStorage";
            this.stbcStorage.ReadOnly = false;
            this.stbcStorage.Size = new global::System.Drawing.Size(207, 22);
            this.stbcStorage.TabIndex = 0;
            this.stbcStorage.TitleTradKey = "Storage";
            // 
            // lblStorage
            // 
            this.lblStorage.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblStorage.Location = new global::System.Drawing.Point(22, 23);
            this.lblStorage.Name = "lblStorage";
            this.lblStorage.Size = new global::System.Drawing.Size(118, 23);
            this.lblStorage.TabIndex = 9;
            this.lblStorage.Text = "Storage";
            // 
            // toolBarSelect
            // 
            this.toolBarSelect.AntiAlias = true;
            this.toolBarSelect.BackColor = global::System.Drawing.Color.Transparent;
            this.toolBarSelect.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.toolBarSelect.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.toolBarSelect.Font = new global::System.Drawing.Font("Trebuchet MS", 9F);
            this.toolBarSelect.IsMaximized = false;
            this.toolBarSelect.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.ItemContainerGrandeListe});
            this.toolBarSelect.Location = new global::System.Drawing.Point(1, 1);
            this.toolBarSelect.Margin = new global::System.Windows.Forms.Padding(0);
            this.toolBarSelect.Name = "toolBarSelect";
            this.toolBarSelect.RoundCorners = false;
            this.toolBarSelect.Size = new global::System.Drawing.Size(713, 27);
            this.toolBarSelect.Stretch = true;
            this.toolBarSelect.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.toolBarSelect.TabIndex = 98;
            this.toolBarSelect.TabStop = false;
            this.toolBarSelect.Text = "toolBarSelect";
            // 
            // ItemContainerGrandeListe
            // 
            this.ItemContainerGrandeListe.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.ItemContainerGrandeListe.BeginGroup = true;
            this.ItemContainerGrandeListe.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ItemContainerGrandeListe.Name = "ItemContainerGrandeListe";
            this.ItemContainerGrandeListe.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnSelect,
            this.btnUnSelect,
            this.btnInvert});
            this.ItemContainerGrandeListe.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.ItemContainerGrandeListe.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.ItemContainerGrandeListe.VerticalItemAlignment = global::DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSelect
            // 
            this.btnSelect.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnSelect.Icon")));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "Selectionner tout";
            this.btnSelect.Tooltip = "Selectionner tout";
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnUnSelect.Icon")));
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Text = "Dé-selectionner touts";
            this.btnUnSelect.Tooltip = "Dé-selectionner touts";
            // 
            // btnInvert
            // 
            this.btnInvert.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Text = "Inverser sélection";
            this.btnInvert.Tooltip = "Inverser sélection";
            // 
            // FormStockThresholds
            // 
            this.ActiveKey2 = false;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "ImportDataToastocks";
            this.Name = "FormStockThresholds";
            this.Size = new global::System.Drawing.Size(1093, 601);
            this.Title = "Préparation Stock";
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvThresholds)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsThresholds)).EndInit();
            this.panelExLocalisation.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsStockArt)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
