using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock {
  [System.ComponentModel.DesignTimeVisible(false)]
  public class FormAutoStockOutputs : FormStandardForApi {
    private System.ComponentModel.IContainer components;
    internal DevComponents.DotNetBar.Bar toolBarSelect;
    private DevComponents.DotNetBar.ItemContainer ic_Selection;
    internal DevComponents.DotNetBar.ButtonItem btnSelect;
    internal DevComponents.DotNetBar.ButtonItem btnUnSelect;
    internal DevComponents.DotNetBar.ButtonItem btnInvert;
    internal System.Windows.Forms.ImageList ilCheckBoxImages;
    internal SP_DataGridView dgvToBeChecked;
    internal System.Windows.Forms.BindingSource bsToBeChecked;
    internal SP_DataGridView dgvStockOutputs;
    internal System.Windows.Forms.BindingSource bsFeedbackBarStocks;
    internal DevComponents.DotNetBar.ButtonItem btnRefresh;
    internal ElnoRa.Data.Alridex.Stock.FeedbackBarStockStatusSelector feedbackBarStockToBeCheckedSelector;
    internal ElnoRa.Data.Alridex.Stock.FeedbackBarStockStatusSelector feedbackBarStockStatusSelector;
    internal DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
    internal SP_DataGridView dgvSelectedItems;
    internal DevComponents.DotNetBar.PanelEx pnlBottom;
    internal DevComponents.DotNetBar.Bar barInMefChart;
    internal System.Windows.Forms.BindingSource bsSelectedItems;
    internal DevComponents.DotNetBar.CheckBoxItem chkTolerance;
    internal DevComponents.DotNetBar.TabStrip tsGeneral;
    internal DevComponents.DotNetBar.TabItem tiToBeChecked;
    internal DevComponents.DotNetBar.TabItem tiBars;
    internal DevComponents.DotNetBar.TabItem tiShippingProducts;
    internal System.Windows.Forms.Panel pnlToBeChecked;
    internal System.Windows.Forms.Panel pnlBars;
    internal System.Windows.Forms.Panel pnlShippingProducts;
    internal ShippingProductDestockControl shippingProductDestockControl1;
    public FormAutoStockOutputs() {
      InitializeComponent();
    }
    #region Code généré par le Concepteur Windows Form
    /// <summary>
    /// Nettoyage des ressources utilisées.
    /// </summary>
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
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoStockOutputs));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
        this.components = new System.ComponentModel.Container();
        this.toolBarSelect = new DevComponents.DotNetBar.Bar();
        this.ic_Selection = new DevComponents.DotNetBar.ItemContainer();
        this.btnSelect = new DevComponents.DotNetBar.ButtonItem();
        this.btnUnSelect = new DevComponents.DotNetBar.ButtonItem();
        this.btnInvert = new DevComponents.DotNetBar.ButtonItem();
        this.ilCheckBoxImages = new System.Windows.Forms.ImageList(this.components);
        this.dgvToBeChecked = new ElnoRa.SP_DataGridView();
        this.bsToBeChecked = new System.Windows.Forms.BindingSource(this.components);
        this.dgvStockOutputs = new ElnoRa.SP_DataGridView();
        this.bsFeedbackBarStocks = new System.Windows.Forms.BindingSource(this.components);
        this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
        this.feedbackBarStockToBeCheckedSelector = new ElnoRa.Data.Alridex.Stock.FeedbackBarStockStatusSelector();
        this.feedbackBarStockStatusSelector = new ElnoRa.Data.Alridex.Stock.FeedbackBarStockStatusSelector();
        this.dgvSelectedItems = new ElnoRa.SP_DataGridView();
        this.bsSelectedItems = new System.Windows.Forms.BindingSource(this.components);
        this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
        this.pnlBottom = new DevComponents.DotNetBar.PanelEx();
        this.barInMefChart = new DevComponents.DotNetBar.Bar();
        this.chkTolerance = new DevComponents.DotNetBar.CheckBoxItem();
        this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
        this.tiShippingProducts = new DevComponents.DotNetBar.TabItem(this.components);
        this.pnlShippingProducts = new System.Windows.Forms.Panel();
        this.shippingProductDestockControl1 = new Jalvavel.Forms.Plm.Stock.ShippingProductDestockControl();
        this.tiToBeChecked = new DevComponents.DotNetBar.TabItem(this.components);
        this.pnlToBeChecked = new System.Windows.Forms.Panel();
        this.tiBars = new DevComponents.DotNetBar.TabItem(this.components);
        this.pnlBars = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
        this.pnlRecherche.SuspendLayout();
        this.pnlPrincipal.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvToBeChecked)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsToBeChecked)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvStockOutputs)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsFeedbackBarStocks)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedItems)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsSelectedItems)).BeginInit();
        this.pnlBottom.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.barInMefChart)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).BeginInit();
        this.pnlShippingProducts.SuspendLayout();
        this.pnlToBeChecked.SuspendLayout();
        this.pnlBars.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblCle1
        // 
        this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // lblCle0
        // 
        this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblCle0.Text = "Affichage";
        // 
        // tl_bar_principale
        // 
        this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh,
            this.feedbackBarStockToBeCheckedSelector,
            this.feedbackBarStockStatusSelector});
        this.tsButtonBar.Size = new System.Drawing.Size(1013, 43);
        // 
        // pnlRecherche
        // 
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
        this.pnlPrincipal.Controls.Add(this.pnlToBeChecked);
        this.pnlPrincipal.Controls.Add(this.pnlShippingProducts);
        this.pnlPrincipal.Controls.Add(this.pnlBars);
        this.pnlPrincipal.Controls.Add(this.tsGeneral);
        this.pnlPrincipal.Controls.Add(this.expandableSplitter1);
        this.pnlPrincipal.Controls.Add(this.pnlBottom);
        this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
        this.pnlPrincipal.Size = new System.Drawing.Size(1013, 612);
        this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlPrincipal.Style.GradientAngle = 90;
        // 
        // toolBarDockSiteLeft
        // 
        this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 655);
        // 
        // toolBarDockSiteRight
        // 
        this.toolBarDockSiteRight.Location = new System.Drawing.Point(1013, 0);
        this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 655);
        // 
        // toolBarDockSiteTop
        // 
        this.toolBarDockSiteTop.Size = new System.Drawing.Size(1013, 0);
        // 
        // toolBarDockSiteBottom
        // 
        this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 655);
        this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1013, 0);
        // 
        // dockSiteLeft
        // 
        this.dockSiteLeft.Size = new System.Drawing.Size(0, 655);
        // 
        // dockSiteRight
        // 
        this.dockSiteRight.Location = new System.Drawing.Point(1013, 0);
        this.dockSiteRight.Size = new System.Drawing.Size(0, 655);
        // 
        // dockSiteTop
        // 
        this.dockSiteTop.Size = new System.Drawing.Size(1013, 0);
        // 
        // dockSiteBottom
        // 
        this.dockSiteBottom.Location = new System.Drawing.Point(0, 655);
        this.dockSiteBottom.Size = new System.Drawing.Size(1013, 0);
        // 
        // ecCle0
        // 
        this.ecCle0.ManageCompany = true;
        // 
        // toolBarSelect
        // 
        this.toolBarSelect.AntiAlias = true;
        this.toolBarSelect.BackColor = System.Drawing.Color.Transparent;
        this.toolBarSelect.Dock = System.Windows.Forms.DockStyle.Top;
        this.toolBarSelect.DockSide = DevComponents.DotNetBar.eDockSide.Document;
        this.toolBarSelect.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.toolBarSelect.IsMaximized = false;
        this.toolBarSelect.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ic_Selection});
        this.toolBarSelect.Location = new System.Drawing.Point(0, 0);
        this.toolBarSelect.Margin = new System.Windows.Forms.Padding(0);
        this.toolBarSelect.Name = "toolBarSelect";
        this.toolBarSelect.RoundCorners = false;
        this.toolBarSelect.Size = new System.Drawing.Size(1640, 27);
        this.toolBarSelect.Stretch = true;
        this.toolBarSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.toolBarSelect.TabIndex = 74;
        this.toolBarSelect.TabStop = false;
        this.toolBarSelect.Text = "barMenu";
        // 
        // ic_Selection
        // 
        this.ic_Selection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ic_Selection.BeginGroup = true;
        this.ic_Selection.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
        this.ic_Selection.Name = "ic_Selection";
        this.ic_Selection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelect,
            this.btnUnSelect,
            this.btnInvert});
        this.ic_Selection.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ic_Selection.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ic_Selection.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
        // 
        // btnSelect
        // 
        this.btnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSelect.Icon")));
        this.btnSelect.Name = "btnSelect";
        this.btnSelect.Text = "Sélectionner tout";
        this.btnSelect.Tooltip = "Sélectionner tout";
        // 
        // btnUnSelect
        // 
        this.btnUnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnSelect.Icon")));
        this.btnUnSelect.Name = "btnUnSelect";
        this.btnUnSelect.Text = "Désélectionner tout";
        this.btnUnSelect.Tooltip = "Désélectionner tout";
        // 
        // btnInvert
        // 
        this.btnInvert.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
        this.btnInvert.Name = "btnInvert";
        this.btnInvert.Text = "Inverser la sélection";
        this.btnInvert.Tooltip = "Inverser la sélection";
        // 
        // ilCheckBoxImages
        // 
        this.ilCheckBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBoxImages.ImageStream")));
        this.ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
        this.ilCheckBoxImages.Images.SetKeyName(0, "checkbox_checked.ico");
        this.ilCheckBoxImages.Images.SetKeyName(1, "checkbox_unchecked.ico");
        // 
        // dgvToBeChecked
        // 
        this.dgvToBeChecked.AllowExpandButtons = false;
        this.dgvToBeChecked.AllowUserToAddRows = false;
        this.dgvToBeChecked.AllowUserToChangeEditGrid = true;
        this.dgvToBeChecked.AllowUserToDeleteRows = true;
        this.dgvToBeChecked.AllowUserToResizeColumns = true;
        this.dgvToBeChecked.AllowUserToResizeRows = false;
        this.dgvToBeChecked.AutoGenerateColumns = false;
        this.dgvToBeChecked.BackgroundColor = System.Drawing.Color.White;
        this.dgvToBeChecked.CanEditGrid = true;
        this.dgvToBeChecked.CanShowToolBar = true;
        this.dgvToBeChecked.ColumnHeaderVisible = true;
        this.dgvToBeChecked.DataMember = "";
        this.dgvToBeChecked.DataSource = this.bsToBeChecked;
        dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle15.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvToBeChecked.DefaultCellStyle = dataGridViewCellStyle15;
        this.dgvToBeChecked.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgvToBeChecked.EditGrid = true;
        this.dgvToBeChecked.EnableButtonNewInBar = false;
        this.dgvToBeChecked.EnableButtonSupprInBar = true;
        this.dgvToBeChecked.EnableWaitAnim = false;
        this.dgvToBeChecked.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.dgvToBeChecked.Location = new System.Drawing.Point(0, 0);
        this.dgvToBeChecked.ManualConfigMode = false;
        this.dgvToBeChecked.Margin = new System.Windows.Forms.Padding(4);
        this.dgvToBeChecked.MultiSelect = true;
        this.dgvToBeChecked.Name = "dgvToBeChecked";
        this.dgvToBeChecked.OverridedParent = null;
        this.dgvToBeChecked.RowHeadersVisible = true;
        this.dgvToBeChecked.SaveConfig = true;
        this.dgvToBeChecked.ShowColumnContextMenu = true;
        this.dgvToBeChecked.ShowToolBar = true;
        this.dgvToBeChecked.Size = new System.Drawing.Size(1011, 273);
        this.dgvToBeChecked.SortString = null;
        this.dgvToBeChecked.StringAlphaNumeric = true;
        this.dgvToBeChecked.SupportFiltering = false;
        this.dgvToBeChecked.SupportMove = false;
        this.dgvToBeChecked.TabIndex = 82;
        this.dgvToBeChecked.TradContext = 0;
        this.dgvToBeChecked.VirtualMode = false;
        // 
        // dgvStockOutputs
        // 
        this.dgvStockOutputs.AllowExpandButtons = false;
        this.dgvStockOutputs.AllowUserToAddRows = false;
        this.dgvStockOutputs.AllowUserToChangeEditGrid = true;
        this.dgvStockOutputs.AllowUserToDeleteRows = false;
        this.dgvStockOutputs.AllowUserToResizeColumns = true;
        this.dgvStockOutputs.AllowUserToResizeRows = false;
        this.dgvStockOutputs.AutoGenerateColumns = false;
        this.dgvStockOutputs.BackgroundColor = System.Drawing.Color.White;
        this.dgvStockOutputs.CanEditGrid = false;
        this.dgvStockOutputs.CanShowToolBar = true;
        this.dgvStockOutputs.ColumnHeaderVisible = true;
        this.dgvStockOutputs.DataMember = "";
        this.dgvStockOutputs.DataSource = this.bsFeedbackBarStocks;
        dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle15.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvStockOutputs.DefaultCellStyle = dataGridViewCellStyle15;
        this.dgvStockOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgvStockOutputs.EditGrid = false;
        this.dgvStockOutputs.EnableButtonNewInBar = true;
        this.dgvStockOutputs.EnableButtonSupprInBar = true;
        this.dgvStockOutputs.EnableWaitAnim = false;
        this.dgvStockOutputs.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.dgvStockOutputs.Location = new System.Drawing.Point(0, 0);
        this.dgvStockOutputs.ManualConfigMode = false;
        this.dgvStockOutputs.Margin = new System.Windows.Forms.Padding(4);
        this.dgvStockOutputs.MultiSelect = true;
        this.dgvStockOutputs.Name = "dgvStockOutputs";
        this.dgvStockOutputs.OverridedParent = null;
        this.dgvStockOutputs.RowHeadersVisible = true;
        this.dgvStockOutputs.SaveConfig = true;
        this.dgvStockOutputs.ShowColumnContextMenu = true;
        this.dgvStockOutputs.ShowToolBar = true;
        this.dgvStockOutputs.Size = new System.Drawing.Size(1011, 273);
        this.dgvStockOutputs.SortString = null;
        this.dgvStockOutputs.StringAlphaNumeric = true;
        this.dgvStockOutputs.SupportFiltering = false;
        this.dgvStockOutputs.SupportMove = false;
        this.dgvStockOutputs.TabIndex = 71;
        this.dgvStockOutputs.TradContext = 0;
        this.dgvStockOutputs.VirtualMode = false;
        // 
        // btnRefresh
        // 
        this.btnRefresh.BeginGroup = true;
        this.btnRefresh.Category = "Action";
        this.btnRefresh.GlobalItem = false;
        this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("Icon.Icon")));
        this.btnRefresh.Name = "btnRefresh";
        this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
        this.btnRefresh.Text = "Rafraichir";
        this.btnRefresh.Tooltip = "Rafraichir";
        // 
        // feedbackBarStockToBeCheckedSelector
        // 
        this.feedbackBarStockToBeCheckedSelector.GlobalItem = false;
        this.feedbackBarStockToBeCheckedSelector.MultiSelection = false;
        this.feedbackBarStockToBeCheckedSelector.Name = "feedbackBarStockToBeCheckedSelector";
        this.feedbackBarStockToBeCheckedSelector.ReadOnly = false;
        this.feedbackBarStockToBeCheckedSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.feedbackBarStockToBeCheckedSelector.Value = ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter.NotProcessed;
        // 
        // feedbackBarStockStatusSelector
        // 
        this.feedbackBarStockStatusSelector.GlobalItem = false;
        this.feedbackBarStockStatusSelector.MultiSelection = false;
        this.feedbackBarStockStatusSelector.Name = "feedbackBarStockStatusSelector";
        this.feedbackBarStockStatusSelector.ReadOnly = false;
        this.feedbackBarStockStatusSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.feedbackBarStockStatusSelector.Value = ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter.ToBeChecked;
        // 
        // dgvSelectedItems
        // 
        this.dgvSelectedItems.AllowExpandButtons = false;
        this.dgvSelectedItems.AllowUserToAddRows = false;
        this.dgvSelectedItems.AllowUserToChangeEditGrid = true;
        this.dgvSelectedItems.AllowUserToDeleteRows = false;
        this.dgvSelectedItems.AllowUserToResizeColumns = true;
        this.dgvSelectedItems.AllowUserToResizeRows = false;
        this.dgvSelectedItems.AutoGenerateColumns = false;
        this.dgvSelectedItems.BackgroundColor = System.Drawing.Color.White;
        this.dgvSelectedItems.CanEditGrid = false;
        this.dgvSelectedItems.CanShowToolBar = true;
        this.dgvSelectedItems.ColumnHeaderVisible = true;
        this.dgvSelectedItems.DataMember = "";
        this.dgvSelectedItems.DataSource = this.bsSelectedItems;
        dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle16.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle16.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle16.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvSelectedItems.DefaultCellStyle = dataGridViewCellStyle16;
        this.dgvSelectedItems.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgvSelectedItems.EditGrid = false;
        this.dgvSelectedItems.EnableButtonNewInBar = true;
        this.dgvSelectedItems.EnableButtonSupprInBar = true;
        this.dgvSelectedItems.EnableWaitAnim = false;
        this.dgvSelectedItems.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.dgvSelectedItems.Location = new System.Drawing.Point(0, 28);
        this.dgvSelectedItems.ManualConfigMode = false;
        this.dgvSelectedItems.Margin = new System.Windows.Forms.Padding(4);
        this.dgvSelectedItems.MultiSelect = true;
        this.dgvSelectedItems.Name = "dgvSelectedItems";
        this.dgvSelectedItems.OverridedParent = null;
        this.dgvSelectedItems.RowHeadersVisible = true;
        this.dgvSelectedItems.SaveConfig = true;
        this.dgvSelectedItems.ShowColumnContextMenu = true;
        this.dgvSelectedItems.ShowToolBar = true;
        this.dgvSelectedItems.Size = new System.Drawing.Size(1011, 276);
        this.dgvSelectedItems.SortString = null;
        this.dgvSelectedItems.StringAlphaNumeric = true;
        this.dgvSelectedItems.SupportFiltering = false;
        this.dgvSelectedItems.SupportMove = false;
        this.dgvSelectedItems.TabIndex = 72;
        this.dgvSelectedItems.TradContext = 0;
        this.dgvSelectedItems.VirtualMode = false;
        // 
        // expandableSplitter1
        // 
        this.expandableSplitter1.BackColor = System.Drawing.Color.White;
        this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
        this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
        this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.Black;
        this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.expandableSplitter1.ForeColor = System.Drawing.Color.Black;
        this.expandableSplitter1.GripDarkColor = System.Drawing.Color.Black;
        this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
        this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(20)))), ((int)(((byte)(40)))));
        this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.Empty;
        this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
        this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
        this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
        this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.Black;
        this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
        this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
        this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.expandableSplitter1.Location = new System.Drawing.Point(1, 301);
        this.expandableSplitter1.Name = "expandableSplitter1";
        this.expandableSplitter1.Size = new System.Drawing.Size(1011, 6);
        this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
        this.expandableSplitter1.TabIndex = 73;
        this.expandableSplitter1.TabStop = false;
        // 
        // pnlBottom
        // 
        this.pnlBottom.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlBottom.Controls.Add(this.dgvSelectedItems);
        this.pnlBottom.Controls.Add(this.barInMefChart);
        this.pnlBottom.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBottom.Location = new System.Drawing.Point(1, 307);
        this.pnlBottom.Name = "pnlBottom";
        this.pnlBottom.Size = new System.Drawing.Size(1011, 304);
        this.pnlBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlBottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlBottom.Style.GradientAngle = 90;
        this.pnlBottom.TabIndex = 74;
        // 
        // barInMefChart
        // 
        this.barInMefChart.AccessibleDescription = "DotNetBar Bar (barInMefChart)";
        this.barInMefChart.AccessibleName = "DotNetBar Bar";
        this.barInMefChart.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
        this.barInMefChart.AntiAlias = true;
        this.barInMefChart.Dock = System.Windows.Forms.DockStyle.Top;
        this.barInMefChart.DockedBorderStyle = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.barInMefChart.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
        this.barInMefChart.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.barInMefChart.IsMaximized = false;
        this.barInMefChart.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkTolerance});
        this.barInMefChart.Location = new System.Drawing.Point(0, 0);
        this.barInMefChart.Name = "barInMefChart";
        this.barInMefChart.RoundCorners = false;
        this.barInMefChart.Size = new System.Drawing.Size(1011, 28);
        this.barInMefChart.Stretch = true;
        this.barInMefChart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.barInMefChart.TabIndex = 73;
        this.barInMefChart.TabStop = false;
        // 
        // chkTolerance
        // 
        this.chkTolerance.Name = "chkTolerance";
        this.chkTolerance.Text = "Tolérance";
        // 
        // tsGeneral
        // 
        this.tsGeneral.AutoSelectAttachedControl = true;
        this.tsGeneral.CanReorderTabs = true;
        this.tsGeneral.CloseButtonVisible = true;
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
        this.tsGeneral.Location = new System.Drawing.Point(1, 1);
        this.tsGeneral.Name = "tsGeneral";
        this.tsGeneral.SelectedTab = this.tiShippingProducts;
        this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        this.tsGeneral.Size = new System.Drawing.Size(1011, 27);
        this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
        this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
        this.tsGeneral.TabIndex = 78;
        this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
        this.tsGeneral.Tabs.Add(this.tiToBeChecked);
        this.tsGeneral.Tabs.Add(this.tiBars);
        this.tsGeneral.Tabs.Add(this.tiShippingProducts);
        this.tsGeneral.Text = "tabStrip1";
        // 
        // tiShippingProducts
        // 
        this.tiShippingProducts.AttachedControl = this.pnlShippingProducts;
        this.tiShippingProducts.Name = "tiShippingProducts";
        this.tiShippingProducts.Text = "Articles en boîtes douces";
        // 
        // pnlShippingProducts
        // 
        this.pnlShippingProducts.Controls.Add(this.shippingProductDestockControl1);
        this.pnlShippingProducts.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlShippingProducts.Location = new System.Drawing.Point(1, 28);
        this.pnlShippingProducts.Name = "pnlShippingProducts";
        this.pnlShippingProducts.Size = new System.Drawing.Size(1011, 273);
        this.pnlShippingProducts.TabIndex = 80;
        // 
        // shippingProductDestockControl1
        // 
        this.shippingProductDestockControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.shippingProductDestockControl1.Location = new System.Drawing.Point(0, 0);
        this.shippingProductDestockControl1.Name = "shippingProductDestockControl1";
        this.shippingProductDestockControl1.RequestClose = null;
        this.shippingProductDestockControl1.Size = new System.Drawing.Size(1011, 273);
        this.shippingProductDestockControl1.TabIndex = 0;
        // 
        // tiToBeChecked
        // 
        this.tiToBeChecked.AttachedControl = this.pnlToBeChecked;
        this.tiToBeChecked.Name = "tiToBeChecked";
        this.tiToBeChecked.Text = "A controle";
        // 
        // pnlToBeChecked
        // 
        this.pnlToBeChecked.Controls.Add(this.dgvToBeChecked);
        this.pnlToBeChecked.Controls.Add(this.toolBarSelect);
        this.pnlToBeChecked.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlToBeChecked.Location = new System.Drawing.Point(1, 28);
        this.pnlToBeChecked.Name = "pnlToBeChecked";
        this.pnlToBeChecked.Size = new System.Drawing.Size(1011, 273);
        this.pnlToBeChecked.TabIndex = 81;
        // 
        // tiBars
        // 
        this.tiBars.AttachedControl = this.pnlBars;
        this.tiBars.Name = "tiBars";
        this.tiBars.Text = "Tenues";
        // 
        // pnlBars
        // 
        this.pnlBars.Controls.Add(this.dgvStockOutputs);
        this.pnlBars.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlBars.Location = new System.Drawing.Point(1, 28);
        this.pnlBars.Name = "pnlBars";
        this.pnlBars.Size = new System.Drawing.Size(1011, 273);
        this.pnlBars.TabIndex = 79;
        // 
        // FormAutoStockOutputs
        // 
        this.ActiveKey2 = false;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.LabelKey1 = "Affichage";
        this.MinimumSize = new System.Drawing.Size(1013, 655);
        this.Name = "FormAutoStockOutputs";
        this.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Visible ;
        this.Size = new System.Drawing.Size(1013, 655);
        this.Title = "Déstockage automatique des tenues";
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
        ((System.ComponentModel.ISupportInitialize)(this.dgvToBeChecked)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsToBeChecked)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvStockOutputs)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsFeedbackBarStocks)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedItems)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsSelectedItems)).EndInit();
        this.pnlBottom.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.barInMefChart)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).EndInit();
        this.pnlShippingProducts.ResumeLayout(false);
        this.pnlToBeChecked.ResumeLayout(false);
        this.pnlBars.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
  }
}
