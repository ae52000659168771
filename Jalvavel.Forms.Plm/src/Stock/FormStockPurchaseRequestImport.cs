/*
 * Designer setup for a WinForms form built on FormStandardForApi. It lays out three grids, each
 * bound to its own BindingSource: a list on the left, a details grid on the right and a selection
 * grid along the bottom, with splitters between them. A filter strip across the top holds three
 * label and select-box pairs. A status selector is added to the inherited tools menu.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Import éléments dans une demande d'achat
    /// </summary>
    public class FormStockPurchaseRequestImport : FormStandardForApi
    {
        /// <summary>
        /// InitializeComponent configures tsButtonBar, pnlPrincipal and the dock sites without
        /// creating them, so the base constructor must build them first.
        /// </summary>
        public FormStockPurchaseRequestImport() : base()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libération des ressources
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran, so the check avoids a null
            // dereference.
            if (disposing && (components != null))
            {
                // This releases the binding sources and the image list, which were created with
                // components as their container.
                components.Dispose();
            }
            // This runs for both values of disposing so the base form can release its own
            // resources.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the three grids, the select toolbar and the picker panel. Inside pnlGrids the
        /// fill panel is added before the splitters and side panels, because WinForms docks the
        /// last-added control first; reordering these adds breaks the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockPurchaseRequestImport));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.stockPurchaseRequestsStatusSelector = new ElnoRa.Data.Alridex.Stock.StockPurchaseRequestsStatusSelector();
            this.pnlLeft = new DevComponents.DotNetBar.PanelEx();
            this.dgvPrq = new ElnoRa.SP_DataGridView();
            this.bsPurchaseRequest = new System.Windows.Forms.BindingSource(this.components);
            this.exSplitLeft = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnlFill = new DevComponents.DotNetBar.PanelEx();
            this.dgvPrqDetails = new ElnoRa.SP_DataGridView();
            this.bsPurchaseRequestDetails = new System.Windows.Forms.BindingSource(this.components);
            this.toolBarSelect = new DevComponents.DotNetBar.Bar();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.btnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnInvert = new DevComponents.DotNetBar.ButtonItem();
            this.ilCheckBoxImages = new System.Windows.Forms.ImageList(this.components);
            this.pnlSelection = new DevComponents.DotNetBar.PanelEx();
            this.dgvSelection = new ElnoRa.SP_DataGridView();
            this.bsSelection = new System.Windows.Forms.BindingSource(this.components);
            this.exSplitSelection = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnlGrids = new DevComponents.DotNetBar.PanelEx();
            this.pnlerp_2024_1_rampNew = new DevComponents.DotNetBar.PanelEx();
            this.stbcEmployee = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblEmployee = new DevComponents.DotNetBar.LabelX();
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchaseRequest)).BeginInit();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrqDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchaseRequestDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).BeginInit();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSelection)).BeginInit();
            this.pnlGrids.SuspendLayout();
            this.pnlerp_2024_1_rampNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1400, 43);
            // 
            // pnlRecherche
            // 
            // 
            // 
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlRecherche.Size = new System.Drawing.Size(1400, 30);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGrids);
            this.pnlPrincipal.Controls.Add(this.pnlerp_2024_1_rampNew);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(1400, 631);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "package_2307d434-4c5b-4c29-af3c-331c8d622c9a";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stockPurchaseRequestsStatusSelector});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "package_9e23e42f-2eed-423f-bb26-5742acabbd51";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1400, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 704);
            this.dockSiteBottom.Size = new System.Drawing.Size(1400, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 704);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1400, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 704);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 704);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1400, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 704);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1400, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 704);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1400, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // stockPurchaseRequestsStatusSelector
            // 
            this.stockPurchaseRequestsStatusSelector.GlobalItem = false;
            this.stockPurchaseRequestsStatusSelector.MultiSelection = false;
            this.stockPurchaseRequestsStatusSelector.Name = "stockPurchaseRequestsStatusSelector";
            this.stockPurchaseRequestsStatusSelector.ReadOnly = false;
            this.stockPurchaseRequestsStatusSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stockPurchaseRequestsStatusSelector.Value = ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.Pending;
            // 
            // pnlLeft
            // 
            this.pnlLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLeft.Controls.Add(this.dgvPrq);
            this.pnlLeft.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            // 
            // 
            // 
            this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLeft.Style.GradientAngle = 90;
            this.pnlLeft.Size = new System.Drawing.Size(649, 262);
            this.pnlLeft.TabIndex = 0;
            // 
            // dgvPrq
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrq.AllowExpandButtons = false;
            this.dgvPrq.AllowUserToAddRows = false;
            this.dgvPrq.AllowUserToChangeEditGrid = true;
            this.dgvPrq.AllowUserToDeleteRows = false;
            this.dgvPrq.AllowUserToResizeColumns = true;
            this.dgvPrq.AllowUserToResizeRows = false;
            this.dgvPrq.AutoGenerateColumns = false;
            this.dgvPrq.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPrq.CanEditGrid = false;
            this.dgvPrq.CanShowToolBar = true;
            this.dgvPrq.ColumnHeaderVisible = true;
            this.dgvPrq.DataMember = "";
            this.dgvPrq.DataSource = this.bsPurchaseRequest;
            this.dgvPrq.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrq.EditGrid = false;
            this.dgvPrq.EnableButtonNewInBar = true;
            this.dgvPrq.EnableButtonSupprInBar = true;
            this.dgvPrq.EnableWaitAnim = false;
            this.dgvPrq.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvPrq.Location = new System.Drawing.Point(0, 0);
            this.dgvPrq.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPrq.MultiSelect = true;
            this.dgvPrq.Name = "dgvPrq";
            this.dgvPrq.RowHeadersVisible = true;
            this.dgvPrq.SaveConfig = true;
            this.dgvPrq.ShowColumnContextMenu = true;
            this.dgvPrq.ShowToolBar = true;
            this.dgvPrq.Size = new System.Drawing.Size(649, 262);
            this.dgvPrq.SortString = null;
            this.dgvPrq.StringAlphaNumeric = true;
            this.dgvPrq.SupportFiltering = false;
            this.dgvPrq.TabIndex = 70;
            this.dgvPrq.TradContext = 0;
            this.dgvPrq.VirtualMode = false;
            // 
            // exSplitLeft
            // 
            this.exSplitLeft.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.exSplitLeft.BackColor2 = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitLeft.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitLeft.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.exSplitLeft.ExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitLeft.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitLeft.ExpandLineColor = System.Drawing.Color.Black;
            this.exSplitLeft.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.exSplitLeft.ForeColor = System.Drawing.Color.Black;
            this.exSplitLeft.GripDarkColor = System.Drawing.Color.Black;
            this.exSplitLeft.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.exSplitLeft.GripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.exSplitLeft.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.exSplitLeft.HotBackColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.exSplitLeft.HotBackColor2 = System.Drawing.Color.Empty;
            this.exSplitLeft.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.exSplitLeft.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.exSplitLeft.HotExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitLeft.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitLeft.HotExpandLineColor = System.Drawing.Color.Black;
            this.exSplitLeft.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.exSplitLeft.HotGripDarkColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitLeft.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitLeft.HotGripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.exSplitLeft.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.exSplitLeft.Location = new System.Drawing.Point(649, 0);
            this.exSplitLeft.Name = "exSplitLeft";
            this.exSplitLeft.Size = new System.Drawing.Size(6, 262);
            this.exSplitLeft.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.exSplitLeft.TabIndex = 4;
            this.exSplitLeft.TabStop = false;
            // 
            // pnlFill
            // 
            this.pnlFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFill.Controls.Add(this.dgvPrqDetails);
            this.pnlFill.Controls.Add(this.toolBarSelect);
            this.pnlFill.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(655, 0);
            this.pnlFill.Name = "pnlFill";
            // 
            // 
            // 
            this.pnlFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFill.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFill.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFill.Style.GradientAngle = 90;
            this.pnlFill.Size = new System.Drawing.Size(725, 262);
            this.pnlFill.TabIndex = 0;
            // 
            // dgvPrqDetails
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrqDetails.AllowExpandButtons = false;
            this.dgvPrqDetails.AllowUserToAddRows = false;
            this.dgvPrqDetails.AllowUserToChangeEditGrid = true;
            this.dgvPrqDetails.AllowUserToDeleteRows = false;
            this.dgvPrqDetails.AllowUserToResizeColumns = true;
            this.dgvPrqDetails.AllowUserToResizeRows = false;
            this.dgvPrqDetails.AutoGenerateColumns = false;
            this.dgvPrqDetails.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPrqDetails.CanEditGrid = false;
            this.dgvPrqDetails.CanShowToolBar = true;
            this.dgvPrqDetails.ColumnHeaderVisible = true;
            this.dgvPrqDetails.DataMember = "";
            this.dgvPrqDetails.DataSource = this.bsPurchaseRequestDetails;
            this.dgvPrqDetails.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPrqDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrqDetails.EditGrid = false;
            this.dgvPrqDetails.EnableButtonNewInBar = true;
            this.dgvPrqDetails.EnableButtonSupprInBar = true;
            this.dgvPrqDetails.EnableWaitAnim = false;
            this.dgvPrqDetails.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvPrqDetails.Location = new System.Drawing.Point(0, 27);
            this.dgvPrqDetails.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPrqDetails.MultiSelect = true;
            this.dgvPrqDetails.Name = "dgvPrqDetails";
            this.dgvPrqDetails.RowHeadersVisible = true;
            this.dgvPrqDetails.SaveConfig = true;
            this.dgvPrqDetails.ShowColumnContextMenu = true;
            this.dgvPrqDetails.ShowToolBar = true;
            this.dgvPrqDetails.Size = new System.Drawing.Size(725, 235);
            this.dgvPrqDetails.SortString = null;
            this.dgvPrqDetails.StringAlphaNumeric = true;
            this.dgvPrqDetails.SupportFiltering = false;
            this.dgvPrqDetails.TabIndex = 71;
            this.dgvPrqDetails.TradContext = 0;
            this.dgvPrqDetails.VirtualMode = false;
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
            this.itemContainer1});
            this.toolBarSelect.Location = new System.Drawing.Point(0, 0);
            this.toolBarSelect.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarSelect.Name = "toolBarSelect";
            this.toolBarSelect.RoundCorners = false;
            this.toolBarSelect.Size = new System.Drawing.Size(725, 27);
            this.toolBarSelect.Stretch = true;
            this.toolBarSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarSelect.TabIndex = 72;
            this.toolBarSelect.TabStop = false;
            this.toolBarSelect.Text = "toolBarSelect";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer1.Name = "Cont_Comment";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelect,
            this.btnUnSelect,
            this.btnInvert});
            this.itemContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSelect
            // 
            this.btnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSelect.Icon")));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "aaec10c7-586c-4d68-a832-ea1b936744b5";
            this.btnSelect.Tooltip = "aaec10c7-586c-4d68-a832-ea1b936744b5";
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnSelect.Icon")));
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Text = "c83d3fc2-7248-411a-9a5e-5fefa9dc8e77";
            this.btnUnSelect.Tooltip = "c83d3fc2-7248-411a-9a5e-5fefa9dc8e77";
            // 
            // btnInvert
            // 
            this.btnInvert.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Text = "9e751b6e-3e42-46d0-jalnevia1-634ae363e484";
            this.btnInvert.Tooltip = "9e751b6e-3e42-46d0-jalnevia1-634ae363e484";
            // 
            // ilCheckBoxImages
            // 
            this.ilCheckBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBoxImages.ImageStream")));
            this.ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCheckBoxImages.Images.SetKeyName(0, "CheckBoxUnCheck.png");
            this.ilCheckBoxImages.Images.SetKeyName(1, "CheckBoxCheck.png");
            // 
            // pnlSelection
            // 
            this.pnlSelection.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSelection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSelection.Controls.Add(this.dgvSelection);
            this.pnlSelection.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSelection.Location = new System.Drawing.Point(0, 268);
            this.pnlSelection.Name = "pnlSelection";
            // 
            // 
            // 
            this.pnlSelection.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSelection.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSelection.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSelection.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSelection.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSelection.Style.GradientAngle = 90;
            this.pnlSelection.Size = new System.Drawing.Size(1380, 281);
            this.pnlSelection.TabIndex = 11;
            // 
            // dgvSelection
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSelection.AllowExpandButtons = false;
            this.dgvSelection.AllowUserToAddRows = false;
            this.dgvSelection.AllowUserToChangeEditGrid = true;
            this.dgvSelection.AllowUserToDeleteRows = false;
            this.dgvSelection.AllowUserToResizeColumns = true;
            this.dgvSelection.AllowUserToResizeRows = false;
            this.dgvSelection.AutoGenerateColumns = false;
            this.dgvSelection.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvSelection.CanEditGrid = false;
            this.dgvSelection.CanShowToolBar = true;
            this.dgvSelection.ColumnHeaderVisible = true;
            this.dgvSelection.DataMember = "";
            this.dgvSelection.DataSource = this.bsSelection;
            this.dgvSelection.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSelection.EditGrid = false;
            this.dgvSelection.EnableButtonNewInBar = true;
            this.dgvSelection.EnableButtonSupprInBar = true;
            this.dgvSelection.EnableWaitAnim = false;
            this.dgvSelection.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvSelection.Location = new System.Drawing.Point(0, 0);
            this.dgvSelection.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSelection.MultiSelect = true;
            this.dgvSelection.Name = "dgvSelection";
            this.dgvSelection.RowHeadersVisible = true;
            this.dgvSelection.SaveConfig = true;
            this.dgvSelection.ShowColumnContextMenu = true;
            this.dgvSelection.ShowToolBar = true;
            this.dgvSelection.Size = new System.Drawing.Size(1380, 281);
            this.dgvSelection.SortString = null;
            this.dgvSelection.StringAlphaNumeric = true;
            this.dgvSelection.SupportFiltering = false;
            this.dgvSelection.TabIndex = 71;
            this.dgvSelection.TradContext = 0;
            this.dgvSelection.VirtualMode = false;
            // 
            // exSplitSelection
            // 
            this.exSplitSelection.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.exSplitSelection.BackColor2 = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitSelection.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitSelection.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.exSplitSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.exSplitSelection.ExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitSelection.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitSelection.ExpandLineColor = System.Drawing.Color.Black;
            this.exSplitSelection.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.exSplitSelection.ForeColor = System.Drawing.Color.Black;
            this.exSplitSelection.GripDarkColor = System.Drawing.Color.Black;
            this.exSplitSelection.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.exSplitSelection.GripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.exSplitSelection.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.exSplitSelection.HotBackColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.exSplitSelection.HotBackColor2 = System.Drawing.Color.Empty;
            this.exSplitSelection.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.exSplitSelection.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.exSplitSelection.HotExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitSelection.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitSelection.HotExpandLineColor = System.Drawing.Color.Black;
            this.exSplitSelection.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.exSplitSelection.HotGripDarkColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.exSplitSelection.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exSplitSelection.HotGripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.exSplitSelection.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.exSplitSelection.Location = new System.Drawing.Point(0, 262);
            this.exSplitSelection.Name = "exSplitSelection";
            this.exSplitSelection.Size = new System.Drawing.Size(1380, 6);
            this.exSplitSelection.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.exSplitSelection.TabIndex = 12;
            this.exSplitSelection.TabStop = false;
            // 
            // pnlGrids
            // 
            this.pnlGrids.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGrids.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGrids.Controls.Add(this.pnlFill);
            this.pnlGrids.Controls.Add(this.exSplitLeft);
            this.pnlGrids.Controls.Add(this.pnlLeft);
            this.pnlGrids.Controls.Add(this.exSplitSelection);
            this.pnlGrids.Controls.Add(this.pnlSelection);
            this.pnlGrids.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrids.Location = new System.Drawing.Point(10, 72);
            this.pnlGrids.Name = "one";
            this.pnlGrids.Size = new System.Drawing.Size(1380, 549);
            // 
            // 
            // 
            this.pnlGrids.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGrids.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGrids.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGrids.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGrids.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGrids.Style.GradientAngle = 90;
            this.pnlGrids.TabIndex = 73;
            // 
            // pnlerp_2024_1_rampNew
            // 
            this.pnlerp_2024_1_rampNew.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlerp_2024_1_rampNew.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlerp_2024_1_rampNew.Controls.Add(this.stbcProject);
            this.pnlerp_2024_1_rampNew.Controls.Add(this.lblProject);
            this.pnlerp_2024_1_rampNew.Controls.Add(this.stbcContract);
            this.pnlerp_2024_1_rampNew.Controls.Add(this.lblContract);
            this.pnlerp_2024_1_rampNew.Controls.Add(this.stbcEmployee);
            this.pnlerp_2024_1_rampNew.Controls.Add(this.lblEmployee);
            this.pnlerp_2024_1_rampNew.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlerp_2024_1_rampNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlerp_2024_1_rampNew.Location = new System.Drawing.Point(10, 10);
            this.pnlerp_2024_1_rampNew.Name = "pnlerp_2024_1_rampNew";
            // 
            // 
            // 
            this.pnlerp_2024_1_rampNew.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlerp_2024_1_rampNew.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlerp_2024_1_rampNew.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlerp_2024_1_rampNew.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlerp_2024_1_rampNew.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlerp_2024_1_rampNew.Style.GradientAngle = 90;
            this.pnlerp_2024_1_rampNew.Size = new System.Drawing.Size(1380, 62);
            this.pnlerp_2024_1_rampNew.TabIndex = 0;
            // 
            // stbcEmployee
            // 
            this.stbcEmployee.BackColor = System.Drawing.Color.Transparent;
            this.stbcEmployee.DisplayButton = true;
            this.stbcEmployee.EnableButton = true;
            this.stbcEmployee.ForbiddenChars = null;
            this.stbcEmployee.Location = new System.Drawing.Point(136, 18);
            this.stbcEmployee.ManageCompany = false;
            this.stbcEmployee.MandatoryField = false;
            this.stbcEmployee.Margin = new System.Windows.Forms.Padding(0);
            this.stbcEmployee.MaxLength = 32767;
            this.stbcEmployee.Name = "stbcEmployee";
            this.stbcEmployee.ReadOnly = false;
            this.stbcEmployee.Size = new System.Drawing.Size(207, 22);
            this.stbcEmployee.TabIndex = 1;
            this.stbcEmployee.TitleTradKey = "package_7cf11eab-9145-4b4d-9422-6f39c10efd2c";
            // 
            // lblEmployee
            // 
            this.lblEmployee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmployee.Location = new System.Drawing.Point(14, 18);
            this.lblEmployee.Name = "lblz2sn";
            this.lblEmployee.Size = new System.Drawing.Size(118, 23);
            this.lblEmployee.TabIndex = 0;
            this.lblEmployee.Text = "package_8d6e71fe-edc7-4ed7-8db7-27a76cad6055";
            // 
            // stbcContract
            // 
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(552, 18);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 18;
            this.stbcContract.TitleTradKey = "package_44ca9587-cc20-4dae-a7c8-b0f2f5551d81";
            // 
            // lblContract
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(430, 18);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 17;
            this.lblContract.Text = "package_f8824b61-e358-4ef9-9fbf-e711c3f4e116";
            // 
            // stbcProject
            // 
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(989, 18);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 20;
            this.stbcProject.TitleTradKey = "package_3b42f1ad-9b82-467d-8f37-1604e7db9870";
            // 
            // lblProject
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(867, 18);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(118, 23);
            this.lblProject.TabIndex = 19;
            this.lblProject.Text = "package_d54dbdfb-5169-42ac-a13b-d158eaee44c7";
            // 
            // FormStockPurchaseRequestImport
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "package_2307d434-4c5b-4c29-af3c-331c8d622c9a";
            this.LabelKey2 = "package_9e23e42f-2eed-423f-bb26-5742acabbd51";
            this.MinimumSize = new System.Drawing.Size(1400, 700);
            this.Name = "6185b012-6184-48e6-87a3-46e4969cc14d";
            this.Size = new System.Drawing.Size(1400, 704);
            this.Title = "package_dc489b9e-23fc-4b6a-bc01-29c8c6f85f8f";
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
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchaseRequest)).EndInit();
            this.pnlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrqDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchaseRequestDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).EndInit();
            this.pnlSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSelection)).EndInit();
            this.pnlGrids.ResumeLayout(false);
            this.pnlerp_2024_1_rampNew.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// pnlFill takes the width left after pnlLeft (649) and the 6-pixel splitter. That is 1380
        /// − 655 = 725.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlFill;
        internal DevComponents.DotNetBar.PanelEx pnlLeft;
        internal DevComponents.DotNetBar.ExpandableSplitter exSplitLeft;
        internal ElnoRa.SP_DataGridView dgvPrqDetails;
        internal ElnoRa.SP_DataGridView dgvPrq;
        /// <summary>
        /// No DataSource is set on these binding sources here, so the grids stay empty until one is
        /// assigned.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsPurchaseRequest;
        internal System.Windows.Forms.BindingSource bsPurchaseRequestDetails;
        /// <summary>
        /// Image index 0 holds the unchecked box and index 1 the checked one, so code that picks by
        /// index relies on this order.
        /// </summary>
        internal System.Windows.Forms.ImageList ilCheckBoxImages;
        /// <summary>
        /// pnlSelection spans the full 1380 width below exSplitSelection, which resizes it.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlSelection;
        internal ElnoRa.SP_DataGridView dgvSelection;
        internal DevComponents.DotNetBar.ExpandableSplitter exSplitSelection;
        internal System.Windows.Forms.BindingSource bsSelection;
        /// <summary>
        /// Docked Top with height 27, this bar pushes dgvPrqDetails down to y 27.
        /// </summary>
        internal DevComponents.DotNetBar.Bar toolBarSelect;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        internal DevComponents.DotNetBar.ButtonItem btnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnUnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnInvert;
        /// <summary>
        /// Single selection only, and it starts on the InProgress status filter.
        /// </summary>
        internal ElnoRa.Data.Alridex.Stock.StockPurchaseRequestsStatusSelector stockPurchaseRequestsStatusSelector;
        /// <summary>
        /// pnlGrids sits at (10, 72), which is the padding of 10 plus the 62-pixel top panel.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx pnlGrids;
        /// <summary>
        /// Each select box starts 122 pixels right of its label: the 118-pixel label plus a 4-pixel
        /// gap, for example 14 + 122 = 136.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx pnlerp_2024_1_rampNew;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcEmployee;
        private DevComponents.DotNetBar.LabelX lblEmployee;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal DevComponents.DotNetBar.LabelX lblContract;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal DevComponents.DotNetBar.LabelX lblProject;
    }
}
