/*
 * Customer account editing form built entirely by the designer. Text boxes bind through one
 * binding source to CLI_* fields of a customer row, and the base form's key lookup is set to table
 * CLI, keyed on CLI_COD and showing CLI_NAM. A tab strip switches between the general panel, the
 * attachments list, the address editor and the contacts editor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Documents;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
	[DesignTimeVisible(false)]
	public sealed class FormCustomer : FormStandard
	{
		private System.ComponentModel.IContainer components;
		private GroupPanel gpAttr;
		internal SPTextBox tbCLI_VAT;
		internal SPTextBox tbCLI_ID1;
		private LabelX labelX2;
		internal SPTextBox tbCLI_ID2;
		private GroupPanel gpCust;
		internal SPTextBox tbCLI_COD;
		internal SPTextBox tbCLI_NAM;
		private LabelX labelX3;
		private LabelX labelX13;
		internal SPTextBox tbCLI_DES;
		private LabelX labelX1;
		/// <summary>
		/// Every CLI_* text box binds its Text here with OnPropertyChanged, so each edit is written
		/// to the current row at once.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsCustomerRow;
		/// <summary>
		/// AutoSelectAttachedControl shows only the selected tab's control; the four fill-docked
		/// panels overlap inside pnlPrincipal.
		/// </summary>
		internal TabStrip tsCustomer;
		internal TabItem tiInfo;
		internal PanelEx pnlGen;
		internal DocumentList dlAttachements;
		internal TabItem tiAttachements;
		internal TabItem tiAddresses;
		internal AddressEditor addressEditor;
		internal PanelEx pnlContacts;
		internal TabItem tiContacts;
		internal ContactEditor contactEditor;
		public FormCustomer()
		{
InitializeComponent();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		// Disposing the container also releases the binding source and tab items created with it.
		if (disposing)
		{
		if ((this.components != null))
		{
		this.components.Dispose();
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomer));
		this.bsCustomerRow = new System.Windows.Forms.BindingSource(this.components);
		this.tbCLI_COD = new ElnoRa.SPTextBox();
		this.gpCust = new DevComponents.DotNetBar.Controls.GroupPanel();
		this.tbCLI_VAT = new ElnoRa.SPTextBox();
		this.gpAttr = new DevComponents.DotNetBar.Controls.GroupPanel();
		this.tbCLI_ID2 = new ElnoRa.SPTextBox();
		this.tbCLI_ID1 = new ElnoRa.SPTextBox();
		this.tbCLI_NAM = new ElnoRa.SPTextBox();
		this.labelX3 = new DevComponents.DotNetBar.LabelX();
		this.labelX2 = new DevComponents.DotNetBar.LabelX();
		this.labelX13 = new DevComponents.DotNetBar.LabelX();
		this.tbCLI_DES = new ElnoRa.SPTextBox();
		this.labelX1 = new DevComponents.DotNetBar.LabelX();
		this.tsCustomer = new DevComponents.DotNetBar.TabStrip();
		this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
		this.pnlGen = new DevComponents.DotNetBar.PanelEx();
		this.tiAttachements = new DevComponents.DotNetBar.TabItem(this.components);
		this.dlAttachements = new ElnoRa.Data.Documents.DocumentList();
		this.tiAddresses = new DevComponents.DotNetBar.TabItem(this.components);
		this.addressEditor = new ElnoRa.Data.AddressEditor();
		this.tiContacts = new DevComponents.DotNetBar.TabItem(this.components);
		this.pnlContacts = new DevComponents.DotNetBar.PanelEx();
		this.contactEditor = new ElnoRa.Data.ContactEditor();
		((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
		this.pnlRecherche.SuspendLayout();
		this.pnlPrincipal.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.bsCustomerRow)).BeginInit();
		this.gpCust.SuspendLayout();
		this.gpAttr.SuspendLayout();
		this.pnlGen.SuspendLayout();
		this.pnlContacts.SuspendLayout();
		this.SuspendLayout();
		// tsButtonBar
		this.tsButtonBar.Size = new System.Drawing.Size(948, 43);
		// pnlRecherche
		this.pnlRecherche.Size = new System.Drawing.Size(948, 30);
		this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.pnlRecherche.Style.GradientAngle = 90;
		// pnlPrincipal
		this.pnlPrincipal.Controls.Add(this.pnlContacts);
		this.pnlPrincipal.Controls.Add(this.addressEditor);
		this.pnlPrincipal.Controls.Add(this.dlAttachements);
		this.pnlPrincipal.Controls.Add(this.pnlGen);
		this.pnlPrincipal.Controls.Add(this.tsCustomer);
		this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
		this.pnlPrincipal.Size = new System.Drawing.Size(948, 460);
		this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
					| DevComponents.DotNetBar.eBorderSide.Right));
		this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.pnlPrincipal.Style.GradientAngle = 90;
		// lblCle0
		this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblCle0.Text = "Compte Client";
		// lblCle1
		this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		// dockSiteTop
		this.dockSiteTop.Size = new System.Drawing.Size(948, 0);
		// dockSiteBottom
		this.dockSiteBottom.Location = new System.Drawing.Point(0, 533);
		this.dockSiteBottom.Size = new System.Drawing.Size(948, 0);
		// dockSiteLeft
		this.dockSiteLeft.Size = new System.Drawing.Size(0, 533);
		// dockSiteRight
		this.dockSiteRight.Location = new System.Drawing.Point(948, 0);
		this.dockSiteRight.Size = new System.Drawing.Size(0, 533);
		// toolBarDockSiteLeft
		this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 533);
		// toolBarDockSiteRight
		this.toolBarDockSiteRight.Location = new System.Drawing.Point(948, 0);
		this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 533);
		// toolBarDockSiteTop
		this.toolBarDockSiteTop.Size = new System.Drawing.Size(948, 0);
		// toolBarDockSiteBottom
		this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 533);
		this.toolBarDockSiteBottom.Size = new System.Drawing.Size(948, 0);
		// ecCle0
		this.ecCle0.AutoCreation = true;
		this.ecCle0.Champ = "CLI_NAM";
		this.ecCle0.ChampCle = "CLI_COD";
		this.ecCle0.Table = "CLI";
		this.ecCle0.Titre = "Compte Client";
		// bsCustomerRow
		this.bsCustomerRow.DataSource = typeof(NormeLin.Base.Customer.Customer_Row);
		// tbCLI_COD
		this.tbCLI_COD.BackColor = System.Drawing.Color.White;
		this.tbCLI_COD.Border.Class = "TextBoxBorder";
		this.tbCLI_COD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tbCLI_COD.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
		this.tbCLI_COD.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCustomerRow, "CLI_COD", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.tbCLI_COD.DisabledBackColor = System.Drawing.Color.White;
		this.tbCLI_COD.ForeColor = System.Drawing.Color.Black;
		this.tbCLI_COD.Location = new System.Drawing.Point(134, 67);
		this.tbCLI_COD.Name = "tbCLI_COD";
		this.tbCLI_COD.Size = new System.Drawing.Size(393, 20);
		this.tbCLI_COD.TabIndex = 2;
		// gpCust
		this.gpCust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
		this.gpCust.CanvasColor = System.Drawing.SystemColors.Control;
		this.gpCust.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.gpCust.Controls.Add(this.tbCLI_VAT);
		this.gpCust.Controls.Add(this.gpAttr);
		this.gpCust.Controls.Add(this.tbCLI_COD);
		this.gpCust.Controls.Add(this.tbCLI_NAM);
		this.gpCust.Controls.Add(this.labelX3);
		this.gpCust.Controls.Add(this.labelX2);
		this.gpCust.Controls.Add(this.labelX13);
		this.gpCust.Controls.Add(this.tbCLI_DES);
		this.gpCust.Controls.Add(this.labelX1);
		this.gpCust.DisabledBackColor = System.Drawing.Color.Empty;
		this.gpCust.Location = new System.Drawing.Point(15, 15);
		this.gpCust.Name = "gpCust";
		this.gpCust.Size = new System.Drawing.Size(875, 131);
		this.gpCust.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		this.gpCust.Style.BackColorGradientAngle = 90;
		this.gpCust.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.gpCust.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpCust.Style.BorderBottomWidth = 1;
		this.gpCust.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.gpCust.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpCust.Style.BorderLeftWidth = 1;
		this.gpCust.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpCust.Style.BorderRightWidth = 1;
		this.gpCust.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpCust.Style.BorderTopWidth = 1;
		this.gpCust.Style.CornerDiameter = 4;
		this.gpCust.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		this.gpCust.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		this.gpCust.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.gpCust.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		this.gpCust.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.gpCust.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.gpCust.TabIndex = 0;
		// tbCLI_VAT
		this.tbCLI_VAT.BackColor = System.Drawing.Color.White;
		this.tbCLI_VAT.Border.Class = "TextBoxBorder";
		this.tbCLI_VAT.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tbCLI_VAT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCustomerRow, "CLI_VAT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.tbCLI_VAT.DisabledBackColor = System.Drawing.Color.White;
		this.tbCLI_VAT.ForeColor = System.Drawing.Color.Black;
		this.tbCLI_VAT.Location = new System.Drawing.Point(134, 96);
		this.tbCLI_VAT.Name = "tbCLI_VAT";
		this.tbCLI_VAT.Size = new System.Drawing.Size(393, 20);
		this.tbCLI_VAT.TabIndex = 3;
		// gpAttr
		this.gpAttr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
		this.gpAttr.CanvasColor = System.Drawing.SystemColors.Control;
		this.gpAttr.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.gpAttr.Controls.Add(this.tbCLI_ID2);
		this.gpAttr.Controls.Add(this.tbCLI_ID1);
		this.gpAttr.DisabledBackColor = System.Drawing.Color.Empty;
		this.gpAttr.Location = new System.Drawing.Point(544, 6);
		this.gpAttr.Name = "gpAttr";
		this.gpAttr.Size = new System.Drawing.Size(322, 100);
		this.gpAttr.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		this.gpAttr.Style.BackColorGradientAngle = 90;
		this.gpAttr.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.gpAttr.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpAttr.Style.BorderBottomWidth = 1;
		this.gpAttr.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.gpAttr.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpAttr.Style.BorderLeftWidth = 1;
		this.gpAttr.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpAttr.Style.BorderRightWidth = 1;
		this.gpAttr.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.gpAttr.Style.BorderTopWidth = 1;
		this.gpAttr.Style.CornerDiameter = 4;
		this.gpAttr.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		this.gpAttr.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		this.gpAttr.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.gpAttr.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		this.gpAttr.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.gpAttr.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.gpAttr.TabIndex = 4;
		this.gpAttr.Text = "Attributs";
		// tbCLI_ID2
		this.tbCLI_ID2.BackColor = System.Drawing.Color.White;
		this.tbCLI_ID2.Border.Class = "TextBoxBorder";
		this.tbCLI_ID2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tbCLI_ID2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCustomerRow, "CLI_ID2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.tbCLI_ID2.DisabledBackColor = System.Drawing.Color.White;
		this.tbCLI_ID2.ForeColor = System.Drawing.Color.Black;
		this.tbCLI_ID2.Location = new System.Drawing.Point(8, 42);
		this.tbCLI_ID2.Name = "tbCLI_ID2";
		this.tbCLI_ID2.Size = new System.Drawing.Size(305, 20);
		this.tbCLI_ID2.TabIndex = 5;
		// tbCLI_ID1
		this.tbCLI_ID1.BackColor = System.Drawing.Color.White;
		this.tbCLI_ID1.Border.Class = "TextBoxBorder";
		this.tbCLI_ID1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tbCLI_ID1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCustomerRow, "CLI_ID1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.tbCLI_ID1.DisabledBackColor = System.Drawing.Color.White;
		this.tbCLI_ID1.ForeColor = System.Drawing.Color.Black;
		this.tbCLI_ID1.Location = new System.Drawing.Point(8, 13);
		this.tbCLI_ID1.Name = "tbCLI_ID1";
		this.tbCLI_ID1.Size = new System.Drawing.Size(305, 20);
		this.tbCLI_ID1.TabIndex = 4;
		// tbCLI_NAM
		this.tbCLI_NAM.BackColor = System.Drawing.Color.White;
		this.tbCLI_NAM.Border.Class = "TextBoxBorder";
		this.tbCLI_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tbCLI_NAM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
		this.tbCLI_NAM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCustomerRow, "CLI_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.tbCLI_NAM.DisabledBackColor = System.Drawing.Color.White;
		this.tbCLI_NAM.ForeColor = System.Drawing.Color.Black;
		this.tbCLI_NAM.Location = new System.Drawing.Point(134, 9);
		this.tbCLI_NAM.Name = "tbCLI_NAM";
		this.tbCLI_NAM.Size = new System.Drawing.Size(393, 20);
		this.tbCLI_NAM.TabIndex = 0;
		// labelX3
		this.labelX3.BackColor = System.Drawing.Color.Transparent;
		this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelX3.Location = new System.Drawing.Point(11, 35);
		this.labelX3.Name = "labelX3";
		this.labelX3.Size = new System.Drawing.Size(121, 23);
		this.labelX3.TabIndex = 2;
		this.labelX3.Text = "Code";
		// labelX2
		this.labelX2.BackColor = System.Drawing.Color.Transparent;
		this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelX2.Location = new System.Drawing.Point(11, 93);
		this.labelX2.Name = "labelX2";
		this.labelX2.Size = new System.Drawing.Size(121, 23);
		this.labelX2.TabIndex = 4;
		this.labelX2.Text = "Code Fiscal";
		// labelX13
		this.labelX13.BackColor = System.Drawing.Color.Transparent;
		this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelX13.Location = new System.Drawing.Point(11, 64);
		this.labelX13.Name = "labelX13";
		this.labelX13.Size = new System.Drawing.Size(121, 23);
		this.labelX13.TabIndex = 4;
		this.labelX13.Text = "Groupe de dispatch";
		// tbCLI_DES
		this.tbCLI_DES.BackColor = System.Drawing.Color.White;
		this.tbCLI_DES.Border.Class = "TextBoxBorder";
		this.tbCLI_DES.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tbCLI_DES.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCustomerRow, "CLI_DES", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.tbCLI_DES.DisabledBackColor = System.Drawing.Color.White;
		this.tbCLI_DES.ForeColor = System.Drawing.Color.Black;
		this.tbCLI_DES.Location = new System.Drawing.Point(134, 38);
		this.tbCLI_DES.Name = "tbCLI_DES";
		this.tbCLI_DES.Size = new System.Drawing.Size(393, 20);
		this.tbCLI_DES.TabIndex = 1;
		// labelX1
		this.labelX1.BackColor = System.Drawing.Color.Transparent;
		this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelX1.Location = new System.Drawing.Point(11, 6);
		this.labelX1.Name = "labelX1";
		this.labelX1.Size = new System.Drawing.Size(121, 23);
		this.labelX1.TabIndex = 0;
		this.labelX1.Text = "Compte Client";
		// tsCustomer
		this.tsCustomer.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
		this.tsCustomer.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
		this.tsCustomer.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
		this.tsCustomer.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
		this.tsCustomer.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
        new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
		this.tsCustomer.AutoSelectAttachedControl = true;
		this.tsCustomer.CanReorderTabs = false;
		this.tsCustomer.CloseButtonVisible = false;
		this.tsCustomer.Dock = System.Windows.Forms.DockStyle.Top;
		this.tsCustomer.ForeColor = System.Drawing.Color.Black;
		this.tsCustomer.Location = new System.Drawing.Point(20, 20);
		this.tsCustomer.Name = "tsCustomer";
		this.tsCustomer.SelectedTab = this.tiInfo;
		this.tsCustomer.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
		this.tsCustomer.Size = new System.Drawing.Size(908, 27);
		this.tsCustomer.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
		this.tsCustomer.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
		this.tsCustomer.TabIndex = 3;
		this.tsCustomer.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
		this.tsCustomer.Tabs.Add(this.tiInfo);
		this.tsCustomer.Tabs.Add(this.tiAttachements);
		this.tsCustomer.Tabs.Add(this.tiAddresses);
		this.tsCustomer.Tabs.Add(this.tiContacts);
		this.tsCustomer.Text = "tabStrip1";
		// tiInfo
		this.tiInfo.AttachedControl = this.pnlGen;
		this.tiInfo.Name = "tiInfo";
		this.tiInfo.Text = "Informations";
		// pnlGen
		this.pnlGen.CanvasColor = System.Drawing.SystemColors.Control;
		this.pnlGen.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.pnlGen.Controls.Add(this.gpCust);
		this.pnlGen.DisabledBackColor = System.Drawing.Color.Empty;
		this.pnlGen.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlGen.Location = new System.Drawing.Point(20, 47);
		this.pnlGen.Name = "pnlGen";
		this.pnlGen.Size = new System.Drawing.Size(908, 393);
		this.pnlGen.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.pnlGen.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.pnlGen.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.pnlGen.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.pnlGen.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.pnlGen.Style.GradientAngle = 90;
		this.pnlGen.TabIndex = 4;
		// tiAttachements
		this.tiAttachements.AttachedControl = this.dlAttachements;
		this.tiAttachements.Name = "tiAttachements";
		this.tiAttachements.Text = "Pièces jointes";
		// dlAttachements
		this.dlAttachements.DocLinkTable = null;
		this.dlAttachements.Dock = System.Windows.Forms.DockStyle.Fill;
		this.dlAttachements.Location = new System.Drawing.Point(20, 47);
		this.dlAttachements.Name = "dlAttachements";
		this.dlAttachements.SimpleMode = true;
		this.dlAttachements.Size = new System.Drawing.Size(908, 393);
		this.dlAttachements.TabIndex = 5;
		this.dlAttachements.ViewOnly = false;
		// tiAddresses
		this.tiAddresses.AttachedControl = this.addressEditor;
		this.tiAddresses.Name = "tiAddresses";
		this.tiAddresses.Text = "Adresses";
		// addressEditor
		this.addressEditor.DataSource = null;
		this.addressEditor.Dock = System.Windows.Forms.DockStyle.Fill;
		this.addressEditor.Location = new System.Drawing.Point(20, 47);
		this.addressEditor.Name = "addressEditor";
		this.addressEditor.Size = new System.Drawing.Size(908, 393);
		this.addressEditor.TabIndex = 6;
		// tiContacts
		this.tiContacts.AttachedControl = this.pnlContacts;
		this.tiContacts.Name = "tiContacts";
		this.tiContacts.Text = "Contacts";
		// pnlContacts
		this.pnlContacts.CanvasColor = System.Drawing.SystemColors.Control;
		this.pnlContacts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.pnlContacts.Controls.Add(this.contactEditor);
		this.pnlContacts.DisabledBackColor = System.Drawing.Color.Empty;
		this.pnlContacts.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlContacts.Location = new System.Drawing.Point(20, 47);
		this.pnlContacts.Name = "pnlContacts";
		this.pnlContacts.Size = new System.Drawing.Size(908, 393);
		this.pnlContacts.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.pnlContacts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.pnlContacts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.pnlContacts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.pnlContacts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.pnlContacts.Style.GradientAngle = 90;
		this.pnlContacts.TabIndex = 5;
		// contactEditor
		this.contactEditor.DataSource = null;
		this.contactEditor.Dock = System.Windows.Forms.DockStyle.Fill;
		this.contactEditor.Location = new System.Drawing.Point(0, 0);
		this.contactEditor.Name = "contactEditor";
		this.contactEditor.Size = new System.Drawing.Size(908, 393);
		this.contactEditor.TabIndex = 0;
		// FormCustomer
		this.ActiveKey2 = false;
		this.HelpId = 47;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.LabelKey1 = "Compte Client";
		this.MinimumSize = new System.Drawing.Size(948, 533);
		this.Name = "FormCustomer";
		this.Size = new System.Drawing.Size(948, 533);
		this.Titre = "Compte Client";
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
		((System.ComponentModel.ISupportInitialize)(this.bsCustomerRow)).EndInit();
		this.gpCust.ResumeLayout(false);
		this.gpAttr.ResumeLayout(false);
		this.pnlGen.ResumeLayout(false);
		this.pnlContacts.ResumeLayout(false);
		this.ResumeLayout(false);

		}
		#endregion
	}
}
