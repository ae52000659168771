namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockCertifyTrackings
    {
        // NOTE : Ce champ est nécessaire au Concepteur de composants
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockCertifyTrackings));
            this.pnlFill = new DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.documentListControl1 = new ElnoRa.Data.Documents.DocumentListControl();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cbCertificates = new ElnoRa.SpComboBox();
            this.lblCertificate = new DevComponents.DotNetBar.LabelX();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlCertificates = new DevComponents.DotNetBar.PanelEx();
            this.dgvTrackings = new ElnoRa.SP_DataGridView();
            this.toolBarSelect = new DevComponents.DotNetBar.Bar();
            this.containerControlGeneral = new DevComponents.DotNetBar.ItemContainer();
            this.btnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnInvert = new DevComponents.DotNetBar.ButtonItem();
            this.pnlTop = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCertificateType = new DevComponents.DotNetBar.LabelX();
            this.stbcCertificateType = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.tbxHeats = new ElnoRa.SPTextBox();
            this.lblHeatNumbers = new DevComponents.DotNetBar.LabelX();
            this.tbxNumber = new ElnoRa.SPTextBox();
            this.lblNumber = new DevComponents.DotNetBar.LabelX();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.dtiControlDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblControlDate = new DevComponents.DotNetBar.LabelX();
            this.dtiShippingDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblShippingDate = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.stbcSupplier = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.commentControl1 = new ElnoRa.CommentControl();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDocuments = new DevComponents.DotNetBar.TabItem(this.components);
            this.bsTracking = new System.Windows.Forms.BindingSource(this.components);
            this.ilCheckBoxImages = new System.Windows.Forms.ImageList(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.stbcCountry = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlFill.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlCertificates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrackings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiControlDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiShippingDate)).BeginInit();
            this.pnlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTracking)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1264, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1264, 30);
            // 
            // 
            // 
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
            this.pnlPrincipal.Controls.Add(this.pnlFill);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(1264, 619);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "aa";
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
            this.dockSiteTop.Size = new System.Drawing.Size(1264, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 692);
            this.dockSiteBottom.Size = new System.Drawing.Size(1264, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 692);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1264, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 692);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 692);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1264, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 692);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1264, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 692);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1264, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // pnlFill
            // 
            this.pnlFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFill.Controls.Add(this.panelEx3);
            this.pnlFill.Controls.Add(this.pnlGeneral);
            this.pnlFill.Controls.Add(this.pnlInfo);
            this.pnlFill.Controls.Add(this.tsGeneral);
            this.pnlFill.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(20, 20);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(1224, 579);
            // 
            // 
            // 
            this.pnlFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFill.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFill.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFill.Style.GradientAngle = 90;
            this.pnlFill.TabIndex = 28;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.documentListControl1);
            this.panelEx3.Controls.Add(this.panelEx1);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 27);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(1224, 552);
            // 
            // 
            // 
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 30;
            // 
            // documentListControl1
            // 
            this.documentListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentListControl1.Location = new System.Drawing.Point(0, 46);
            this.documentListControl1.Name = "documentListControl1";
            this.documentListControl1.SimpleMode = false;
            this.documentListControl1.Size = new System.Drawing.Size(1224, 506);
            this.documentListControl1.TabIndex = 1;
            this.documentListControl1.ViewOnly = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.cbCertificates);
            this.panelEx1.Controls.Add(this.lblCertificate);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1224, 46);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // cbCertificates
            // 
            this.cbCertificates.DisplayMember = "numberAndRecommended";
            this.cbCertificates.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCertificates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCertificates.ForeColor = System.Drawing.Color.Black;
            this.cbCertificates.FormattingEnabled = true;
            this.cbCertificates.ItemHeight = 14;
            this.cbCertificates.Location = new System.Drawing.Point(137, 13);
            this.cbCertificates.Name = "cbCertificates";
            this.cbCertificates.Size = new System.Drawing.Size(200, 20);
            this.cbCertificates.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCertificates.TabIndex = 1;
            this.cbCertificates.ValueMember = "certificatesTrackings";
            // 
            // lblCertificate
            // 
            // 
            // 
            // 
            this.lblCertificate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCertificate.Location = new System.Drawing.Point(17, 16);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(95, 15);
            this.lblCertificate.TabIndex = 0;
            this.lblCertificate.Text = "labelX1";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.pnlCertificates);
            this.pnlGeneral.Controls.Add(this.pnlTop);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(10);
            this.pnlGeneral.Size = new System.Drawing.Size(1224, 552);
            // 
            // 
            // 
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 0;
            // 
            // pnlCertificates
            // 
            this.pnlCertificates.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCertificates.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCertificates.Controls.Add(this.dgvTrackings);
            this.pnlCertificates.Controls.Add(this.toolBarSelect);
            this.pnlCertificates.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCertificates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCertificates.Location = new System.Drawing.Point(10, 199);
            this.pnlCertificates.Name = "pnlCertificates";
            this.pnlCertificates.Size = new System.Drawing.Size(1204, 343);
            // 
            // 
            // 
            this.pnlCertificates.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCertificates.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCertificates.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCertificates.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCertificates.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCertificates.Style.GradientAngle = 90;
            this.pnlCertificates.TabIndex = 40;
            // 
            // dgvTrackings
            // 
            this.dgvTrackings.AllowExpandButtons = false;
            this.dgvTrackings.AllowUserToAddRows = false;
            this.dgvTrackings.AllowUserToChangeEditGrid = true;
            this.dgvTrackings.AllowUserToDeleteRows = false;
            this.dgvTrackings.AllowUserToResizeColumns = true;
            this.dgvTrackings.AllowUserToResizeRows = false;
            this.dgvTrackings.AutoGenerateColumns = false;
            this.dgvTrackings.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvTrackings.CanEditGrid = false;
            this.dgvTrackings.CanShowToolBar = true;
            this.dgvTrackings.ColumnHeaderVisible = true;
            this.dgvTrackings.DataMember = "";
            this.dgvTrackings.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTrackings.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTrackings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTrackings.EditGrid = false;
            this.dgvTrackings.EnableButtonNewInBar = true;
            this.dgvTrackings.EnableButtonSupprInBar = true;
            this.dgvTrackings.EnableWaitAnim = false;
            this.dgvTrackings.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvTrackings.Location = new System.Drawing.Point(0, 27);
            this.dgvTrackings.Margin = new System.Windows.Forms.Padding(4);
            this.dgvTrackings.MultiSelect = true;
            this.dgvTrackings.Name = "dgvTrackings";
            this.dgvTrackings.RowHeadersVisible = true;
            this.dgvTrackings.SaveConfig = true;
            this.dgvTrackings.ShowColumnContextMenu = true;
            this.dgvTrackings.ShowToolBar = true;
            this.dgvTrackings.Size = new System.Drawing.Size(1204, 316);
            this.dgvTrackings.SortString = null;
            this.dgvTrackings.StringAlphaNumeric = true;
            this.dgvTrackings.SupportFiltering = false;
            this.dgvTrackings.TabIndex = 0;
            this.dgvTrackings.TradContext = 0;
            this.dgvTrackings.VirtualMode = false;
            // 
            // toolBarSelect
            // 
            this.toolBarSelect.AntiAlias = true;
            this.toolBarSelect.BackColor = System.Drawing.Color.Transparent;
            this.toolBarSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBarSelect.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.toolBarSelect.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolBarSelect.IsMaximized = false;
            this.toolBarSelect.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.containerControlGeneral});
            this.toolBarSelect.Location = new System.Drawing.Point(0, 0);
            this.toolBarSelect.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarSelect.Name = "toolBarSelect";
            this.toolBarSelect.RoundCorners = false;
            this.toolBarSelect.Size = new System.Drawing.Size(1204, 27);
            this.toolBarSelect.Stretch = true;
            this.toolBarSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarSelect.TabIndex = 73;
            this.toolBarSelect.TabStop = false;
            this.toolBarSelect.Text = "barTools";
            // 
            // containerControlGeneral
            // 
            // 
            // 
            // 
            this.containerControlGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.containerControlGeneral.BeginGroup = true;
            this.containerControlGeneral.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.containerControlGeneral.Name = "containerControlGeneral";
            this.containerControlGeneral.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelect,
            this.btnUnSelect,
            this.btnInvert});
            // 
            // 
            // 
            this.containerControlGeneral.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.containerControlGeneral.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.containerControlGeneral.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSelect
            // 
            this.btnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSelect.Icon")));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "buttonItem5";
            this.btnSelect.Tooltip = "buttonItem5";
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnSelect.Icon")));
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Text = "buttonItem4";
            this.btnUnSelect.Tooltip = "buttonItem4";
            // 
            // btnInvert
            // 
            this.btnInvert.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Text = "buttonItem3";
            this.btnInvert.Tooltip = "buttonItem3";
            // 
            // pnlTop
            // 
            this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTop.Controls.Add(this.groupPanel1);
            this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(10, 10);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.pnlTop.Size = new System.Drawing.Size(1204, 189);
            // 
            // 
            // 
            this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTop.Style.GradientAngle = 90;
            this.pnlTop.TabIndex = 44;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.stbcCountry);
            this.groupPanel1.Controls.Add(this.lblCertificateType);
            this.groupPanel1.Controls.Add(this.stbcCertificateType);
            this.groupPanel1.Controls.Add(this.tbxHeats);
            this.groupPanel1.Controls.Add(this.lblHeatNumbers);
            this.groupPanel1.Controls.Add(this.tbxNumber);
            this.groupPanel1.Controls.Add(this.lblNumber);
            this.groupPanel1.Controls.Add(this.btnApply);
            this.groupPanel1.Controls.Add(this.dtiControlDate);
            this.groupPanel1.Controls.Add(this.lblControlDate);
            this.groupPanel1.Controls.Add(this.dtiShippingDate);
            this.groupPanel1.Controls.Add(this.lblShippingDate);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.panelEx2);
            this.groupPanel1.Controls.Add(this.stbcSupplier);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(1204, 179);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            // 
            // lblCertificateType
            // 
            // 
            // 
            // 
            this.lblCertificateType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCertificateType.Location = new System.Drawing.Point(390, 64);
            this.lblCertificateType.Name = "lblCertificateType";
            this.lblCertificateType.Size = new System.Drawing.Size(118, 23);
            this.lblCertificateType.TabIndex = 14;
            this.lblCertificateType.Text = "lblCertificateType";
            // 
            // stbcCertificateType
            // 
            this.stbcCertificateType.BackColor = System.Drawing.Color.Transparent;
            this.stbcCertificateType.DisplayButton = true;
            this.stbcCertificateType.EnableButton = true;
            this.stbcCertificateType.ForbiddenChars = null;
            this.stbcCertificateType.Location = new System.Drawing.Point(512, 65);
            this.stbcCertificateType.ManageCompany = false;
            this.stbcCertificateType.MandatoryField = false;
            this.stbcCertificateType.Margin = new System.Windows.Forms.Padding(0);
            this.stbcCertificateType.MaxLength = 32767;
            this.stbcCertificateType.Name = "stbcCertificateType";
            this.stbcCertificateType.ReadOnly = false;
            this.stbcCertificateType.Size = new System.Drawing.Size(207, 22);
            this.stbcCertificateType.TabIndex = 15;
            this.stbcCertificateType.TitleTradKey = "lblCertificateType";
            // 
            // tbxHeats
            // 
            // 
            // 
            // 
            this.tbxHeats.Border.Class = "TextBoxBorder";
            this.tbxHeats.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxHeats.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxHeats.DisabledBackColor = System.Drawing.Color.White;
            this.tbxHeats.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxHeats.FocusHighlightEnabled = true;
            this.tbxHeats.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxHeats.Location = new System.Drawing.Point(138, 139);
            this.tbxHeats.Name = "tbxHeats";
            this.tbxHeats.Size = new System.Drawing.Size(207, 20);
            this.tbxHeats.TabIndex = 10;
            // 
            // lblHeatNumbers
            // 
            // 
            // 
            // 
            this.lblHeatNumbers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHeatNumbers.Location = new System.Drawing.Point(16, 138);
            this.lblHeatNumbers.Name = "lblHeatNumbers";
            this.lblHeatNumbers.Size = new System.Drawing.Size(118, 23);
            this.lblHeatNumbers.TabIndex = 9;
            this.lblHeatNumbers.Text = "lblHeatNumbers";
            // 
            // tbxNumber
            // 
            // 
            // 
            // 
            this.tbxNumber.Border.Class = "TextBoxBorder";
            this.tbxNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxNumber.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxNumber.FocusHighlightEnabled = true;
            this.tbxNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxNumber.Location = new System.Drawing.Point(138, 65);
            this.tbxNumber.Name = "tbxNumber";
            this.tbxNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxNumber.TabIndex = 4;
            // 
            // lblNumber
            // 
            // 
            // 
            // 
            this.lblNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNumber.Location = new System.Drawing.Point(16, 64);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(118, 23);
            this.lblNumber.TabIndex = 3;
            this.lblNumber.Text = "lblNumber";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.FocusCuesEnabled = false;
            this.btnApply.Location = new System.Drawing.Point(803, 128);
            this.btnApply.Name = "btnApply";
            this.btnApply.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnApply.Size = new System.Drawing.Size(95, 31);
            this.btnApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Ajouter";
            // 
            // dtiControlDate
            // 
            // 
            // 
            // 
            this.dtiControlDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiControlDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiControlDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiControlDate.ButtonDropDown.Visible = true;
            this.dtiControlDate.CustomFormat = "dd/MM/yyyy";
            this.dtiControlDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiControlDate.IsPopupCalendarOpen = false;
            this.dtiControlDate.Location = new System.Drawing.Point(512, 102);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dtiControlDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiControlDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiControlDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiControlDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiControlDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiControlDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiControlDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiControlDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiControlDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiControlDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiControlDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiControlDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiControlDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiControlDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiControlDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiControlDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiControlDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiControlDate.Name = "dtiControlDate";
            this.dtiControlDate.Size = new System.Drawing.Size(207, 20);
            this.dtiControlDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiControlDate.TabIndex = 8;
            this.dtiControlDate.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
            // 
            // lblControlDate
            // 
            // 
            // 
            // 
            this.lblControlDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblControlDate.Location = new System.Drawing.Point(390, 101);
            this.lblControlDate.Name = "lblControlDate";
            this.lblControlDate.Size = new System.Drawing.Size(116, 23);
            this.lblControlDate.TabIndex = 7;
            this.lblControlDate.Text = "lblControlDate";
            // 
            // dtiShippingDate
            // 
            // 
            // 
            // 
            this.dtiShippingDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiShippingDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiShippingDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiShippingDate.ButtonDropDown.Visible = true;
            this.dtiShippingDate.CustomFormat = "dd/MM/yyyy";
            this.dtiShippingDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiShippingDate.IsPopupCalendarOpen = false;
            this.dtiShippingDate.Location = new System.Drawing.Point(138, 102);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dtiShippingDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiShippingDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiShippingDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiShippingDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiShippingDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiShippingDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiShippingDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiShippingDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiShippingDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiShippingDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiShippingDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiShippingDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiShippingDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiShippingDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiShippingDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiShippingDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiShippingDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiShippingDate.Name = "dtiShippingDate";
            this.dtiShippingDate.Size = new System.Drawing.Size(207, 20);
            this.dtiShippingDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiShippingDate.TabIndex = 6;
            this.dtiShippingDate.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
            // 
            // lblShippingDate
            // 
            // 
            // 
            // 
            this.lblShippingDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShippingDate.Location = new System.Drawing.Point(16, 101);
            this.lblShippingDate.Name = "lblShippingDate";
            this.lblShippingDate.Size = new System.Drawing.Size(116, 23);
            this.lblShippingDate.TabIndex = 5;
            this.lblShippingDate.Text = "lblShippingDate";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(16, 16);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(118, 23);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "supplier";
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(15, 50);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(1051, 3);
            // 
            // 
            // 
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 2;
            // 
            // stbcSupplier
            // 
            this.stbcSupplier.BackColor = System.Drawing.Color.Transparent;
            this.stbcSupplier.DisplayButton = true;
            this.stbcSupplier.EnableButton = true;
            this.stbcSupplier.ForbiddenChars = null;
            this.stbcSupplier.Location = new System.Drawing.Point(138, 17);
            this.stbcSupplier.ManageCompany = false;
            this.stbcSupplier.MandatoryField = false;
            this.stbcSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.stbcSupplier.MaxLength = 32767;
            this.stbcSupplier.Name = "stbcSupplier";
            this.stbcSupplier.ReadOnly = false;
            this.stbcSupplier.Size = new System.Drawing.Size(207, 22);
            this.stbcSupplier.TabIndex = 1;
            this.stbcSupplier.TitleTradKey = "supplier";
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.commentControl1);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 27);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(1224, 552);
            // 
            // 
            // 
            this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 16;
            // 
            // commentControl1
            // 
            this.commentControl1.BackColor = System.Drawing.Color.White;
            this.commentControl1.Comment4Visible = false;
            this.commentControl1.Location = new System.Drawing.Point(13, 13);
            this.commentControl1.MinimumSize = new System.Drawing.Size(100, 52);
            this.commentControl1.Name = "commentControl1";
            this.commentControl1.Size = new System.Drawing.Size(672, 101);
            this.commentControl1.TabIndex = 3;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            // 
            // 
            // 
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(0, 0);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(1224, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 8;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInfo);
            this.tsGeneral.Tabs.Add(this.tiDocuments);
            this.tsGeneral.Text = "tabItem2";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "tabItem2";
            // 
            // tiInfo
            // 
            this.tiInfo.AttachedControl = this.pnlInfo;
            this.tiInfo.Name = "tiInfo";
            this.tiInfo.Text = "tabItem1";
            // 
            // tiDocuments
            // 
            this.tiDocuments.AttachedControl = this.panelEx3;
            this.tiDocuments.Name = "tiDocuments";
            this.tiDocuments.Text = "tabItem3";
            // 
            // ilCheckBoxImages
            // 
            this.ilCheckBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBoxImages.ImageStream")));
            this.ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCheckBoxImages.Images.SetKeyName(0, "MTKCheckBoxTrue.png");
            this.ilCheckBoxImages.Images.SetKeyName(1, "MTKCheckBoxFalse.png");
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(764, 63);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 23);
            this.labelX1.TabIndex = 19;
            this.labelX1.Text = "countryOfOrigin";
            // 
            // stbcCountry
            // 
            this.stbcCountry.BackColor = System.Drawing.Color.Transparent;
            this.stbcCountry.DisplayButton = true;
            this.stbcCountry.EnableButton = true;
            this.stbcCountry.ForbiddenChars = null;
            this.stbcCountry.Location = new System.Drawing.Point(886, 64);
            this.stbcCountry.ManageCompany = false;
            this.stbcCountry.MandatoryField = false;
            this.stbcCountry.Margin = new System.Windows.Forms.Padding(0);
            this.stbcCountry.MaxLength = 32767;
            this.stbcCountry.Name = "stbcCountry";
            this.stbcCountry.ReadOnly = false;
            this.stbcCountry.Size = new System.Drawing.Size(207, 22);
            this.stbcCountry.TabIndex = 20;
            this.stbcCountry.TitleTradKey = "countryOfOrigin";
            // 
            // FormStockCertifyTrackings
            // 
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "aa";
            this.MinimumSize = new System.Drawing.Size(1264, 692);
            this.Name = "FormStockUpdateCertificate";
            this.Size = new System.Drawing.Size(1264, 692);
            this.Title = "Certificats de matières";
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
            this.pnlFill.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlCertificates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrackings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiControlDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiShippingDate)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsTracking)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        internal DevComponents.DotNetBar.PanelEx pnlFill;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal ValvoNia.UI.SpDateTimeInput dtiShippingDate;
        internal DevComponents.DotNetBar.LabelX lblShippingDate;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcSupplier;
        internal DevComponents.DotNetBar.PanelEx pnlInfo;
        internal ElnoRa.CommentControl commentControl1;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiInfo;
        internal ValvoNia.UI.SpDateTimeInput dtiControlDate;
        internal DevComponents.DotNetBar.LabelX lblControlDate;
        internal System.Windows.Forms.BindingSource bsTracking;
        internal DevComponents.DotNetBar.ButtonX btnApply;
        internal ElnoRa.SPTextBox tbxNumber;
        private DevComponents.DotNetBar.LabelX lblNumber;
        internal System.Windows.Forms.ImageList ilCheckBoxImages;
        internal DevComponents.DotNetBar.TabItem tiDocuments;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        internal ElnoRa.Data.Documents.DocumentListControl documentListControl1;
        internal DevComponents.DotNetBar.PanelEx pnlCertificates;
        internal ElnoRa.SP_DataGridView dgvTrackings;
        internal DevComponents.DotNetBar.Bar toolBarSelect;
        private DevComponents.DotNetBar.ItemContainer containerControlGeneral;
        internal DevComponents.DotNetBar.ButtonItem btnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnUnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnInvert;
        internal DevComponents.DotNetBar.PanelEx pnlTop;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        internal ElnoRa.SpComboBox cbCertificates;
        internal DevComponents.DotNetBar.LabelX lblCertificate;
        internal ElnoRa.SPTextBox tbxHeats;
        private DevComponents.DotNetBar.LabelX lblHeatNumbers;
        private DevComponents.DotNetBar.LabelX lblCertificateType;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcCertificateType;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcCountry;
    }
}
