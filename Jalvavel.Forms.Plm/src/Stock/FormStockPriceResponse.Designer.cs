using Core = ValvoNia;
using ElnoRa;
using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Plm.Stock
{
	[System.ComponentModel.DesignTimeVisible(false)]
	public class FormStockPriceResponse : FormStandardForApi
	{
		private System.ComponentModel.IContainer components;

		//Form remplace Dispose pour nettoyer la liste des composants.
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

		public FormStockPriceResponse()
		{
			InitializeComponent();
		}

		//REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
		//Elle peut être modifiée en utilisant le Concepteur Windows Form.  
		//Ne la modifiez pas en utilisant l'éditeur de code.
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockPriceResponse));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
			this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
			this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
			this.pnlDetails = new DevComponents.DotNetBar.PanelEx();
			this.dgvDetails = new ElnoRa.SP_DataGridView();
			this.bsDetails = new System.Windows.Forms.BindingSource(this.components);
			this.toolBarSelect = new DevComponents.DotNetBar.Bar();
			this.icSelect = new DevComponents.DotNetBar.ItemContainer();
			this.btnSelect = new DevComponents.DotNetBar.ButtonItem();
			this.btnUnSelect = new DevComponents.DotNetBar.ButtonItem();
			this.btnInvert = new DevComponents.DotNetBar.ButtonItem();
			this.pnlResponses = new DevComponents.DotNetBar.PanelEx();
			this.dgvResponses = new ElnoRa.SP_DataGridView();
			this.bsResponses = new System.Windows.Forms.BindingSource(this.components);
			this.pnlTop = new DevComponents.DotNetBar.PanelEx();
            this.btnAutoSelect = new DevComponents.DotNetBar.ButtonX();
            this.cbAutoSelect = new ValvoNia.UI.SpComboBox();
            this.pnlSeparator = new DevComponents.DotNetBar.PanelEx();
            this.stbcUnit = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblUnit = new DevComponents.DotNetBar.LabelX();
			this.btnApply = new DevComponents.DotNetBar.ButtonX();
			this.stbcSupplier = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblSupplier = new DevComponents.DotNetBar.LabelX();
			this.tbSupplierReference = new ElnoRa.SPTextBox();
			this.lblSupplierReference = new DevComponents.DotNetBar.LabelX();
            this.ilCheckBoxImages = new System.Windows.Forms.ImageList(this.components);
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.ofdPriceResponseFile = new System.Windows.Forms.OpenFileDialog();
            this.btnCreateOrder = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).BeginInit();
            this.pnlResponses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResponses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResponses)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1500, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1500, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            // 
            // ecCle1
            // 
            this.ecCle1.TitleTradKey = "FormListeCde_CleRecherche";
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 800);
            this.dockSiteBottom.Size = new System.Drawing.Size(1500, 0);
            // 
            // lblCle1
            // 
            this.lblCle1.Text = "FormListeCde_CleRecherche";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(1500, 727);
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnImport,
            this.btnCreateOrder});
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1500, 0);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1500, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 800);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1500, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 800);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1500, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 800);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            this.ecCle0.ReadOnly = true;
            this.ecCle0.Size = new System.Drawing.Size(230, 20);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1500, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 800);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // lblCle0
            // 
            this.lblCle0.Text = "FormListeCde_CleAffichageEcran";
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 800);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            // 
            // btnImport
            // 
            this.btnImport.BeginGroup = true;
            this.btnImport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImport.Icon")));
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "btnImport";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(1460, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 7;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Text = "Generale";
            // 
            // tiGeneral
            // 
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Generale";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlGeneral.Controls.Add(this.pnlDetails);
            this.pnlGeneral.Controls.Add(this.pnlResponses);
            this.pnlGeneral.Controls.Add(this.pnlTop);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(1460, 660);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 11;
            // 
            // pnlDetails
            // 
            this.pnlDetails.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDetails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlDetails.Controls.Add(this.dgvDetails);
            this.pnlDetails.Controls.Add(this.toolBarSelect);
            this.pnlDetails.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 134);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(1460, 314);
            this.pnlDetails.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDetails.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDetails.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDetails.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlDetails.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDetails.Style.GradientAngle = 90;
            this.pnlDetails.TabIndex = 79;
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowExpandButtons = false;
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToChangeEditGrid = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AllowUserToResizeColumns = true;
            this.dgvDetails.AllowUserToResizeRows = false;
            this.dgvDetails.AutoGenerateColumns = false;
            this.dgvDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetails.CanEditGrid = false;
            this.dgvDetails.CanShowToolBar = false;
            this.dgvDetails.ColumnHeaderVisible = true;
            this.dgvDetails.DataMember = "";
            this.dgvDetails.DataSource = this.bsDetails;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetails.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.EditGrid = false;
            this.dgvDetails.EnableButtonNewInBar = false;
            this.dgvDetails.EnableButtonSupprInBar = false;
            this.dgvDetails.EnableWaitAnim = false;
            this.dgvDetails.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvDetails.Location = new System.Drawing.Point(0, 27);
            this.dgvDetails.ManualConfigMode = false;
            this.dgvDetails.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDetails.MultiSelect = true;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.OverridedParent = null;
            this.dgvDetails.RowHeadersVisible = true;
            this.dgvDetails.SaveConfig = false;
            this.dgvDetails.ShowColumnContextMenu = true;
            this.dgvDetails.ShowToolBar = true;
            this.dgvDetails.Size = new System.Drawing.Size(1460, 287);
            this.dgvDetails.SortString = null;
            this.dgvDetails.StringAlphaNumeric = true;
            this.dgvDetails.SupportFiltering = false;
            this.dgvDetails.SupportMove = false;
            this.dgvDetails.TabIndex = 5;
            this.dgvDetails.TradContext = 0;
            this.dgvDetails.VirtualMode = false;
            // 
            // bsDetails
            // 
            // 
            // toolBarSelect
            // 
            this.toolBarSelect.AntiAlias = true;
            this.toolBarSelect.BackColor = System.Drawing.Color.Transparent;
            this.toolBarSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBarSelect.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.toolBarSelect.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolBarSelect.IsMaximized = false;
            this.toolBarSelect.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icSelect});
            this.toolBarSelect.Location = new System.Drawing.Point(0, 0);
            this.toolBarSelect.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarSelect.Name = "toolBarSelect";
            this.toolBarSelect.RoundCorners = false;
            this.toolBarSelect.Size = new System.Drawing.Size(1460, 27);
            this.toolBarSelect.Stretch = true;
            this.toolBarSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.toolBarSelect.TabIndex = 75;
            this.toolBarSelect.TabStop = false;
            this.toolBarSelect.Text = "resultsToolbar";
            // 
            // icSelect
            // 
            this.icSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icSelect.BeginGroup = true;
            this.icSelect.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icSelect.Name = "icSelect";
            this.icSelect.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelect,
            this.btnUnSelect,
            this.btnInvert});
            this.icSelect.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icSelect.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icSelect.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSelect
            // 
            this.btnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSelect.Icon")));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "btnSelect";
            this.btnSelect.Tooltip = "btnSelect";
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnSelect.Icon")));
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Text = "btnUnSelect";
            this.btnUnSelect.Tooltip = "btnUnSelect";
            // 
            // btnInvert
            // 
            this.btnInvert.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Text = "btnInvert";
            this.btnInvert.Tooltip = "btnInvert";
            // 
            // pnlResponses
            // 
            this.pnlResponses.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlResponses.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlResponses.Controls.Add(this.dgvResponses);
            this.pnlResponses.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlResponses.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlResponses.Location = new System.Drawing.Point(0, 420);
            this.pnlResponses.Name = "pnlResponses";
            this.pnlResponses.Size = new System.Drawing.Size(1460, 240);
            this.pnlResponses.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlResponses.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlResponses.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlResponses.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlResponses.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlResponses.Style.GradientAngle = 90;
            this.pnlResponses.TabIndex = 79;
            // 
            // dgvResponses
            // 
            this.dgvResponses.AllowExpandButtons = false;
            this.dgvResponses.AllowUserToAddRows = false;
            this.dgvResponses.AllowUserToChangeEditGrid = false;
            this.dgvResponses.AllowUserToDeleteRows = false;
            this.dgvResponses.AllowUserToResizeColumns = true;
            this.dgvResponses.AllowUserToResizeRows = false;
            this.dgvResponses.AutoGenerateColumns = false;
            this.dgvResponses.BackgroundColor = System.Drawing.Color.White;
            this.dgvResponses.CanEditGrid = false;
            this.dgvResponses.CanShowToolBar = true;
            this.dgvResponses.ColumnHeaderVisible = true;
            this.dgvResponses.DataMember = "";
            this.dgvResponses.DataSource = this.bsResponses;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResponses.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvResponses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResponses.EditGrid = false;
            this.dgvResponses.EnableButtonNewInBar = false;
            this.dgvResponses.EnableButtonSupprInBar = false;
            this.dgvResponses.EnableWaitAnim = false;
            this.dgvResponses.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvResponses.Location = new System.Drawing.Point(0, 0);
            this.dgvResponses.ManualConfigMode = false;
            this.dgvResponses.Margin = new System.Windows.Forms.Padding(4);
            this.dgvResponses.MultiSelect = true;
            this.dgvResponses.Name = "dgvResponses";
            this.dgvResponses.OverridedParent = null;
            this.dgvResponses.RowHeadersVisible = true;
            this.dgvResponses.SaveConfig = false;
            this.dgvResponses.ShowColumnContextMenu = true;
            this.dgvResponses.ShowToolBar = true;
            this.dgvResponses.Size = new System.Drawing.Size(1460, 240);
            this.dgvResponses.SortString = null;
            this.dgvResponses.StringAlphaNumeric = true;
            this.dgvResponses.SupportFiltering = false;
            this.dgvResponses.SupportMove = false;
            this.dgvResponses.TabIndex = 6;
            this.dgvResponses.TradContext = 0;
            this.dgvResponses.VirtualMode = false;
            // 
            // bsResponses
            // 
            // 
            // pnlTop
            // 
            this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlTop.Controls.Add(this.btnAutoSelect);
            this.pnlTop.Controls.Add(this.cbAutoSelect);
            this.pnlTop.Controls.Add(this.pnlSeparator);
            this.pnlTop.Controls.Add(this.stbcUnit);
            this.pnlTop.Controls.Add(this.lblUnit);
            this.pnlTop.Controls.Add(this.btnApply);
            this.pnlTop.Controls.Add(this.stbcSupplier);
            this.pnlTop.Controls.Add(this.lblSupplier);
            this.pnlTop.Controls.Add(this.tbSupplierReference);
            this.pnlTop.Controls.Add(this.lblSupplierReference);
            this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1460, 134);
            this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTop.Style.GradientAngle = 90;
            this.pnlTop.TabIndex = 75;
            // 
            // btnAutoSelect
            // 
            this.btnAutoSelect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAutoSelect.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnAutoSelect.FocusCuesEnabled = false;
            this.btnAutoSelect.Location = new System.Drawing.Point(400, 93);
            this.btnAutoSelect.Name = "btnAutoSelect";
            this.btnAutoSelect.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnAutoSelect.Size = new System.Drawing.Size(164, 31);
            this.btnAutoSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnAutoSelect.TabIndex = 61;
            this.btnAutoSelect.Text = "btnAuto";
            // 
            // cbAutoSelect
            // 
            this.cbAutoSelect.DisplayMember = "FriendlyName";
            this.cbAutoSelect.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAutoSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAutoSelect.ForeColor = System.Drawing.Color.Black;
            this.cbAutoSelect.FormattingEnabled = true;
            this.cbAutoSelect.ItemHeight = 15;
            this.cbAutoSelect.Location = new System.Drawing.Point(18, 98);
            this.cbAutoSelect.Name = "cbAutoSelect";
            this.cbAutoSelect.Size = new System.Drawing.Size(370, 21);
            this.cbAutoSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cbAutoSelect.TabIndex = 60;
            this.cbAutoSelect.ValueMember = "Id";
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparator.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSeparator.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlSeparator.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSeparator.Location = new System.Drawing.Point(11, 83);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(1440, 3);
            this.pnlSeparator.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSeparator.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSeparator.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSeparator.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlSeparator.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSeparator.Style.GradientAngle = 90;
            this.pnlSeparator.TabIndex = 58;
            // 
            // stbcUnit
            // 
            this.stbcUnit.BackColor = System.Drawing.Color.Transparent;
            this.stbcUnit.DisplayButton = true;
            this.stbcUnit.EnableButton = true;
            this.stbcUnit.ForbiddenChars = null;
            this.stbcUnit.Location = new System.Drawing.Point(755, 14);
            this.stbcUnit.ManageCompany = false;
            this.stbcUnit.MandatoryField = false;
            this.stbcUnit.Margin = new System.Windows.Forms.Padding(0);
            this.stbcUnit.MaxLength = 32767;
            this.stbcUnit.Name = "stbcUnit";
            this.stbcUnit.ReadOnly = false;
            this.stbcUnit.Size = new System.Drawing.Size(207, 22);
            this.stbcUnit.TabIndex = 3;
            this.stbcUnit.TitleTradKey = "label16";
            // 
            // lblUnit
            // 
            // 
            // 
            // 
            this.lblUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnit.Location = new System.Drawing.Point(633, 14);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(118, 23);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "label16";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnApply.FocusCuesEnabled = false;
            this.btnApply.Location = new System.Drawing.Point(1016, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnApply.Size = new System.Drawing.Size(95, 31);
            this.btnApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "btnApply";
            // 
            // stbcSupplier
            // 
            this.stbcSupplier.BackColor = System.Drawing.Color.Transparent;
            this.stbcSupplier.DisplayButton = true;
            this.stbcSupplier.EnableButton = true;
            this.stbcSupplier.ForbiddenChars = null;
            this.stbcSupplier.Location = new System.Drawing.Point(140, 14);
            this.stbcSupplier.ManageCompany = false;
            this.stbcSupplier.MandatoryField = false;
            this.stbcSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.stbcSupplier.MaxLength = 32767;
            this.stbcSupplier.Name = "stbcSupplier";
            this.stbcSupplier.ReadOnly = false;
            this.stbcSupplier.Size = new System.Drawing.Size(207, 22);
            this.stbcSupplier.TabIndex = 1;
            this.stbcSupplier.TitleTradKey = "Supplier";
            // 
            // lblSupplier
            // 
            // 
            // 
            // 
            this.lblSupplier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSupplier.Location = new System.Drawing.Point(18, 14);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(118, 23);
            this.lblSupplier.TabIndex = 0;
            this.lblSupplier.Text = "Supplier";
            // 
            // tbSupplierReference
            // 
            // 
            // 
            // 
            this.tbSupplierReference.Border.Class = "TextBoxBorder";
            this.tbSupplierReference.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSupplierReference.DisabledBackColor = System.Drawing.Color.White;
            this.tbSupplierReference.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbSupplierReference.FocusHighlightEnabled = true;
            this.tbSupplierReference.Enabled = false;
            this.tbSupplierReference.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbSupplierReference.Location = new System.Drawing.Point(140, 50);
            this.tbSupplierReference.MaxLength = 128;
            this.tbSupplierReference.Name = "tbSupplierReference";
            this.tbSupplierReference.Size = new System.Drawing.Size(450, 20);
            this.tbSupplierReference.TabIndex = 5;
            // 
            // lblSupplierReference
            // 
            // 
            // 
            // 
            this.lblSupplierReference.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSupplierReference.Location = new System.Drawing.Point(18, 49);
            this.lblSupplierReference.Name = "lblSupplierReference";
            this.lblSupplierReference.Size = new System.Drawing.Size(118, 23);
            this.lblSupplierReference.TabIndex = 6;
            this.lblSupplierReference.Text = "Supplier reference";
            // 
            // ilCheckBoxImages
            // 
            this.ilCheckBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBoxImages.ImageStream")));
            this.ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCheckBoxImages.Images.SetKeyName(0, "admin_group_lock.ico");
            this.ilCheckBoxImages.Images.SetKeyName(1, "bookmarks_remove.ico");
            this.ilCheckBoxImages.Images.SetKeyName(2, "notify_complete.png");
            this.ilCheckBoxImages.Images.SetKeyName(3, "");
            // 
            // ofdPriceResponseFile
            // 
            this.ofdPriceResponseFile.DefaultExt = "xlsx";
            this.ofdPriceResponseFile.Filter = "*.ods|*.ods|*.xlsx|*.xlsx";
            this.ofdPriceResponseFile.Title = "OfdPriceResponseFile";
            // 
            // btnCreateOrder
            // 
            this.btnCreateOrder.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCreateOrder.Icon")));
            this.btnCreateOrder.Name = "btnCreateOrder";
            this.btnCreateOrder.Text = "btnCreateOrder";
            // 
            // FormStockPriceResponse
            // 
            this.LabelKey1 = "FormListeCde_CleAffichageEcran";
            this.LabelKey2 = "FormListeCde_CleRecherche";
            this.MinimumSize = new System.Drawing.Size(1500, 800);
            this.Name = "FormStockPriceResponse";
            this.Size = new System.Drawing.Size(1500, 800);
            this.Title = "Results";
            this.UseToolsMenuInButtonBar = true;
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
            this.pnlGeneral.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).EndInit();
            this.pnlResponses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResponses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResponses)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal SP_DataGridView dgvDetails;
        internal DevComponents.DotNetBar.PanelEx pnlTop;
        internal DevComponents.DotNetBar.PanelEx pnlResponses;
        internal DevComponents.DotNetBar.PanelEx pnlDetails;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcSupplier;
        internal DevComponents.DotNetBar.LabelX lblSupplier;
        internal SPTextBox tbSupplierReference;
        internal DevComponents.DotNetBar.LabelX lblSupplierReference;
        internal SP_DataGridView dgvResponses;
        internal System.Windows.Forms.BindingSource bsDetails;
        internal System.Windows.Forms.BindingSource bsResponses;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcUnit;
        internal DevComponents.DotNetBar.LabelX lblUnit;
        internal DevComponents.DotNetBar.ButtonX btnApply;
        internal System.Windows.Forms.ImageList ilCheckBoxImages;
        internal DevComponents.DotNetBar.Bar toolBarSelect;
		private DevComponents.DotNetBar.ItemContainer icSelect;
		internal DevComponents.DotNetBar.ButtonItem btnSelect;
		internal DevComponents.DotNetBar.ButtonItem btnUnSelect;
		internal DevComponents.DotNetBar.ButtonItem btnInvert;
		internal System.Windows.Forms.OpenFileDialog ofdPriceResponseFile;
        internal DevComponents.DotNetBar.ButtonItem btnImport;
        internal DevComponents.DotNetBar.ButtonItem btnCreateOrder;
		private DevComponents.DotNetBar.PanelEx pnlSeparator;
		internal DevComponents.DotNetBar.ButtonX btnAutoSelect;
		internal Core.UI.SpComboBox cbAutoSelect;
	}
}
