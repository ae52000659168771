using Core = ValvoNia;
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ValvoNia.Cad;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
	[System.ComponentModel.DesignTimeVisible(false)]
	public class FormStockOutput : FormStandardForApi
	{
		private System.ComponentModel.IContainer components;
		internal TabStrip tsGeneral;
		internal TabItem tiGeneral;
		internal PanelEx pnlGeneral;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPrincipal;
		internal SpIntegerInput iiAvailableQuantity;
		internal LabelX lblAvailableQuantity;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcTracking;
		internal Core.UI.SpDateTimeInput dtiDate;
		internal LabelX lblDate;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcLocation;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcStorage;
		internal ElnoRa.TexteBoxMesure tbmWidth;
		internal LabelX lblWidth;
		internal LabelX lblLength;
		internal ElnoRa.TexteBoxMesure tbmLength;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
		internal LabelX lblProject;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
		internal LabelX lblContract;
		internal SpIntegerInput iiOutputQuantity;
		internal LabelX lblOutputQuantity;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcTreatment;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcMaterial;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProfile;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbBooking;
		internal ElnoRa.TexteBoxMesure tbmScrapLength;
		internal LabelX lblScrapLength;
		internal ElnoRa.TexteBoxMesure tbmScrapWidth;
		internal LabelX lblScrapWidth;
		internal LabelX lblStorage;
		internal LabelX lblLocation;
		internal LabelX lblTreatment;
		internal LabelX lblMaterial;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcPlateOffcut;
		internal LabelX lblPlateOffcut;
		internal PanelEx pnlProjects;
		internal TabItem tiProjects;
		internal SP_DataGridView dgvProjects;
		private PanelEx panelEx1;
		internal ElnoRa.TexteBoxMesure tbmOutputWeight;
		internal LabelX lblOutputWeight;
		internal LabelX lblOffcutWeight;
		internal ElnoRa.TexteBoxMesure tbmOffcutWeight;
		internal ElnoRa.TexteBoxMesure tbmWeightToAllocate;
		internal LabelX lblWeightToAllocate;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcOffcutLocation;
		internal LabelX lblOffcutLocation;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcOffcutStorage;
		internal LabelX lblOffcutStorage;
		internal StockArticleSelector stockArticleSelector;
		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProduct;
		internal LabelX lblProduct;
		internal LabelX lblTracability;
		internal LabelX lblProfile;
		internal PanelEx pnlSplit1;
		internal PanelEx pnlSplit;
		internal SetDisplayUnitControl btnSetUnit;
		internal Bar toolBarAction;
		private ItemContainer itemContainer1;
		internal ButtonItem btnAllocateAll;

		public FormStockOutput()
		{
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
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

		//This method is required by the Windows Form Designer.
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockOutput));
			this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
			this.tiProjects = new DevComponents.DotNetBar.TabItem(this.components);
			this.pnlProjects = new DevComponents.DotNetBar.PanelEx();
			this.dgvProjects = new ElnoRa.SP_DataGridView();
			this.toolBarAction = new DevComponents.DotNetBar.Bar();
			this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
			this.btnAllocateAll = new DevComponents.DotNetBar.ButtonItem();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.lblOffcutWeight = new DevComponents.DotNetBar.LabelX();
			this.tbmOffcutWeight = new ElnoRa.TexteBoxMesure();
			this.tbmWeightToAllocate = new ElnoRa.TexteBoxMesure();
			this.lblWeightToAllocate = new DevComponents.DotNetBar.LabelX();
			this.tbmOutputWeight = new ElnoRa.TexteBoxMesure();
			this.lblOutputWeight = new DevComponents.DotNetBar.LabelX();
			this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
			this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
			this.groupPrincipal = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProduct = new DevComponents.DotNetBar.LabelX();
			this.stockArticleSelector = new Jalvavel.Forms.Plm.Stock.StockArticleSelector();
			this.stbcOffcutLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblOffcutLocation = new DevComponents.DotNetBar.LabelX();
			this.stbcOffcutStorage = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblOffcutStorage = new DevComponents.DotNetBar.LabelX();
			this.stbcPlateOffcut = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblPlateOffcut = new DevComponents.DotNetBar.LabelX();
			this.chbBooking = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.iiAvailableQuantity = new ElnoRa.SpIntegerInput();
			this.lblAvailableQuantity = new DevComponents.DotNetBar.LabelX();
			this.stbcTracking = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblTracability = new DevComponents.DotNetBar.LabelX();
			this.dtiDate = new Core.UI.SpDateTimeInput();
			this.lblDate = new DevComponents.DotNetBar.LabelX();
			this.stbcLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblLocation = new DevComponents.DotNetBar.LabelX();
			this.stbcStorage = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblStorage = new DevComponents.DotNetBar.LabelX();
			this.tbmScrapWidth = new ElnoRa.TexteBoxMesure();
			this.lblScrapWidth = new DevComponents.DotNetBar.LabelX();
			this.tbmScrapLength = new ElnoRa.TexteBoxMesure();
			this.lblScrapLength = new DevComponents.DotNetBar.LabelX();
			this.tbmWidth = new ElnoRa.TexteBoxMesure();
			this.lblWidth = new DevComponents.DotNetBar.LabelX();
			this.lblLength = new DevComponents.DotNetBar.LabelX();
			this.tbmLength = new ElnoRa.TexteBoxMesure();
			this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProject = new DevComponents.DotNetBar.LabelX();
			this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblContract = new DevComponents.DotNetBar.LabelX();
			this.iiOutputQuantity = new ElnoRa.SpIntegerInput();
			this.lblOutputQuantity = new DevComponents.DotNetBar.LabelX();
			this.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblTreatment = new DevComponents.DotNetBar.LabelX();
			this.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblMaterial = new DevComponents.DotNetBar.LabelX();
			this.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProfile = new DevComponents.DotNetBar.LabelX();
			this.pnlSplit = new DevComponents.DotNetBar.PanelEx();
			this.pnlSplit1 = new DevComponents.DotNetBar.PanelEx();
			this.btnSetUnit = new Jalvavel.Forms.Plm.Stock.SetDisplayUnitControl();
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.pnlProjects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBarAction)).BeginInit();
			this.panelEx1.SuspendLayout();
			this.pnlGeneral.SuspendLayout();
			this.groupPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiAvailableQuantity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtiDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiOutputQuantity)).BeginInit();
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
			this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom)
						| DevComponents.DotNetBar.eBorderSide.Right)));
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.pnlProjects);
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			this.pnlPrincipal.Controls.Add(this.tsGeneral);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
			this.pnlPrincipal.Size = new System.Drawing.Size(940, 592);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom)
						| DevComponents.DotNetBar.eBorderSide.Right)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Text = "Article";
			// 
			// ecCle0
			// 
			this.ecCle0.ManageCompany = true;
			// 
			// tsBtnTools
			// 
			this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSetUnit});
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dockSiteTop
			// 
			this.dockSiteTop.Size = new System.Drawing.Size(940, 0);
			// 
			// dockSiteBottom
			// 
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 665);
			this.dockSiteBottom.Size = new System.Drawing.Size(940, 0);
			// 
			// dockSiteLeft
			// 
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 665);
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.Location = new System.Drawing.Point(940, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 665);
			// 
			// toolBarDockSiteTop
			// 
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(940, 0);
			// 
			// toolBarDockSiteBottom
			// 
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 665);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(940, 0);
			// 
			// toolBarDockSiteLeft
			// 
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 665);
			// 
			// toolBarDockSiteRight
			// 
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(940, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 665);
			// 
			// tsGeneral
			// 
			this.tsGeneral.AutoSelectAttachedControl = true;
			this.tsGeneral.CanReorderTabs = true;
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
			this.tsGeneral.CloseButtonVisible = true;
			this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsGeneral.ForeColor = System.Drawing.Color.Black;
			this.tsGeneral.Location = new System.Drawing.Point(20, 20);
			this.tsGeneral.Name = "tsGeneral";
			this.tsGeneral.SelectedTab = this.tiProjects;
			this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.tsGeneral.Size = new System.Drawing.Size(900, 27);
			this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
			this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.tsGeneral.TabIndex = 7;
			this.tsGeneral.Tabs.Add(this.tiGeneral);
			this.tsGeneral.Tabs.Add(this.tiProjects);
			this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tsGeneral.Text = "Général";
			// 
			// tiProjects
			// 
			this.tiProjects.AttachedControl = this.pnlProjects;
			this.tiProjects.Name = "tiProjects";
			this.tiProjects.Text = "Affectation";
			// 
			// pnlProjects
			// 
			this.pnlProjects.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlProjects.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlProjects.Controls.Add(this.dgvProjects);
			this.pnlProjects.Controls.Add(this.toolBarAction);
			this.pnlProjects.Controls.Add(this.panelEx1);
			this.pnlProjects.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProjects.Location = new System.Drawing.Point(20, 47);
			this.pnlProjects.Name = "pnlProjects";
			this.pnlProjects.Size = new System.Drawing.Size(900, 525);
			this.pnlProjects.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlProjects.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlProjects.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlProjects.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlProjects.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlProjects.Style.GradientAngle = 90;
			this.pnlProjects.TabIndex = 8;
			// 
			// dgvProjects
			// 
			this.dgvProjects.AllowExpandButtons = false;
			this.dgvProjects.AllowUserToAddRows = true;
			this.dgvProjects.AllowUserToChangeEditGrid = true;
			this.dgvProjects.AllowUserToDeleteRows = true;
			this.dgvProjects.AllowUserToResizeColumns = true;
			this.dgvProjects.AllowUserToResizeRows = true;
			this.dgvProjects.AutoGenerateColumns = false;
			this.dgvProjects.BackgroundColor = System.Drawing.Color.White;
			this.dgvProjects.CanEditGrid = true;
			this.dgvProjects.CanShowToolBar = true;
			this.dgvProjects.ColumnHeaderVisible = true;
			this.dgvProjects.DataMember = "";
			this.dgvProjects.DataSource = null;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvProjects.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgvProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProjects.EditGrid = false;
			this.dgvProjects.EnableButtonNewInBar = true;
			this.dgvProjects.EnableButtonSupprInBar = true;
			this.dgvProjects.EnableWaitAnim = false;
			this.dgvProjects.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.dgvProjects.Location = new System.Drawing.Point(0, 132);
			this.dgvProjects.ManualConfigMode = false;
			this.dgvProjects.Margin = new System.Windows.Forms.Padding(4);
			this.dgvProjects.MultiSelect = true;
			this.dgvProjects.Name = "dgvProjects";
			this.dgvProjects.OverridedParent = null;
			this.dgvProjects.RowHeadersVisible = true;
			this.dgvProjects.SaveConfig = false;
			this.dgvProjects.ShowColumnContextMenu = false;
			this.dgvProjects.ShowToolBar = true;
			this.dgvProjects.Size = new System.Drawing.Size(900, 393);
			this.dgvProjects.SortString = null;
			this.dgvProjects.StringAlphaNumeric = true;
			this.dgvProjects.SupportFiltering = false;
			this.dgvProjects.SupportMove = false;
			this.dgvProjects.TabIndex = 49;
			this.dgvProjects.TradContext = 0;
			this.dgvProjects.VirtualMode = false;
			// 
			// toolBarAction
			// 
			this.toolBarAction.AntiAlias = true;
			this.toolBarAction.BackColor = System.Drawing.Color.Transparent;
			this.toolBarAction.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolBarAction.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.toolBarAction.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.toolBarAction.IsMaximized = false;
			this.toolBarAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
			this.toolBarAction.Location = new System.Drawing.Point(0, 105);
			this.toolBarAction.Margin = new System.Windows.Forms.Padding(0);
			this.toolBarAction.Name = "toolBarAction";
			this.toolBarAction.RoundCorners = false;
			this.toolBarAction.Size = new System.Drawing.Size(900, 27);
			this.toolBarAction.Stretch = true;
			this.toolBarAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.toolBarAction.TabIndex = 75;
			this.toolBarAction.TabStop = false;
			this.toolBarAction.Text = "barActions";
			// 
			// itemContainer1
			// 
			this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer1.BeginGroup = true;
			this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAllocateAll});
			this.itemContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnAllocateAll
			// 
			this.btnAllocateAll.BeginGroup = true;
			this.btnAllocateAll.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllocateAll.Icon")));
			this.btnAllocateAll.Name = "btnAllocateAll";
			this.btnAllocateAll.Text = "Allouer tout";
			this.btnAllocateAll.Tooltip = "Allouer tout";
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.lblOffcutWeight);
			this.panelEx1.Controls.Add(this.tbmOffcutWeight);
			this.panelEx1.Controls.Add(this.tbmWeightToAllocate);
			this.panelEx1.Controls.Add(this.lblWeightToAllocate);
			this.panelEx1.Controls.Add(this.tbmOutputWeight);
			this.panelEx1.Controls.Add(this.lblOutputWeight);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(900, 105);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 50;
			// 
			// lblOffcutWeight
			// 
			this.lblOffcutWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOffcutWeight.Location = new System.Drawing.Point(38, 66);
			this.lblOffcutWeight.Name = "lblOffcutWeight";
			this.lblOffcutWeight.Size = new System.Drawing.Size(176, 23);
			this.lblOffcutWeight.TabIndex = 58;
			this.lblOffcutWeight.Text = "Poids de la chute";
			// 
			// tbmOffcutWeight
			// 
			this.tbmOffcutWeight.BackColor = System.Drawing.Color.Transparent;
			this.tbmOffcutWeight.Location = new System.Drawing.Point(217, 67);
			this.tbmOffcutWeight.Margin = new System.Windows.Forms.Padding(0);
			this.tbmOffcutWeight.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmOffcutWeight.MaximumValue = 99999D;
			this.tbmOffcutWeight.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmOffcutWeight.Name = "tbmOffcutWeight";
			this.tbmOffcutWeight.ReadOnly = true;
			this.tbmOffcutWeight.Size = new System.Drawing.Size(133, 20);
			this.tbmOffcutWeight.SP_Type = Core.Base.Enums.MeasurementType.Weight;
			this.tbmOffcutWeight.SP_Type_Int = 1;
			this.tbmOffcutWeight.TabIndex = 57;
			this.tbmOffcutWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmOffcutWeight.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// tbmWeightToAllocate
			// 
			this.tbmWeightToAllocate.BackColor = System.Drawing.Color.Transparent;
			this.tbmWeightToAllocate.Location = new System.Drawing.Point(546, 66);
			this.tbmWeightToAllocate.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWeightToAllocate.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmWeightToAllocate.MaximumValue = 99999D;
			this.tbmWeightToAllocate.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWeightToAllocate.Name = "tbmWeightToAllocate";
			this.tbmWeightToAllocate.ReadOnly = true;
			this.tbmWeightToAllocate.Size = new System.Drawing.Size(134, 20);
			this.tbmWeightToAllocate.SP_Type = Core.Base.Enums.MeasurementType.Weight;
			this.tbmWeightToAllocate.SP_Type_Int = 1;
			this.tbmWeightToAllocate.TabIndex = 49;
			this.tbmWeightToAllocate.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWeightToAllocate.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblWeightToAllocate
			// 
			this.lblWeightToAllocate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblWeightToAllocate.Location = new System.Drawing.Point(388, 65);
			this.lblWeightToAllocate.Name = "lblWeightToAllocate";
			this.lblWeightToAllocate.Size = new System.Drawing.Size(155, 23);
			this.lblWeightToAllocate.TabIndex = 48;
			this.lblWeightToAllocate.Text = "Poids à affecter";
			// 
			// tbmOutputWeight
			// 
			this.tbmOutputWeight.BackColor = System.Drawing.Color.Transparent;
			this.tbmOutputWeight.Location = new System.Drawing.Point(217, 27);
			this.tbmOutputWeight.Margin = new System.Windows.Forms.Padding(0);
			this.tbmOutputWeight.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmOutputWeight.MaximumValue = 99999D;
			this.tbmOutputWeight.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmOutputWeight.Name = "tbmOutputWeight";
			this.tbmOutputWeight.ReadOnly = true;
			this.tbmOutputWeight.Size = new System.Drawing.Size(134, 20);
			this.tbmOutputWeight.SP_Type = Core.Base.Enums.MeasurementType.Weight;
			this.tbmOutputWeight.SP_Type_Int = 1;
			this.tbmOutputWeight.TabIndex = 49;
			this.tbmOutputWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmOutputWeight.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblOutputWeight
			// 
			this.lblOutputWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOutputWeight.Location = new System.Drawing.Point(38, 26);
			this.lblOutputWeight.Name = "lblOutputWeight";
			this.lblOutputWeight.Size = new System.Drawing.Size(176, 23);
			this.lblOutputWeight.TabIndex = 48;
			this.lblOutputWeight.Text = "Poids en sortie";
			// 
			// tiGeneral
			// 
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "tiGeneral";
			this.tiGeneral.Text = "Général";
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlGeneral.Controls.Add(this.groupPrincipal);
			this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new System.Drawing.Size(900, 525);
			this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 0;
			// 
			// groupPrincipal
			// 
			this.groupPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupPrincipal.BackColor = System.Drawing.Color.Transparent;
			this.groupPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPrincipal.Controls.Add(this.stbcProduct);
			this.groupPrincipal.Controls.Add(this.lblProduct);
			this.groupPrincipal.Controls.Add(this.stockArticleSelector);
			this.groupPrincipal.Controls.Add(this.stbcOffcutLocation);
			this.groupPrincipal.Controls.Add(this.lblOffcutLocation);
			this.groupPrincipal.Controls.Add(this.stbcOffcutStorage);
			this.groupPrincipal.Controls.Add(this.lblOffcutStorage);
			this.groupPrincipal.Controls.Add(this.stbcPlateOffcut);
			this.groupPrincipal.Controls.Add(this.lblPlateOffcut);
			this.groupPrincipal.Controls.Add(this.chbBooking);
			this.groupPrincipal.Controls.Add(this.iiAvailableQuantity);
			this.groupPrincipal.Controls.Add(this.lblAvailableQuantity);
			this.groupPrincipal.Controls.Add(this.stbcTracking);
			this.groupPrincipal.Controls.Add(this.lblTracability);
			this.groupPrincipal.Controls.Add(this.dtiDate);
			this.groupPrincipal.Controls.Add(this.lblDate);
			this.groupPrincipal.Controls.Add(this.stbcLocation);
			this.groupPrincipal.Controls.Add(this.lblLocation);
			this.groupPrincipal.Controls.Add(this.stbcStorage);
			this.groupPrincipal.Controls.Add(this.lblStorage);
			this.groupPrincipal.Controls.Add(this.tbmScrapWidth);
			this.groupPrincipal.Controls.Add(this.lblScrapWidth);
			this.groupPrincipal.Controls.Add(this.tbmScrapLength);
			this.groupPrincipal.Controls.Add(this.lblScrapLength);
			this.groupPrincipal.Controls.Add(this.tbmWidth);
			this.groupPrincipal.Controls.Add(this.lblWidth);
			this.groupPrincipal.Controls.Add(this.lblLength);
			this.groupPrincipal.Controls.Add(this.tbmLength);
			this.groupPrincipal.Controls.Add(this.stbcProject);
			this.groupPrincipal.Controls.Add(this.lblProject);
			this.groupPrincipal.Controls.Add(this.stbcContract);
			this.groupPrincipal.Controls.Add(this.lblContract);
			this.groupPrincipal.Controls.Add(this.iiOutputQuantity);
			this.groupPrincipal.Controls.Add(this.lblOutputQuantity);
			this.groupPrincipal.Controls.Add(this.stbcTreatment);
			this.groupPrincipal.Controls.Add(this.lblTreatment);
			this.groupPrincipal.Controls.Add(this.stbcMaterial);
			this.groupPrincipal.Controls.Add(this.lblMaterial);
			this.groupPrincipal.Controls.Add(this.stbcProfile);
			this.groupPrincipal.Controls.Add(this.lblProfile);
			this.groupPrincipal.Controls.Add(this.pnlSplit);
			this.groupPrincipal.Controls.Add(this.pnlSplit1);
			this.groupPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPrincipal.Location = new System.Drawing.Point(15, 15);
			this.groupPrincipal.Name = "groupPrincipal";
			this.groupPrincipal.Size = new System.Drawing.Size(864, 489);
			// 
			// 
			// 
			this.groupPrincipal.Style.BackColorGradientAngle = 90;
			this.groupPrincipal.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPrincipal.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPrincipal.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPrincipal.Style.BorderBottomWidth = 1;
			this.groupPrincipal.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPrincipal.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPrincipal.Style.BorderLeftWidth = 1;
			this.groupPrincipal.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPrincipal.Style.BorderRightWidth = 1;
			this.groupPrincipal.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPrincipal.Style.BorderTopWidth = 1;
			this.groupPrincipal.Style.CornerDiameter = 4;
			this.groupPrincipal.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPrincipal.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPrincipal.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPrincipal.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupPrincipal.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupPrincipal.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPrincipal.TabIndex = 0;
			// 
			// stbcProduct
			// 
			this.stbcProduct.BackColor = System.Drawing.Color.Transparent;
			this.stbcProduct.DisplayButton = true;
			this.stbcProduct.EnableButton = true;
			this.stbcProduct.ForbiddenChars = null;
			this.stbcProduct.Location = new System.Drawing.Point(147, 440);
			this.stbcProduct.ManageCompany = false;
			this.stbcProduct.MandatoryField = false;
			this.stbcProduct.Margin = new System.Windows.Forms.Padding(0);
			this.stbcProduct.MaxLength = 32767;
			this.stbcProduct.Name = "stbcProduct";
			this.stbcProduct.ReadOnly = false;
			this.stbcProduct.Size = new System.Drawing.Size(207, 22);
			this.stbcProduct.TabIndex = 4;
			this.stbcProduct.TitleTradKey = "Nuance";
			// 
			// lblProduct
			// 
			this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProduct.Location = new System.Drawing.Point(25, 440);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(118, 23);
			this.lblProduct.TabIndex = 57;
			this.lblProduct.Text = "Nuance";
			// 
			// stockArticleSelector
			// 
			this.stockArticleSelector.Location = new System.Drawing.Point(3, 55);
			this.stockArticleSelector.Name = "stockArticleSelector";
			this.stockArticleSelector.SelectedMode = Jalvavel.Forms.Plm.Stock.StockArticleSelector.StockArticleSelectorModes.Profile;
			this.stockArticleSelector.Size = new System.Drawing.Size(380, 30);
			this.stockArticleSelector.TabIndex = 2;
			// 
			// stbcOffcutLocation
			// 
			this.stbcOffcutLocation.BackColor = System.Drawing.Color.Transparent;
			this.stbcOffcutLocation.DisplayButton = true;
			this.stbcOffcutLocation.EnableButton = true;
			this.stbcOffcutLocation.ForbiddenChars = null;
			this.stbcOffcutLocation.Location = new System.Drawing.Point(601, 440);
			this.stbcOffcutLocation.ManageCompany = false;
			this.stbcOffcutLocation.MandatoryField = false;
			this.stbcOffcutLocation.Margin = new System.Windows.Forms.Padding(0);
			this.stbcOffcutLocation.MaxLength = 32767;
			this.stbcOffcutLocation.Name = "stbcOffcutLocation";
			this.stbcOffcutLocation.ReadOnly = false;
			this.stbcOffcutLocation.Size = new System.Drawing.Size(207, 22);
			this.stbcOffcutLocation.TabIndex = 21;
			this.stbcOffcutLocation.TitleTradKey = "Emplacement";
			// 
			// lblOffcutLocation
			// 
			this.lblOffcutLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOffcutLocation.Location = new System.Drawing.Point(405, 440);
			this.lblOffcutLocation.Name = "lblOffcutLocation";
			this.lblOffcutLocation.Size = new System.Drawing.Size(192, 23);
			this.lblOffcutLocation.TabIndex = 48;
			this.lblOffcutLocation.Text = "Emplacement de la chute";
			// 
			// stbcOffcutStorage
			// 
			this.stbcOffcutStorage.BackColor = System.Drawing.Color.Transparent;
			this.stbcOffcutStorage.DisplayButton = true;
			this.stbcOffcutStorage.EnableButton = true;
			this.stbcOffcutStorage.ForbiddenChars = null;
			this.stbcOffcutStorage.Location = new System.Drawing.Point(601, 405);
			this.stbcOffcutStorage.ManageCompany = false;
			this.stbcOffcutStorage.MandatoryField = false;
			this.stbcOffcutStorage.Margin = new System.Windows.Forms.Padding(0);
			this.stbcOffcutStorage.MaxLength = 32767;
			this.stbcOffcutStorage.Name = "stbcOffcutStorage";
			this.stbcOffcutStorage.ReadOnly = false;
			this.stbcOffcutStorage.Size = new System.Drawing.Size(207, 22);
			this.stbcOffcutStorage.TabIndex = 20;
			this.stbcOffcutStorage.TitleTradKey = "Stockage";
			// 
			// lblOffcutStorage
			// 
			this.lblOffcutStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOffcutStorage.Location = new System.Drawing.Point(405, 405);
			this.lblOffcutStorage.Name = "lblOffcutStorage";
			this.lblOffcutStorage.Size = new System.Drawing.Size(192, 23);
			this.lblOffcutStorage.TabIndex = 46;
			this.lblOffcutStorage.Text = "Stockage de la chute";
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
			this.stbcPlateOffcut.TabIndex = 14;
			this.stbcPlateOffcut.TitleTradKey = "Chute de plat";
			// 
			// lblPlateOffcut
			// 
			this.lblPlateOffcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPlateOffcut.Location = new System.Drawing.Point(405, 160);
			this.lblPlateOffcut.Name = "lblPlateOffcut";
			this.lblPlateOffcut.Size = new System.Drawing.Size(118, 23);
			this.lblPlateOffcut.TabIndex = 38;
			this.lblPlateOffcut.Text = "Chute de plat";
			// 
			// chbBooking
			// 
			this.chbBooking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbBooking.Location = new System.Drawing.Point(405, 20);
			this.chbBooking.Name = "chbBooking";
			this.chbBooking.Size = new System.Drawing.Size(229, 23);
			this.chbBooking.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.chbBooking.TabIndex = 9;
			this.chbBooking.Text = "Booking";
			// 
			// iiAvailableQuantity
			// 
			// 
			// 
			// 
			this.iiAvailableQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiAvailableQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.iiAvailableQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.iiAvailableQuantity.InputMouseWheelEnabled = false;
			this.iiAvailableQuantity.IsInputReadOnly = true;
			this.iiAvailableQuantity.Location = new System.Drawing.Point(147, 370);
			this.iiAvailableQuantity.LockUpdateCheckedObject = ((object)(true));
			this.iiAvailableQuantity.MaxValue = 99999;
			this.iiAvailableQuantity.MinValue = 0;
			this.iiAvailableQuantity.Name = "iiAvailableQuantity";
			this.iiAvailableQuantity.Size = new System.Drawing.Size(93, 20);
			this.iiAvailableQuantity.TabIndex = 17;
			this.iiAvailableQuantity.TabStop = false;
			// 
			// lblAvailableQuantity
			// 
			this.lblAvailableQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAvailableQuantity.Location = new System.Drawing.Point(25, 369);
			this.lblAvailableQuantity.Name = "lblAvailableQuantity";
			this.lblAvailableQuantity.Size = new System.Drawing.Size(116, 23);
			this.lblAvailableQuantity.TabIndex = 26;
			this.lblAvailableQuantity.Text = "Quantité dispo :";
			// 
			// stbcTracking
			// 
			this.stbcTracking.BackColor = System.Drawing.Color.Transparent;
			this.stbcTracking.DisplayButton = true;
			this.stbcTracking.EnableButton = true;
			this.stbcTracking.ForbiddenChars = null;
			this.stbcTracking.Location = new System.Drawing.Point(147, 278);
			this.stbcTracking.ManageCompany = false;
			this.stbcTracking.MandatoryField = true;
			this.stbcTracking.Margin = new System.Windows.Forms.Padding(0);
			this.stbcTracking.MaxLength = 32767;
			this.stbcTracking.Name = "stbcTracking";
			this.stbcTracking.ReadOnly = false;
			this.stbcTracking.Size = new System.Drawing.Size(207, 22);
			this.stbcTracking.TabIndex = 15;
			this.stbcTracking.TitleTradKey = "Référence";
			// 
			// lblTracability
			// 
			this.lblTracability.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTracability.Location = new System.Drawing.Point(25, 278);
			this.lblTracability.Name = "lblTracability";
			this.lblTracability.Size = new System.Drawing.Size(118, 22);
			this.lblTracability.TabIndex = 12;
			this.lblTracability.Text = "Référence";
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
			this.dtiDate.CustomFormat = "dd/MM/yyyy";
			this.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			this.dtiDate.IsPopupCalendarOpen = false;
			this.dtiDate.Location = new System.Drawing.Point(147, 20);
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
			this.dtiDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.dtiDate.TabIndex = 1;
			this.dtiDate.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
			// 
			// lblDate
			// 
			this.lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDate.Location = new System.Drawing.Point(25, 19);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(116, 23);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Date entrée :";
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
			this.stbcLocation.TabIndex = 13;
			this.stbcLocation.TitleTradKey = "Emplacement";
			// 
			// lblLocation
			// 
			this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLocation.Location = new System.Drawing.Point(405, 125);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(118, 23);
			this.lblLocation.TabIndex = 21;
			this.lblLocation.Text = "Emplacement";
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
			this.stbcStorage.TabIndex = 12;
			this.stbcStorage.TitleTradKey = "Stockage";
			// 
			// lblStorage
			// 
			this.lblStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblStorage.Location = new System.Drawing.Point(405, 90);
			this.lblStorage.Name = "lblStorage";
			this.lblStorage.Size = new System.Drawing.Size(118, 23);
			this.lblStorage.TabIndex = 19;
			this.lblStorage.Text = "Stockage";
			// 
			// tbmScrapWidth
			// 
			this.tbmScrapWidth.BackColor = System.Drawing.Color.Transparent;
			this.tbmScrapWidth.Location = new System.Drawing.Point(601, 370);
			this.tbmScrapWidth.Margin = new System.Windows.Forms.Padding(0);
			this.tbmScrapWidth.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmScrapWidth.MaximumValue = 99999D;
			this.tbmScrapWidth.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmScrapWidth.Name = "tbmScrapWidth";
			this.tbmScrapWidth.Size = new System.Drawing.Size(133, 20);
			this.tbmScrapWidth.TabIndex = 19;
			this.tbmScrapWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmScrapWidth.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblScrapWidth
			// 
			this.lblScrapWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblScrapWidth.Location = new System.Drawing.Point(405, 369);
			this.lblScrapWidth.Name = "lblScrapWidth";
			this.lblScrapWidth.Size = new System.Drawing.Size(176, 23);
			this.lblScrapWidth.TabIndex = 30;
			this.lblScrapWidth.Text = "Epaisseur de la chute :";
			// 
			// tbmScrapLength
			// 
			this.tbmScrapLength.BackColor = System.Drawing.Color.Transparent;
			this.tbmScrapLength.Location = new System.Drawing.Point(601, 335);
			this.tbmScrapLength.Margin = new System.Windows.Forms.Padding(0);
			this.tbmScrapLength.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmScrapLength.MaximumValue = 99999D;
			this.tbmScrapLength.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmScrapLength.Name = "tbmScrapLength";
			this.tbmScrapLength.Size = new System.Drawing.Size(133, 20);
			this.tbmScrapLength.TabIndex = 18;
			this.tbmScrapLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmScrapLength.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblScrapLength
			// 
			this.lblScrapLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblScrapLength.Location = new System.Drawing.Point(405, 334);
			this.lblScrapLength.Name = "lblScrapLength";
			this.lblScrapLength.Size = new System.Drawing.Size(176, 23);
			this.lblScrapLength.TabIndex = 28;
			this.lblScrapLength.Text = "Longueur de la chute :";
			// 
			// tbmWidth
			// 
			this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
			this.tbmWidth.Location = new System.Drawing.Point(147, 230);
			this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmWidth.MaximumValue = 99999D;
			this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWidth.Name = "tbmWidth";
			this.tbmWidth.Size = new System.Drawing.Size(133, 20);
			this.tbmWidth.TabIndex = 8;
			this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblWidth
			// 
			this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblWidth.Location = new System.Drawing.Point(25, 229);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(75, 23);
			this.lblWidth.TabIndex = 10;
			this.lblWidth.Text = "Epaisseur :";
			// 
			// lblLength
			// 
			this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLength.Location = new System.Drawing.Point(25, 194);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(75, 23);
			this.lblLength.TabIndex = 8;
			this.lblLength.Text = "Longueur :";
			// 
			// tbmLength
			// 
			this.tbmLength.BackColor = System.Drawing.Color.Transparent;
			this.tbmLength.Location = new System.Drawing.Point(147, 195);
			this.tbmLength.MandatoryField = true;
			this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
			this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmLength.MaximumValue = 99999D;
			this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmLength.Name = "tbmLength";
			this.tbmLength.Size = new System.Drawing.Size(134, 20);
			this.tbmLength.TabIndex = 7;
			this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// stbcProject
			// 
			this.stbcProject.BackColor = System.Drawing.Color.Transparent;
			this.stbcProject.DisplayButton = true;
			this.stbcProject.EnableButton = true;
			this.stbcProject.ForbiddenChars = null;
			this.stbcProject.Location = new System.Drawing.Point(527, 194);
			this.stbcProject.ManageCompany = false;
			this.stbcProject.MandatoryField = false;
			this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
			this.stbcProject.MaxLength = 32767;
			this.stbcProject.Name = "stbcProject";
			this.stbcProject.ReadOnly = false;
			this.stbcProject.Size = new System.Drawing.Size(207, 22);
			this.stbcProject.TabIndex = 11;
			this.stbcProject.TitleTradKey = "Affaire";
			// 
			// lblProject
			// 
			this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProject.Location = new System.Drawing.Point(405, 194);
			this.lblProject.Name = "lblProject";
			this.lblProject.Size = new System.Drawing.Size(118, 23);
			this.lblProject.TabIndex = 17;
			this.lblProject.Text = "Affaire :";
			// 
			// stbcContract
			// 
			this.stbcContract.BackColor = System.Drawing.Color.Transparent;
			this.stbcContract.DisplayButton = true;
			this.stbcContract.EnableButton = true;
			this.stbcContract.ForbiddenChars = null;
			this.stbcContract.Location = new System.Drawing.Point(527, 55);
			this.stbcContract.ManageCompany = false;
			this.stbcContract.MandatoryField = false;
			this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
			this.stbcContract.MaxLength = 32767;
			this.stbcContract.Name = "stbcContract";
			this.stbcContract.ReadOnly = false;
			this.stbcContract.Size = new System.Drawing.Size(207, 22);
			this.stbcContract.TabIndex = 10;
			this.stbcContract.TitleTradKey = "Contrat";
			// 
			// lblContract
			// 
			this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContract.Location = new System.Drawing.Point(405, 55);
			this.lblContract.Name = "lblContract";
			this.lblContract.Size = new System.Drawing.Size(118, 23);
			this.lblContract.TabIndex = 15;
			this.lblContract.Text = "Contrat :";
			// 
			// iiOutputQuantity
			// 
			this.iiOutputQuantity.AllowEmptyState = false;
			// 
			// 
			// 
			this.iiOutputQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiOutputQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.iiOutputQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.iiOutputQuantity.Location = new System.Drawing.Point(147, 335);
			this.iiOutputQuantity.LockUpdateCheckedObject = ((object)(true));
			this.iiOutputQuantity.MaxValue = 99999;
			this.iiOutputQuantity.MinValue = 0;
			this.iiOutputQuantity.Name = "iiOutputQuantity";
			this.iiOutputQuantity.ShowUpDown = true;
			this.iiOutputQuantity.Size = new System.Drawing.Size(93, 20);
			this.iiOutputQuantity.TabIndex = 16;
			// 
			// lblOutputQuantity
			// 
			this.lblOutputQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOutputQuantity.Location = new System.Drawing.Point(25, 334);
			this.lblOutputQuantity.Name = "lblOutputQuantity";
			this.lblOutputQuantity.Size = new System.Drawing.Size(116, 23);
			this.lblOutputQuantity.TabIndex = 24;
			this.lblOutputQuantity.Text = "Quantité sortie :";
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
			this.stbcTreatment.TabIndex = 6;
			this.stbcTreatment.TitleTradKey = "Traitements";
			// 
			// lblTreatment
			// 
			this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTreatment.Location = new System.Drawing.Point(25, 160);
			this.lblTreatment.Name = "lblTreatment";
			this.lblTreatment.Size = new System.Drawing.Size(118, 23);
			this.lblTreatment.TabIndex = 6;
			this.lblTreatment.Text = "Traitements";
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
			this.stbcMaterial.TitleTradKey = "Matière";
			// 
			// lblMaterial
			// 
			this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblMaterial.Location = new System.Drawing.Point(25, 125);
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Size = new System.Drawing.Size(118, 23);
			this.lblMaterial.TabIndex = 4;
			this.lblMaterial.Text = "Matière";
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
			this.stbcProfile.TitleTradKey = "Profil";
			// 
			// lblProfile
			// 
			this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProfile.Location = new System.Drawing.Point(25, 90);
			this.lblProfile.Name = "lblProfile";
			this.lblProfile.Size = new System.Drawing.Size(118, 23);
			this.lblProfile.TabIndex = 2;
			this.lblProfile.Text = "Profil";
			// 
			// pnlSplit
			// 
			this.pnlSplit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSplit.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSplit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlSplit.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSplit.Location = new System.Drawing.Point(15, 265);
			this.pnlSplit.Name = "pnlSplit";
			this.pnlSplit.Size = new System.Drawing.Size(728, 3);
			this.pnlSplit.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSplit.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSplit.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlSplit.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSplit.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSplit.Style.GradientAngle = 90;
			this.pnlSplit.TabIndex = 23;
			// 
			// pnlSplit1
			// 
			this.pnlSplit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSplit1.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSplit1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlSplit1.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSplit1.Location = new System.Drawing.Point(15, 310);
			this.pnlSplit1.Name = "pnlSplit1";
			this.pnlSplit1.Size = new System.Drawing.Size(728, 3);
			this.pnlSplit1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSplit1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSplit1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlSplit1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSplit1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSplit1.Style.GradientAngle = 90;
			this.pnlSplit1.TabIndex = 23;
			// 
			// btnSetUnit
			// 
			this.btnSetUnit.AutoExpandOnClick = true;
			this.btnSetUnit.BeginGroup = true;
			this.btnSetUnit.Category = "Other";
			this.btnSetUnit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSetUnit.Icon")));
			this.btnSetUnit.Name = "btnSetUnit";
			this.btnSetUnit.SelectedUnit = Core.Base.Enums.Unite.Undefined;
			this.btnSetUnit.Text = "Unité";
			// 
			// FormStockOutput
			// 
			this.ActiveKey2 = false;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LabelKey1 = "Article";
			this.MinimumSize = new System.Drawing.Size(940, 665);
			this.Name = "FormStockOutput";
			this.Size = new System.Drawing.Size(940, 665);
			this.Title = "Sortie une";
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
			this.pnlProjects.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvProjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBarAction)).EndInit();
			this.panelEx1.ResumeLayout(false);
			this.pnlGeneral.ResumeLayout(false);
			this.groupPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iiAvailableQuantity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtiDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiOutputQuantity)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
