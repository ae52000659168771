/*
 * Builds a stock price enquiry screen on FormStandardForApi, reusing its inherited search panel,
 * main panel, button bar and dock sites. InitializeComponent creates a three-tab strip whose
 * General, Information and Suppliers panels fill the same area of the main panel. It also adds two
 * items to the inherited tools menu. The shown code wires no events and loads no data.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Kept out of the designer's component list; the form is laid out in InitializeComponent and
    /// shown as a finished screen.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockPriceEnquiry : FormStandardForApi
    {
        /// <summary>
        /// Owns the three tab items, so disposing it releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// With AutoSelectAttachedControl, picking a tab brings its attached panel forward over the
        /// other two.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        private DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        /// <summary>
        /// Shows dd/MM/yyyy, with weeks starting Monday and a calendar offering Today and Clear.
        /// </summary>
        internal ValvoNia.UI.SpDateTimeInput dtiDeliveryDate;
        internal DevComponents.DotNetBar.LabelX lblDeliveryDate;
        /// <summary>
        /// The only field marked mandatory in this form; it is forced to upper case and capped at
        /// 80 characters.
        /// </summary>
        internal ElnoRa.SPTextBox tbxPriceEnquiryNumber;
        private DevComponents.DotNetBar.LabelX lblPriceEnquiryNumber;
        private DevComponents.DotNetBar.PanelEx pnlSeparator;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal DevComponents.DotNetBar.LabelX lblProject;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal DevComponents.DotNetBar.LabelX lblContract;
        private DevComponents.DotNetBar.TabItem tiSuppliers;
        internal DevComponents.DotNetBar.LabelX lblStatus;
        /// <summary>
        /// A plain text box rather than a date input, capped at 80 characters.
        /// </summary>
        internal ElnoRa.SPTextBox tbxResponseDeadline;
        private DevComponents.DotNetBar.LabelX lblResponseDeadline;
        private DevComponents.DotNetBar.TabItem tiInformation;
        internal DevComponents.DotNetBar.Controls.GroupPanel pnlnfos;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX7;
        /// <summary>
        /// Created but never added to any container, so it takes no part in the layout.
        /// </summary>
        private DevComponents.DotNetBar.ControlContainerItem tiPriceEnquiryDetails;
        /// <summary>
        /// A drop-down list, so no free text can be typed; its items need a TRAD column to show and
        /// an EV_VALUE column for the value.
        /// </summary>
        internal ValvoNia.UI.SpComboBox cbStatus;
        internal ElnoRa.SPTextBox tbxModificationDate;
        internal ElnoRa.SPTextBox tbxCreationDate;
        internal ElnoRa.SPTextBox tbxModificationUser;
        internal ElnoRa.SPTextBox tbxCreationUser;
        internal ElnoRa.CommentControl ccComments;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlInformation;
        internal DevComponents.DotNetBar.PanelEx pnlSuppliers;
        /// <summary>
        /// Both buttons go into the inherited tsBtnTools menu; no click handler is attached here.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnPriceEnquiryDetails;
        internal DevComponents.DotNetBar.ButtonItem btnExport;
        /// <summary>
        /// Its available and chosen captions are left empty in the designer.
        /// </summary>
        internal MultiSelectorControl suppliersSelectorControl;

        public FormStockPriceEnquiry()
        {
            // Must run first: every field below is null until InitializeComponent creates it, and
            // the base panels it resizes come from FormStandardForApi.
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose; during finalization the tab items in components may
            // already be gone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always reached so the inherited panels, button bar and error provider are released
            // too.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each SetChildIndex call moves a control to index 0, so pnlPrincipal, moved last, ends
        /// first in the form's control order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockPriceEnquiry));
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiSuppliers = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlSuppliers = new DevComponents.DotNetBar.PanelEx();
            this.suppliersSelectorControl = new MultiSelectorControl();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxResponseDeadline = new ElnoRa.SPTextBox();
            this.lblResponseDeadline = new DevComponents.DotNetBar.LabelX();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            this.cbStatus = new ValvoNia.UI.SpComboBox();
            this.dtiDeliveryDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblDeliveryDate = new DevComponents.DotNetBar.LabelX();
            this.tbxPriceEnquiryNumber = new ElnoRa.SPTextBox();
            this.lblPriceEnquiryNumber = new DevComponents.DotNetBar.LabelX();
            this.pnlSeparator = new DevComponents.DotNetBar.PanelEx();
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.tiInformation = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInformation = new DevComponents.DotNetBar.PanelEx();
            this.ccComments = new ElnoRa.CommentControl();
            this.pnlnfos = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxModificationUser = new ElnoRa.SPTextBox();
            this.tbxCreationUser = new ElnoRa.SPTextBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbxModificationDate = new ElnoRa.SPTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.tbxCreationDate = new ElnoRa.SPTextBox();
            this.tiPriceEnquiryDetails = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnPriceEnquiryDetails = new DevComponents.DotNetBar.ButtonItem();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlSuppliers.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.gpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDeliveryDate)).BeginInit();
            this.pnlInformation.SuspendLayout();
            this.pnlnfos.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1032, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1032, 30);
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
            this.pnlPrincipal.Controls.Add(this.pnlInformation);
            this.pnlPrincipal.Controls.Add(this.pnlSuppliers);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(1032, 412);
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
            this.lblCle0.Text = "STOCKPRICEENQUIRYLIST";
            // 
            // tsBtnTools
            // 
            ((DevComponents.DotNetBar.BaseItem)(this.tsBtnTools)).SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPriceEnquiryDetails,
            this.btnExport});
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "STOCKPRICEENQUIRY";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1032, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 485);
            this.dockSiteBottom.Size = new System.Drawing.Size(1032, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 485);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1032, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 485);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 485);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1032, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 485);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1032, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 485);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1032, 0);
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
            this.tsGeneral.Size = new System.Drawing.Size(992, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 7;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInformation);
            this.tsGeneral.Tabs.Add(this.tiSuppliers);
            this.tsGeneral.Text = "GENERAL";
            // 
            // tiSuppliers
            // 
            this.tiSuppliers.AttachedControl = this.pnlSuppliers;
            this.tiSuppliers.Name = "tiSuppliers";
            this.tiSuppliers.Text = "SUPPLIERS";
            // 
            // pnlSuppliers
            // 
            this.pnlSuppliers.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSuppliers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlSuppliers.Controls.Add(this.suppliersSelectorControl);
            this.pnlSuppliers.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuppliers.Location = new System.Drawing.Point(20, 47);
            this.pnlSuppliers.Name = "pnlSuppliers";
            this.pnlSuppliers.Size = new System.Drawing.Size(992, 345);
            this.pnlSuppliers.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSuppliers.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSuppliers.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSuppliers.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSuppliers.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSuppliers.Style.GradientAngle = 90;
            this.pnlSuppliers.TabIndex = 12;
            // 
            // suppliersSelectorControl
            // 
            this.suppliersSelectorControl.AvailableItemsKeyTrad = "";
            this.suppliersSelectorControl.ChosenItemsKeyTrad = "";
            this.suppliersSelectorControl.Location = new System.Drawing.Point(15, 12);
            this.suppliersSelectorControl.Name = "suppliersSelectorControl";
            this.suppliersSelectorControl.Size = new System.Drawing.Size(852, 324);
            this.suppliersSelectorControl.TabIndex = 0;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "GENERAL";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlGeneral.Controls.Add(this.gpGeneral);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(992, 345);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 8;
            // 
            // gpGeneral
            // 
            this.gpGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpGeneral.BackColor = System.Drawing.Color.Transparent;
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpGeneral.Controls.Add(this.tbxResponseDeadline);
            this.gpGeneral.Controls.Add(this.lblResponseDeadline);
            this.gpGeneral.Controls.Add(this.lblStatus);
            this.gpGeneral.Controls.Add(this.cbStatus);
            this.gpGeneral.Controls.Add(this.dtiDeliveryDate);
            this.gpGeneral.Controls.Add(this.lblDeliveryDate);
            this.gpGeneral.Controls.Add(this.tbxPriceEnquiryNumber);
            this.gpGeneral.Controls.Add(this.lblPriceEnquiryNumber);
            this.gpGeneral.Controls.Add(this.pnlSeparator);
            this.gpGeneral.Controls.Add(this.stbcProject);
            this.gpGeneral.Controls.Add(this.lblProject);
            this.gpGeneral.Controls.Add(this.stbcContract);
            this.gpGeneral.Controls.Add(this.lblContract);
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(14, 14);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(963, 196);
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 1;
            // 
            // tbxResponseDeadline
            // 
            // 
            // 
            // 
            this.tbxResponseDeadline.Border.Class = "TextBoxBorder";
            this.tbxResponseDeadline.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxResponseDeadline.DisabledBackColor = System.Drawing.Color.White;
            this.tbxResponseDeadline.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxResponseDeadline.FocusHighlightEnabled = true;
            this.tbxResponseDeadline.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxResponseDeadline.Location = new System.Drawing.Point(499, 71);
            this.tbxResponseDeadline.MaxLength = 80;
            this.tbxResponseDeadline.Name = "tbxResponseDeadline";
            this.tbxResponseDeadline.Size = new System.Drawing.Size(315, 20);
            this.tbxResponseDeadline.TabIndex = 9;
            // 
            // lblResponseDeadline
            // 
            // 
            // 
            // 
            this.lblResponseDeadline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResponseDeadline.Location = new System.Drawing.Point(375, 70);
            this.lblResponseDeadline.Name = "lblResponseDeadline";
            this.lblResponseDeadline.Size = new System.Drawing.Size(118, 23);
            this.lblResponseDeadline.TabIndex = 8;
            this.lblResponseDeadline.Text = "RESPONSE DEADLINE";
            // 
            // lblStatus
            // 
            // 
            // 
            // 
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Location = new System.Drawing.Point(16, 70);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(118, 23);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "STATUS";
            // 
            // cbStatus
            // 
            this.cbStatus.DisplayMember = "TRAD";
            this.cbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.ForeColor = System.Drawing.Color.Black;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.ItemHeight = 15;
            this.cbStatus.Location = new System.Drawing.Point(138, 71);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(207, 21);
            this.cbStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbStatus.TabIndex = 3;
            this.cbStatus.ValueMember = "EV_VALUE";
            // 
            // dtiDeliveryDate
            // 
            // 
            // 
            // 
            this.dtiDeliveryDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDeliveryDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDeliveryDate.ButtonDropDown.Visible = true;
            this.dtiDeliveryDate.CustomFormat = "dd/MM/yyyy";
            this.dtiDeliveryDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDeliveryDate.IsPopupCalendarOpen = false;
            this.dtiDeliveryDate.Location = new System.Drawing.Point(499, 100);
            // 
            // 
            // 
            this.dtiDeliveryDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDeliveryDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDeliveryDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDeliveryDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDeliveryDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDeliveryDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiDeliveryDate.Name = "dtiDeliveryDate";
            this.dtiDeliveryDate.Size = new System.Drawing.Size(207, 20);
            this.dtiDeliveryDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtiDeliveryDate.TabIndex = 11;
            // 
            // lblDeliveryDate
            // 
            // 
            // 
            // 
            this.lblDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryDate.Location = new System.Drawing.Point(375, 99);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(116, 23);
            this.lblDeliveryDate.TabIndex = 10;
            this.lblDeliveryDate.Text = "DELIVERY'S DATE";
            // 
            // tbxPriceEnquiryNumber
            // 
            this.tbxPriceEnquiryNumber.BackColor = System.Drawing.Color.FromArgb(0, 12, 24);
            // 
            // 
            // 
            this.tbxPriceEnquiryNumber.Border.Class = "TextBoxBorder";
            this.tbxPriceEnquiryNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPriceEnquiryNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPriceEnquiryNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxPriceEnquiryNumber.FocusHighlightColor = System.Drawing.Color.FromArgb(0, 12, 24);
            this.tbxPriceEnquiryNumber.FocusHighlightEnabled = true;
            this.tbxPriceEnquiryNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxPriceEnquiryNumber.ForeColor = System.Drawing.Color.White;
            this.tbxPriceEnquiryNumber.Location = new System.Drawing.Point(138, 17);
            this.tbxPriceEnquiryNumber.MandatoryField = true;
            this.tbxPriceEnquiryNumber.MaxLength = 80;
            this.tbxPriceEnquiryNumber.Name = "tbxPriceEnquiryNumber";
            this.tbxPriceEnquiryNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxPriceEnquiryNumber.TabIndex = 1;
            this.tbxPriceEnquiryNumber.ToUpper = true;
            // 
            // lblPriceEnquiryNumber
            // 
            // 
            // 
            // 
            this.lblPriceEnquiryNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPriceEnquiryNumber.Location = new System.Drawing.Point(16, 16);
            this.lblPriceEnquiryNumber.Name = "lblPriceEnquiryNumber";
            this.lblPriceEnquiryNumber.Size = new System.Drawing.Size(118, 23);
            this.lblPriceEnquiryNumber.TabIndex = 0;
            this.lblPriceEnquiryNumber.Text = "PRICE ENQUIRY NUMBER";
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparator.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSeparator.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlSeparator.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSeparator.Location = new System.Drawing.Point(15, 50);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(803, 3);
            this.pnlSeparator.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSeparator.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSeparator.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSeparator.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSeparator.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSeparator.Style.GradientAngle = 90;
            this.pnlSeparator.TabIndex = 47;
            // 
            // stbcProject
            // 
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(138, 129);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 7;
            this.stbcProject.TitleTradKey = "SETTINGSPARAMETERSLISTPROJECT";
            // 
            // lblProject
            // 
            // 
            // 
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(16, 129);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(118, 23);
            this.lblProject.TabIndex = 6;
            this.lblProject.Text = "PROJECT";
            // 
            // stbcContract
            // 
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(138, 100);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 5;
            this.stbcContract.TitleTradKey = "SETTINGSPARAMETERSLISTCONTRACT";
            // 
            // lblContract
            // 
            // 
            // 
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(16, 100);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 4;
            this.lblContract.Text = "CONTRACT";
            // 
            // tiInformation
            // 
            this.tiInformation.AttachedControl = this.pnlInformation;
            this.tiInformation.Name = "tiInformation";
            this.tiInformation.Text = "INFORMATION";
            // 
            // pnlInformation
            // 
            this.pnlInformation.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInformation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlInformation.Controls.Add(this.ccComments);
            this.pnlInformation.Controls.Add(this.pnlnfos);
            this.pnlInformation.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInformation.Location = new System.Drawing.Point(20, 47);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(992, 345);
            this.pnlInformation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInformation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInformation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInformation.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInformation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInformation.Style.GradientAngle = 90;
            this.pnlInformation.TabIndex = 19;
            // 
            // ccComments
            // 
            this.ccComments.BackColor = System.Drawing.Color.White;
            this.ccComments.Comment4Visible = false;
            this.ccComments.Location = new System.Drawing.Point(14, 14);
            this.ccComments.MinimumSize = new System.Drawing.Size(100, 52);
            this.ccComments.Name = "ccComments";
            this.ccComments.Size = new System.Drawing.Size(672, 106);
            this.ccComments.TabIndex = 12;
            // 
            // pnlnfos
            // 
            this.pnlnfos.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pnlnfos.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlnfos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlnfos.Controls.Add(this.tbxModificationUser);
            this.pnlnfos.Controls.Add(this.tbxCreationUser);
            this.pnlnfos.Controls.Add(this.labelX11);
            this.pnlnfos.Controls.Add(this.labelX10);
            this.pnlnfos.Controls.Add(this.labelX3);
            this.pnlnfos.Controls.Add(this.tbxModificationDate);
            this.pnlnfos.Controls.Add(this.labelX7);
            this.pnlnfos.Controls.Add(this.tbxCreationDate);
            this.pnlnfos.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlnfos.Location = new System.Drawing.Point(14, 126);
            this.pnlnfos.Name = "pnlnfos";
            this.pnlnfos.Size = new System.Drawing.Size(672, 88);
            // 
            // 
            // 
            this.pnlnfos.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlnfos.Style.BackColorGradientAngle = 90;
            this.pnlnfos.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlnfos.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlnfos.Style.BorderBottomWidth = 1;
            this.pnlnfos.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlnfos.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlnfos.Style.BorderLeftWidth = 1;
            this.pnlnfos.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlnfos.Style.BorderRightWidth = 1;
            this.pnlnfos.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlnfos.Style.BorderTopWidth = 1;
            this.pnlnfos.Style.CornerDiameter = 4;
            this.pnlnfos.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlnfos.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlnfos.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlnfos.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlnfos.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlnfos.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlnfos.TabIndex = 4;
            // 
            // tbxModificationUser
            // 
            // 
            // 
            // 
            this.tbxModificationUser.Border.Class = "TextBoxBorder";
            this.tbxModificationUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxModificationUser.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxModificationUser.DisabledBackColor = System.Drawing.Color.White;
            this.tbxModificationUser.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxModificationUser.FocusHighlightEnabled = true;
            this.tbxModificationUser.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxModificationUser.Location = new System.Drawing.Point(434, 49);
            this.tbxModificationUser.Name = "tbModificationUser";
            this.tbxModificationUser.ReadOnly = true;
            this.tbxModificationUser.Size = new System.Drawing.Size(181, 20);
            this.tbxModificationUser.TabIndex = 53;
            // 
            // tbxCreationUser
            // 
            // 
            // 
            // 
            this.tbxCreationUser.Border.Class = "TextBoxBorder";
            this.tbxCreationUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxCreationUser.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxCreationUser.DisabledBackColor = System.Drawing.Color.White;
            this.tbxCreationUser.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxCreationUser.FocusHighlightEnabled = true;
            this.tbxCreationUser.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxCreationUser.Location = new System.Drawing.Point(434, 14);
            this.tbxCreationUser.Name = "tbxCreationUser";
            this.tbxCreationUser.ReadOnly = true;
            this.tbxCreationUser.Size = new System.Drawing.Size(181, 20);
            this.tbxCreationUser.TabIndex = 52;
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(356, 46);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(75, 23);
            this.labelX11.TabIndex = 51;
            this.labelX11.Text = "MODIFIE PAR";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(356, 11);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(75, 23);
            this.labelX10.TabIndex = 49;
            this.labelX10.Text = "CREE PAR";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(13, 46);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(118, 23);
            this.labelX3.TabIndex = 22;
            this.labelX3.Text = "MODIFICATION'S DATE";
            // 
            // tbxModificationDate
            // 
            // 
            // 
            // 
            this.tbxModificationDate.Border.Class = "TextBoxBorder";
            this.tbxModificationDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxModificationDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxModificationDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbxModificationDate.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxModificationDate.FocusHighlightEnabled = true;
            this.tbxModificationDate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxModificationDate.Location = new System.Drawing.Point(135, 49);
            this.tbxModificationDate.Name = "tbModificationDate";
            this.tbxModificationDate.ReadOnly = true;
            this.tbxModificationDate.Size = new System.Drawing.Size(207, 20);
            this.tbxModificationDate.TabIndex = 3;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(13, 11);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(118, 23);
            this.labelX7.TabIndex = 20;
            this.labelX7.Text = "CREATION'S DATE";
            // 
            // tbxCreationDate
            // 
            // 
            // 
            // 
            this.tbxCreationDate.Border.Class = "TextBoxBorder";
            this.tbxCreationDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxCreationDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxCreationDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbxCreationDate.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxCreationDate.FocusHighlightEnabled = true;
            this.tbxCreationDate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxCreationDate.Location = new System.Drawing.Point(135, 14);
            this.tbxCreationDate.Name = "tbCreationDate";
            this.tbxCreationDate.ReadOnly = true;
            this.tbxCreationDate.Size = new System.Drawing.Size(207, 20);
            this.tbxCreationDate.TabIndex = 1;
            // 
            // tiPriceEnquiryDetails
            // 
            this.tiPriceEnquiryDetails.AllowItemResize = false;
            this.tiPriceEnquiryDetails.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.tiPriceEnquiryDetails.Name = "tiPriceEnquiryDetails";
            // 
            // btnPriceEnquiryDetails
            // 
            this.btnPriceEnquiryDetails.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPriceEnquiryDetails.Icon")));
            this.btnPriceEnquiryDetails.Name = "btnPriceEnquiryDetails";
            this.btnPriceEnquiryDetails.Text = "PRICE ENQUIRY DETAILS";
            this.btnPriceEnquiryDetails.Tooltip = "PRICE ENQUIRY DETAILS";
            // 
            // btnExport
            // 
            this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExport.Icon")));
            this.btnExport.Name = "btnExport";
            this.btnExport.PopupSide = DevComponents.DotNetBar.ePopupSide.Top;
            this.btnExport.Text = "EXPORT";
            this.btnExport.Tooltip = "EXPORT";
            // 
            // FormStockPriceEnquiry
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "STOCKPRICEENQUIRYLIST";
            this.LabelKey2 = "STOCKPRICEENQUIRY";
            this.MinimumSize = new System.Drawing.Size(1032, 485);
            this.Name = "FormStockPriceEnquiry";
            this.Size = new System.Drawing.Size(1032, 485);
            this.Title = "STOCKPRICEENQUIRY";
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
            this.pnlSuppliers.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.gpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiDeliveryDate)).EndInit();
            this.pnlInformation.ResumeLayout(false);
            this.pnlnfos.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
