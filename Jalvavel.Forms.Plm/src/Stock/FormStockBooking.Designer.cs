namespace Jalvavel.Forms.Plm.Stock
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using DevComponents.DotNetBar;
	using ElnoRa;
	using DevComponents.DotNetBar.Controls;
	using ElnoRa.SelectTextBox;

	[DesignTimeVisible(false)]
	public class FormStockBooking : Jalvavel.Forms.Data.FormStandardForApi
	{
		private IContainer components;
		internal TabStrip tsGeneral;
		internal TabItem tiGeneral;
		internal PanelEx pnlGeneral;
		private GroupPanel gpTypeMateriau;
		private PanelEx panelEx11;
		internal TexteBoxMesure tbmWidth;
		internal LabelX lblWidth;
		internal LabelX lblLength;
		internal TexteBoxMesure tbmLength;
		internal SelectTextBoxControl stbcProject;
		internal LabelX lblProject;
		internal SelectTextBoxControl stbcContract;
		internal LabelX lblContract;
		internal SpIntegerInput iiBookingQuantity;
		internal LabelX lblBookingQuantity;
		internal SelectTextBoxControl stbcTreatment;
		internal LabelX lblTreatment;
		internal SelectTextBoxControl stbcMaterial;
		internal LabelX lblMaterial;
		internal SelectTextBoxControl stbcProfile;
		internal LabelX lblProfile;
		internal ValvoNia.UI.SpDateTimeInput dtiDate;
		internal LabelX lblDate;
		internal SelectTextBoxControl stbcLocation;
		internal LabelX lblLocation;
		internal SelectTextBoxControl stbcStorage;
		internal LabelX lblStorage;
		internal SelectTextBoxControl stbcTracking;
		internal LabelX lblTracability;
		internal SelectTextBoxControl stbcNesting;
		internal LabelX lblNesBon;
		internal SpIntegerInput iiAvailableQuantity;
		internal LabelX lblAvailableQuantity;
		private PanelEx panelEx2;
		internal SelectTextBoxControl stbcPlateOffcut;
		internal LabelX lblPlateOffcut;
		internal StockArticleSelector stockArticleSelector;
		internal SelectTextBoxControl stbcProduct;
		internal LabelX lblProduct;
		internal TabItem tiInformation;
		internal PanelEx pnlInfo;
		internal ElnoRa.CommentControl commentControl1;
		public FormStockBooking()
		{
			this.InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockBooking));
			this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
			this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
			this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
			this.gpTypeMateriau = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProduct = new DevComponents.DotNetBar.LabelX();
			this.stockArticleSelector = new global::Jalvavel.Forms.Plm.Stock.StockArticleSelector();
			this.stbcPlateOffcut = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblPlateOffcut = new DevComponents.DotNetBar.LabelX();
			this.iiAvailableQuantity = new ElnoRa.SpIntegerInput();
			this.lblAvailableQuantity = new DevComponents.DotNetBar.LabelX();
			this.stbcTracking = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblTracability = new DevComponents.DotNetBar.LabelX();
			this.dtiDate = new ValvoNia.UI.SpDateTimeInput();
			this.lblDate = new DevComponents.DotNetBar.LabelX();
			this.stbcLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblLocation = new DevComponents.DotNetBar.LabelX();
			this.stbcStorage = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblStorage = new DevComponents.DotNetBar.LabelX();
			this.tbmWidth = new ElnoRa.TexteBoxMesure();
			this.lblWidth = new DevComponents.DotNetBar.LabelX();
			this.lblLength = new DevComponents.DotNetBar.LabelX();
			this.tbmLength = new ElnoRa.TexteBoxMesure();
			this.stbcNesting = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblNesBon = new DevComponents.DotNetBar.LabelX();
			this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProject = new DevComponents.DotNetBar.LabelX();
			this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblContract = new DevComponents.DotNetBar.LabelX();
			this.iiBookingQuantity = new ElnoRa.SpIntegerInput();
			this.lblBookingQuantity = new DevComponents.DotNetBar.LabelX();
			this.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblTreatment = new DevComponents.DotNetBar.LabelX();
			this.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblMaterial = new DevComponents.DotNetBar.LabelX();
			this.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProfile = new DevComponents.DotNetBar.LabelX();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.panelEx11 = new DevComponents.DotNetBar.PanelEx();
			this.tiInformation = new DevComponents.DotNetBar.TabItem(this.components);
			this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
			this.commentControl1 = new ElnoRa.CommentControl();
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.pnlGeneral.SuspendLayout();
			this.gpTypeMateriau.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiAvailableQuantity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtiDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiBookingQuantity)).BeginInit();
			this.pnlInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsButtonBar
			// 
			this.tsButtonBar.Size = new System.Drawing.Size(940, 43);
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Size = new System.Drawing.Size(940, 30);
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
			this.pnlPrincipal.Controls.Add(this.pnlInfo);
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			this.pnlPrincipal.Controls.Add(this.tsGeneral);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
			this.pnlPrincipal.Size = new System.Drawing.Size(940, 553);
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
			this.lblCle0.Text = "DEPOT_BRUT";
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
			this.dockSiteTop.Size = new System.Drawing.Size(940, 0);
			// 
			// dockSiteBottom
			// 
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 626);
			this.dockSiteBottom.Size = new System.Drawing.Size(940, 0);
			// 
			// dockSiteLeft
			// 
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 626);
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.Location = new System.Drawing.Point(940, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 626);
			// 
			// toolBarDockSiteLeft
			// 
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 626);
			// 
			// toolBarDockSiteRight
			// 
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(940, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 626);
			// 
			// toolBarDockSiteTop
			// 
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(940, 0);
			// 
			// toolBarDockSiteBottom
			// 
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 626);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(940, 0);
			// 
			// ecCle0
			// 
			this.ecCle0.ManageCompany = true;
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
			this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
			this.tsGeneral.Size = new System.Drawing.Size(900, 27);
			this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
			this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.tsGeneral.TabIndex = 7;
			this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tsGeneral.Tabs.Add(this.tiGeneral);
			this.tsGeneral.Tabs.Add(this.tiInformation);
			this.tsGeneral.Text = "&Général";
			// 
			// tiGeneral
			// 
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "tiGeneral";
			this.tiGeneral.Text = "&Général";
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlGeneral.Controls.Add(this.gpTypeMateriau);
			this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new System.Drawing.Size(900, 486);
			this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 12;
			// 
			// gpTypeMateriau
			// 
			this.gpTypeMateriau.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gpTypeMateriau.BackColor = System.Drawing.Color.Transparent;
			this.gpTypeMateriau.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpTypeMateriau.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// 
			// 
			this.gpTypeMateriau.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpTypeMateriau.Style.BackColorGradientAngle = 90;
			this.gpTypeMateriau.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpTypeMateriau.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTypeMateriau.Style.BorderBottomWidth = 1;
			this.gpTypeMateriau.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpTypeMateriau.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTypeMateriau.Style.BorderLeftWidth = 1;
			this.gpTypeMateriau.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTypeMateriau.Style.BorderRightWidth = 1;
			this.gpTypeMateriau.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTypeMateriau.Style.BorderTopWidth = 1;
			this.gpTypeMateriau.Style.CornerDiameter = 4;
			this.gpTypeMateriau.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpTypeMateriau.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpTypeMateriau.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpTypeMateriau.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpTypeMateriau.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpTypeMateriau.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpTypeMateriau.TabIndex = 0;
			this.gpTypeMateriau.Controls.Add(this.stbcProduct);
			this.gpTypeMateriau.Controls.Add(this.lblProduct);
			this.gpTypeMateriau.Controls.Add(this.stockArticleSelector);
			this.gpTypeMateriau.Controls.Add(this.stbcPlateOffcut);
			this.gpTypeMateriau.Controls.Add(this.lblPlateOffcut);
			this.gpTypeMateriau.Controls.Add(this.iiAvailableQuantity);
			this.gpTypeMateriau.Controls.Add(this.lblAvailableQuantity);
			this.gpTypeMateriau.Controls.Add(this.stbcTracking);
			this.gpTypeMateriau.Controls.Add(this.lblTracability);
			this.gpTypeMateriau.Controls.Add(this.dtiDate);
			this.gpTypeMateriau.Controls.Add(this.lblDate);
			this.gpTypeMateriau.Controls.Add(this.stbcLocation);
			this.gpTypeMateriau.Controls.Add(this.lblLocation);
			this.gpTypeMateriau.Controls.Add(this.stbcStorage);
			this.gpTypeMateriau.Controls.Add(this.lblStorage);
			this.gpTypeMateriau.Controls.Add(this.tbmWidth);
			this.gpTypeMateriau.Controls.Add(this.lblWidth);
			this.gpTypeMateriau.Controls.Add(this.lblLength);
			this.gpTypeMateriau.Controls.Add(this.tbmLength);
			this.gpTypeMateriau.Controls.Add(this.stbcNesting);
			this.gpTypeMateriau.Controls.Add(this.lblNesBon);
			this.gpTypeMateriau.Controls.Add(this.stbcProject);
			this.gpTypeMateriau.Controls.Add(this.lblProject);
			this.gpTypeMateriau.Controls.Add(this.stbcContract);
			this.gpTypeMateriau.Controls.Add(this.lblContract);
			this.gpTypeMateriau.Controls.Add(this.iiBookingQuantity);
			this.gpTypeMateriau.Controls.Add(this.lblBookingQuantity);
			this.gpTypeMateriau.Controls.Add(this.stbcTreatment);
			this.gpTypeMateriau.Controls.Add(this.lblTreatment);
			this.gpTypeMateriau.Controls.Add(this.stbcMaterial);
			this.gpTypeMateriau.Controls.Add(this.lblMaterial);
			this.gpTypeMateriau.Controls.Add(this.stbcProfile);
			this.gpTypeMateriau.Controls.Add(this.lblProfile);
			this.gpTypeMateriau.Controls.Add(this.panelEx2);
			this.gpTypeMateriau.Controls.Add(this.panelEx11);
			this.gpTypeMateriau.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpTypeMateriau.Location = new System.Drawing.Point(15, 15);
			this.gpTypeMateriau.Name = "gpTypeMateriau";
			this.gpTypeMateriau.Size = new System.Drawing.Size(864, 450);
			// 
			// stbcProduct
			// 
			this.stbcProduct.BackColor = System.Drawing.Color.Transparent;
			this.stbcProduct.DisplayButton = true;
			this.stbcProduct.EnableButton = true;
			this.stbcProduct.ForbiddenChars = null;
			this.stbcProduct.Location = new System.Drawing.Point(147, 396);
			this.stbcProduct.ManageCompany = false;
			this.stbcProduct.MandatoryField = false;
			this.stbcProduct.Margin = new System.Windows.Forms.Padding(0);
			this.stbcProduct.MaxLength = 32767;
			this.stbcProduct.Name = "stbcProduct";
			this.stbcProduct.ReadOnly = false;
			this.stbcProduct.Size = new System.Drawing.Size(207, 22);
			this.stbcProduct.TabIndex = 60;
			this.stbcProduct.TitleTradKey = "CHOICE_PRODUCT";
			// 
			// lblProduct
			// 
			// 
			// 
			// 
			this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProduct.Location = new System.Drawing.Point(25, 396);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(118, 23);
			this.lblProduct.TabIndex = 59;
			this.lblProduct.Text = "CHOICE_PRODUCT";
			// 
			// stockArticleSelector
			// 
			this.stockArticleSelector.Location = new System.Drawing.Point(15, 55);
			this.stockArticleSelector.Name = "stockArticleSelector";
			this.stockArticleSelector.SelectedMode = Jalvavel.Forms.Plm.Stock.StockArticleSelector.StockArticleSelectorModes.Profile;
			this.stockArticleSelector.Size = new System.Drawing.Size(380, 30);
			this.stockArticleSelector.TabIndex = 57;
			// 
			// stbcPlateOffcut
			// 
			this.stbcPlateOffcut.BackColor = System.Drawing.Color.Transparent;
			this.stbcPlateOffcut.DisplayButton = true;
			this.stbcPlateOffcut.EnableButton = true;
			this.stbcPlateOffcut.ForbiddenChars = null;
			this.stbcPlateOffcut.Location = new System.Drawing.Point(527, 160);
			this.stbcPlateOffcut.ManageCompany = false;
			this.stbcPlateOffcut.MandatoryField = false;
			this.stbcPlateOffcut.Margin = new System.Windows.Forms.Padding(0);
			this.stbcPlateOffcut.MaxLength = 32767;
			this.stbcPlateOffcut.Name = "stbcPlateOffcut";
			this.stbcPlateOffcut.ReadOnly = false;
			this.stbcPlateOffcut.Size = new System.Drawing.Size(207, 22);
			this.stbcPlateOffcut.TabIndex = 35;
			this.stbcPlateOffcut.TitleTradKey = "CHOICE_SHEET_MATERIAL_REMAINDER";
			// 
			// lblPlateOffcut
			// 
			// 
			// 
			// 
			this.lblPlateOffcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPlateOffcut.Location = new System.Drawing.Point(405, 160);
			this.lblPlateOffcut.Name = "lblPlateOffcut";
			this.lblPlateOffcut.Size = new System.Drawing.Size(118, 23);
			this.lblPlateOffcut.TabIndex = 34;
			this.lblPlateOffcut.Text = "SHEET_REMAINDER";
			// 
			// iiAvailableQuantity
			// 
			// 
			// 
			// 
			this.iiAvailableQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiAvailableQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiAvailableQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.iiAvailableQuantity.InputMouseWheelEnabled = false;
			this.iiAvailableQuantity.IsInputReadOnly = true;
			this.iiAvailableQuantity.Location = new System.Drawing.Point(147, 370);
			this.iiAvailableQuantity.LockUpdateCheckedObject = true;
			this.iiAvailableQuantity.MaxValue = 99999;
			this.iiAvailableQuantity.MinValue = 0;
			this.iiAvailableQuantity.Name = "iiAvailableQuantity";
			this.iiAvailableQuantity.Size = new System.Drawing.Size(93, 20);
			this.iiAvailableQuantity.TabIndex = 27;
			this.iiAvailableQuantity.TabStop = false;
			// 
			// lblAvailableQuantity
			// 
			// 
			// 
			// 
			this.lblAvailableQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAvailableQuantity.Location = new System.Drawing.Point(25, 369);
			this.lblAvailableQuantity.Name = "lblAvailableQuantity";
			this.lblAvailableQuantity.Size = new System.Drawing.Size(116, 23);
			this.lblAvailableQuantity.TabIndex = 26;
			this.lblAvailableQuantity.Text = "AVAILABLE_QUANTITY";
			// 
			// stbcTracking
			// 
			this.stbcTracking.BackColor = System.Drawing.Color.Transparent;
			this.stbcTracking.DisplayButton = true;
			this.stbcTracking.EnableButton = true;
			this.stbcTracking.ForbiddenChars = null;
			this.stbcTracking.Location = new System.Drawing.Point(147, 277);
			this.stbcTracking.ManageCompany = false;
			this.stbcTracking.MandatoryField = true;
			this.stbcTracking.Margin = new System.Windows.Forms.Padding(0);
			this.stbcTracking.MaxLength = 32767;
			this.stbcTracking.Name = "stbcTracking";
			this.stbcTracking.ReadOnly = false;
			this.stbcTracking.Size = new System.Drawing.Size(207, 22);
			this.stbcTracking.TabIndex = 13;
			this.stbcTracking.TitleTradKey = "TRACKABILITY";
			// 
			// lblTracability
			// 
			// 
			// 
			// 
			this.lblTracability.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTracability.Location = new System.Drawing.Point(25, 277);
			this.lblTracability.Name = "lblTracability";
			this.lblTracability.Size = new System.Drawing.Size(118, 22);
			this.lblTracability.TabIndex = 12;
			this.lblTracability.Text = "TRACKABILITY";
			// 
			// dtiDate
			// 
			// 
			// 
			// 
			this.dtiDate.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dtiDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dtiDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			this.dtiDate.ButtonDropDown.Visible = true;
			this.dtiDate.CustomFormat = "dd/MM/yyyy HH:mm";
			this.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			this.dtiDate.IsPopupCalendarOpen = false;
			this.dtiDate.Location = new System.Drawing.Point(147, 20);
			// 
			// 
			// 
			// 
			// 
			// 
			this.dtiDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dtiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.dtiDate.MonthCalendar.ClearButtonVisible = true;
			// 
			// 
			// 
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dtiDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
			this.dtiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			// 
			// 
			// 
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dtiDate.MonthCalendar.TodayButtonVisible = true;
			this.dtiDate.Name = "dtiDate";
			this.dtiDate.Size = new System.Drawing.Size(207, 20);
			this.dtiDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.dtiDate.TabIndex = 1;
			this.dtiDate.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
			// 
			// lblDate
			// 
			// 
			// 
			// 
			this.lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDate.Location = new System.Drawing.Point(25, 19);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(116, 23);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Date";
			// 
			// stbcLocation
			// 
			this.stbcLocation.BackColor = System.Drawing.Color.Transparent;
			this.stbcLocation.DisplayButton = true;
			this.stbcLocation.EnableButton = true;
			this.stbcLocation.ForbiddenChars = null;
			this.stbcLocation.Location = new System.Drawing.Point(527, 125);
			this.stbcLocation.ManageCompany = false;
			this.stbcLocation.MandatoryField = true;
			this.stbcLocation.Margin = new System.Windows.Forms.Padding(0);
			this.stbcLocation.MaxLength = 32767;
			this.stbcLocation.Name = "stbcLocation";
			this.stbcLocation.ReadOnly = false;
			this.stbcLocation.Size = new System.Drawing.Size(207, 22);
			this.stbcLocation.TabIndex = 23;
			this.stbcLocation.TitleTradKey = "LOCATION";
			// 
			// lblLocation
			// 
			// 
			// 
			// 
			this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLocation.Location = new System.Drawing.Point(405, 125);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(118, 23);
			this.lblLocation.TabIndex = 22;
			this.lblLocation.Text = "LOCATION";
			// 
			// stbcStorage
			// 
			this.stbcStorage.BackColor = System.Drawing.Color.Transparent;
			this.stbcStorage.DisplayButton = true;
			this.stbcStorage.EnableButton = true;
			this.stbcStorage.ForbiddenChars = null;
			this.stbcStorage.Location = new System.Drawing.Point(527, 90);
			this.stbcStorage.ManageCompany = false;
			this.stbcStorage.MandatoryField = true;
			this.stbcStorage.Margin = new System.Windows.Forms.Padding(0);
			this.stbcStorage.MaxLength = 32767;
			this.stbcStorage.Name = "stbcStorage";
			this.stbcStorage.ReadOnly = false;
			this.stbcStorage.Size = new System.Drawing.Size(207, 22);
			this.stbcStorage.TabIndex = 21;
			this.stbcStorage.TitleTradKey = "CB_STOCKAGE";
			// 
			// lblStorage
			// 
			// 
			// 
			// 
			this.lblStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblStorage.Location = new System.Drawing.Point(405, 90);
			this.lblStorage.Name = "lblStorage";
			this.lblStorage.Size = new System.Drawing.Size(118, 23);
			this.lblStorage.TabIndex = 20;
			this.lblStorage.Text = "CB_STOCKAGE";
			// 
			// tbmWidth
			// 
			this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
			this.tbmWidth.Location = new System.Drawing.Point(147, 230);
			this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmWidth.MaximumValue = 99999;
			this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWidth.Name = "tbmWidth";
			this.tbmWidth.Size = new System.Drawing.Size(133, 20);
			this.tbmWidth.TabIndex = 11;
			this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblWidth
			// 
			// 
			// 
			// 
			this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblWidth.Location = new System.Drawing.Point(25, 229);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(75, 23);
			this.lblWidth.TabIndex = 10;
			this.lblWidth.Text = "Largeur";
			// 
			// lblLength
			// 
			// 
			// 
			// 
			this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLength.Location = new System.Drawing.Point(25, 194);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(75, 23);
			this.lblLength.TabIndex = 8;
			this.lblLength.Text = "Longueur";
			// 
			// tbmLength
			// 
			this.tbmLength.BackColor = System.Drawing.Color.Transparent;
			this.tbmLength.Location = new System.Drawing.Point(147, 195);
			this.tbmLength.MandatoryField = true;
			this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
			this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmLength.MaximumValue = 99999;
			this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmLength.Name = "tbmLength";
			this.tbmLength.Size = new System.Drawing.Size(134, 20);
			this.tbmLength.TabIndex = 9;
			this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// stbcNesting
			// 
			this.stbcNesting.BackColor = System.Drawing.Color.Transparent;
			this.stbcNesting.DisplayButton = true;
			this.stbcNesting.EnableButton = true;
			this.stbcNesting.Enabled = false;
			this.stbcNesting.ForbiddenChars = null;
			this.stbcNesting.Location = new System.Drawing.Point(527, 55);
			this.stbcNesting.ManageCompany = false;
			this.stbcNesting.MandatoryField = false;
			this.stbcNesting.Margin = new System.Windows.Forms.Padding(0);
			this.stbcNesting.MaxLength = 32767;
			this.stbcNesting.Name = "stbcNesting";
			this.stbcNesting.ReadOnly = false;
			this.stbcNesting.Size = new System.Drawing.Size(207, 22);
			this.stbcNesting.TabIndex = 19;
			this.stbcNesting.TitleTradKey = "NESTING_OR_BOON";
			// 
			// lblNesBon
			// 
			// 
			// 
			// 
			this.lblNesBon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNesBon.Location = new System.Drawing.Point(405, 55);
			this.lblNesBon.Name = "lblNesBon";
			this.lblNesBon.Size = new System.Drawing.Size(118, 23);
			this.lblNesBon.TabIndex = 18;
			this.lblNesBon.Text = "NEST ou BON";
			// 
			// stbcProject
			// 
			this.stbcProject.BackColor = System.Drawing.Color.Transparent;
			this.stbcProject.DisplayButton = true;
			this.stbcProject.EnableButton = true;
			this.stbcProject.ForbiddenChars = null;
			this.stbcProject.Location = new System.Drawing.Point(527, 395);
			this.stbcProject.ManageCompany = false;
			this.stbcProject.MandatoryField = false;
			this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
			this.stbcProject.MaxLength = 32767;
			this.stbcProject.Name = "stbcProject";
			this.stbcProject.ReadOnly = false;
			this.stbcProject.Size = new System.Drawing.Size(207, 22);
			this.stbcProject.TabIndex = 17;
			this.stbcProject.TitleTradKey = "CB_PROJETS";
			// 
			// lblProject
			// 
			// 
			// 
			// 
			this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProject.Location = new System.Drawing.Point(405, 395);
			this.lblProject.Name = "lblProject";
			this.lblProject.Size = new System.Drawing.Size(118, 23);
			this.lblProject.TabIndex = 16;
			this.lblProject.Text = "CB_PROJETS";
			// 
			// stbcContract
			// 
			this.stbcContract.BackColor = System.Drawing.Color.Transparent;
			this.stbcContract.DisplayButton = true;
			this.stbcContract.EnableButton = true;
			this.stbcContract.ForbiddenChars = null;
			this.stbcContract.Location = new System.Drawing.Point(527, 20);
			this.stbcContract.ManageCompany = false;
			this.stbcContract.MandatoryField = false;
			this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
			this.stbcContract.MaxLength = 32767;
			this.stbcContract.Name = "stbcContract";
			this.stbcContract.ReadOnly = false;
			this.stbcContract.Size = new System.Drawing.Size(207, 22);
			this.stbcContract.TabIndex = 15;
			this.stbcContract.TitleTradKey = "CONTRACT_NUMBER";
			// 
			// lblContract
			// 
			// 
			// 
			// 
			this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContract.Location = new System.Drawing.Point(405, 20);
			this.lblContract.Name = "lblContract";
			this.lblContract.Size = new System.Drawing.Size(118, 23);
			this.lblContract.TabIndex = 14;
			this.lblContract.Text = "Contract number";
			// 
			// iiBookingQuantity
			// 
			this.iiBookingQuantity.AllowEmptyState = false;
			// 
			// 
			// 
			this.iiBookingQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiBookingQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiBookingQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.iiBookingQuantity.Location = new System.Drawing.Point(147, 335);
			this.iiBookingQuantity.LockUpdateCheckedObject = true;
			this.iiBookingQuantity.MaxValue = 99999;
			this.iiBookingQuantity.MinValue = 0;
			this.iiBookingQuantity.Name = "iiBookingQuantity";
			this.iiBookingQuantity.ShowUpDown = true;
			this.iiBookingQuantity.Size = new System.Drawing.Size(93, 20);
			this.iiBookingQuantity.TabIndex = 25;
			// 
			// lblBookingQuantity
			// 
			// 
			// 
			// 
			this.lblBookingQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBookingQuantity.Location = new System.Drawing.Point(25, 334);
			this.lblBookingQuantity.Name = "lblBookingQuantity";
			this.lblBookingQuantity.Size = new System.Drawing.Size(116, 23);
			this.lblBookingQuantity.TabIndex = 24;
			this.lblBookingQuantity.Text = "BOOKING_QUANTITY";
			// 
			// stbcTreatment
			// 
			this.stbcTreatment.BackColor = System.Drawing.Color.Transparent;
			this.stbcTreatment.DisplayButton = true;
			this.stbcTreatment.EnableButton = true;
			this.stbcTreatment.ForbiddenChars = null;
			this.stbcTreatment.Location = new System.Drawing.Point(147, 160);
			this.stbcTreatment.ManageCompany = false;
			this.stbcTreatment.MandatoryField = false;
			this.stbcTreatment.Margin = new System.Windows.Forms.Padding(0);
			this.stbcTreatment.MaxLength = 32767;
			this.stbcTreatment.Name = "stbcTreatment";
			this.stbcTreatment.ReadOnly = false;
			this.stbcTreatment.Size = new System.Drawing.Size(207, 22);
			this.stbcTreatment.TabIndex = 7;
			this.stbcTreatment.TitleTradKey = "TREATMENT";
			// 
			// lblTreatment
			// 
			// 
			// 
			// 
			this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTreatment.Location = new System.Drawing.Point(25, 160);
			this.lblTreatment.Name = "lblTreatment";
			this.lblTreatment.Size = new System.Drawing.Size(118, 23);
			this.lblTreatment.TabIndex = 6;
			this.lblTreatment.Text = "TREATMENT";
			// 
			// stbcMaterial
			// 
			this.stbcMaterial.BackColor = System.Drawing.Color.Transparent;
			this.stbcMaterial.DisplayButton = true;
			this.stbcMaterial.EnableButton = true;
			this.stbcMaterial.ForbiddenChars = null;
			this.stbcMaterial.Location = new System.Drawing.Point(147, 125);
			this.stbcMaterial.ManageCompany = false;
			this.stbcMaterial.MandatoryField = false;
			this.stbcMaterial.Margin = new System.Windows.Forms.Padding(0);
			this.stbcMaterial.MaxLength = 32767;
			this.stbcMaterial.Name = "stbcMaterial";
			this.stbcMaterial.ReadOnly = false;
			this.stbcMaterial.Size = new System.Drawing.Size(207, 22);
			this.stbcMaterial.TabIndex = 5;
			this.stbcMaterial.TitleTradKey = "CHOICE_MATERIAL";
			// 
			// lblMaterial
			// 
			// 
			// 
			// 
			this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblMaterial.Location = new System.Drawing.Point(25, 125);
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Size = new System.Drawing.Size(118, 23);
			this.lblMaterial.TabIndex = 4;
			this.lblMaterial.Text = "CHOICE_MATERIAL";
			// 
			// stbcProfile
			// 
			this.stbcProfile.BackColor = System.Drawing.Color.Transparent;
			this.stbcProfile.DisplayButton = true;
			this.stbcProfile.EnableButton = true;
			this.stbcProfile.ForbiddenChars = null;
			this.stbcProfile.Location = new System.Drawing.Point(147, 90);
			this.stbcProfile.ManageCompany = false;
			this.stbcProfile.MandatoryField = false;
			this.stbcProfile.Margin = new System.Windows.Forms.Padding(0);
			this.stbcProfile.MaxLength = 32767;
			this.stbcProfile.Name = "stbcProfile";
			this.stbcProfile.ReadOnly = false;
			this.stbcProfile.Size = new System.Drawing.Size(207, 22);
			this.stbcProfile.TabIndex = 3;
			this.stbcProfile.TitleTradKey = "CHOICE_PROFILE";
			// 
			// lblProfile
			// 
			// 
			// 
			// 
			this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProfile.Location = new System.Drawing.Point(25, 90);
			this.lblProfile.Name = "lblProfile";
			this.lblProfile.Size = new System.Drawing.Size(118, 23);
			this.lblProfile.TabIndex = 2;
			this.lblProfile.Text = "CHOICE_PROFILE";
			// 
			// panelEx2
			// 
			this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx2.Location = new System.Drawing.Point(15, 265);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(746, 3);
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 16;
			// 
			// panelEx11
			// 
			this.panelEx11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelEx11.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx11.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx11.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx11.Location = new System.Drawing.Point(15, 310);
			this.panelEx11.Name = "panelEx11";
			this.panelEx11.Size = new System.Drawing.Size(746, 3);
			this.panelEx11.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx11.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx11.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx11.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx11.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx11.Style.GradientAngle = 90;
			this.panelEx11.TabIndex = 16;
			// 
			// tiInformation
			// 
			this.tiInformation.AttachedControl = this.pnlInfo;
			this.tiInformation.Name = "tiInformation";
			this.tiInformation.Text = "COMMENT";
			// 
			// pnlInfo
			// 
			this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlInfo.Controls.Add(this.commentControl1);
			this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInfo.Location = new System.Drawing.Point(20, 47);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(900, 486);
			this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlInfo.Style.GradientAngle = 90;
			this.pnlInfo.TabIndex = 20;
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
			// FormStockBooking
			// 
			this.ActiveKey2 = false;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LabelKey1 = "DEPOT_BRUT";
			this.MinimumSize = new System.Drawing.Size(940, 626);
			this.Name = "FormStockBooking";
			this.Size = new System.Drawing.Size(940, 626);
			this.Title = "Compta";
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
			this.gpTypeMateriau.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iiAvailableQuantity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtiDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiBookingQuantity)).EndInit();
			this.pnlInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
