/*
 * Builds an export dialog with a bottom status bar and a main panel. The bar holds a comments box
 * capped at 200 characters and OK, Cancel and Options buttons. Inside the main panel, nesting,
 * export and subcontract panels all dock to fill the same area. The export panel's tab strip
 * switches between a split view (nesting list beside a workstation list) and a fabrication-job
 * resource list. Only layout is set up here; no handlers are attached.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Production
{
    public class FormExportProduction : FormBase
    {
        /// <summary>
        /// Owns the tab items created with it, so disposing it releases them too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal Bar barSpExport;
        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        private SplitContainer splitContainer;
        internal SpListView splvNesting;
        private ColumnHeader columnHeader9;
        private ColumnHeader NES_ID;
        internal TabStrip tsExport;
        internal TabItem tiWsExport;
        internal TabItem tiFabJobExport;
        /// <summary>
        /// Sorted ascending on column index 4, the fabrication job column; the link and workstation
        /// ID columns have zero width.
        /// </summary>
        internal SpListView splvExport;
        private ColumnHeader WS_NAM;
        private ColumnHeader LNK_NAM;
        private ColumnHeader LNK_ID;
        private ColumnHeader WS_ID;
        private ColumnHeader FJB_ID;
        internal SpListView splvFabJobExport;
        private ColumnHeader RES_SUPP;
        private ColumnHeader RES_NAM;
        private ColumnHeader RES_ID;
        internal ButtonItem btnOptions;
        internal LabelItem lblComments;
        internal TextBoxItem tbComments;
        internal TabItem tabItem1;
        internal TabItem tabItem2;
        internal TabItem tabItem3;
        internal TabItem tabItem4;
        internal ButtonItem buttonItem4;
        internal ButtonItem buttonItem6;
        internal ButtonItem buttonItem5;
        internal ButtonItem buttonItem8;
        /// <summary>
        /// Its fill-docked child panels overlap, so which one shows depends on z-order and
        /// visibility.
        /// </summary>
        internal PanelEx pnlPrincipal;
        internal PanelEx pnlSubContract;
        internal SpListView spListViewExportSubContactor;
        internal ContextMenuBar cmbExport;
        internal ButtonItem btnCmbExport;
        internal ButtonItem btnOpenLocation;
        internal PanelEx pnlNesting;
        internal PanelEx pnlExport;
        private ColumnHeader NAME_SUP;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;

        public FormExportProduction()
        {
            this.InitializeComponent();
        }

        // Dispose
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, while the base call
            // runs in both cases.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportProduction));
            this.barSpExport = new DevComponents.DotNetBar.Bar();
            this.lblComments = new DevComponents.DotNetBar.LabelItem();
            this.tbComments = new DevComponents.DotNetBar.TextBoxItem();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOptions = new DevComponents.DotNetBar.ButtonItem();
            this.spListViewExportSubContactor = new ElnoRa.SpListView();
            this.NAME_SUP = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.pnlNesting = new DevComponents.DotNetBar.PanelEx();
            this.pnlExport = new DevComponents.DotNetBar.PanelEx();
            this.splvFabJobExport = new ElnoRa.SpListView();
            this.RES_SUPP = new System.Windows.Forms.ColumnHeader();
            this.RES_NAM = new System.Windows.Forms.ColumnHeader();
            this.RES_ID = new System.Windows.Forms.ColumnHeader();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.splvNesting = new ElnoRa.SpListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.NES_ID = new System.Windows.Forms.ColumnHeader();
            this.splvExport = new ElnoRa.SpListView();
            this.WS_NAM = new System.Windows.Forms.ColumnHeader();
            this.LNK_NAM = new System.Windows.Forms.ColumnHeader();
            this.LNK_ID = new System.Windows.Forms.ColumnHeader();
            this.WS_ID = new System.Windows.Forms.ColumnHeader();
            this.FJB_ID = new System.Windows.Forms.ColumnHeader();
            this.tsExport = new DevComponents.DotNetBar.TabStrip();
            this.tiWsExport = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiFabJobExport = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.cmbExport = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenLocation = new DevComponents.DotNetBar.ButtonItem();
            this.pnlSubContract = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.barSpExport)).BeginInit();
            this.pnlExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splvFabJobExport.WorkingArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splvNesting.WorkingArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splvExport.WorkingArea)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExport)).BeginInit();
            this.pnlSubContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spListViewExportSubContactor.WorkingArea)).BeginInit();
            this.SuspendLayout();
            // 
            // barSpExport
            // 
            this.barSpExport.AntiAlias = true;
            this.barSpExport.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barSpExport.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barSpExport.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barSpExport.IsMaximized = false;
            this.barSpExport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblComments,
            this.tbComments,
            this.btnOK,
            this.btnCancel,
            this.btnOptions});
            this.barSpExport.ItemSpacing = 15;
            this.barSpExport.Location = new System.Drawing.Point(0, 289);
            this.barSpExport.Name = "barSpExport";
            this.barSpExport.RoundCorners = false;
            this.barSpExport.Size = new System.Drawing.Size(879, 44);
            this.barSpExport.Stretch = true;
            this.barSpExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barSpExport.TabIndex = 1;
            this.barSpExport.TabStop = false;
            // 
            // lblComments
            // 
            this.lblComments.Name = "lblComments";
            this.lblComments.PaddingLeft = 10;
            this.lblComments.Text = "<b>Comments</b>";
            // 
            // tbComments
            // 
            this.tbComments.MaxLength = 200;
            this.tbComments.Name = "tbComments";
            this.tbComments.TextBoxWidth = 200;
            this.tbComments.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // btnOptions
            // 
            this.btnOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOptions.Icon")));
            this.btnOptions.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Text = "Options";
            // 
            // spListViewExportSubContactor
            // 
            this.spListViewExportSubContactor.DefaultSelection = true;
            this.spListViewExportSubContactor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spListViewExportSubContactor.EnableMessageOverlay = false;
            this.spListViewExportSubContactor.EnableWaitAnim = false;
            this.spListViewExportSubContactor.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.spListViewExportSubContactor.ListView.CheckBoxes = true;
            this.spListViewExportSubContactor.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NAME_SUP,
            this.columnHeader3,
            this.columnHeader4});
            this.spListViewExportSubContactor.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spListViewExportSubContactor.ListView.EnableMessageOverlay = false;
            this.spListViewExportSubContactor.ListView.EnableWaitAnim = false;
            this.spListViewExportSubContactor.ListView.Location = new System.Drawing.Point(0, 1);
            this.spListViewExportSubContactor.ListView.Margin = new System.Windows.Forms.Padding(4);
            this.spListViewExportSubContactor.ListView.MessageOverlay = "";
            this.spListViewExportSubContactor.ListView.Name = "List";
            this.spListViewExportSubContactor.ListView.Size = new System.Drawing.Size(857, 240);
            this.spListViewExportSubContactor.ListView.TabIndex = 3;
            this.spListViewExportSubContactor.ListView.UseCompatibleStateImageBehavior = false;
            this.spListViewExportSubContactor.ListView.View = System.Windows.Forms.View.Details;
            this.spListViewExportSubContactor.Location = new System.Drawing.Point(0, 0);
            this.spListViewExportSubContactor.Margin = new System.Windows.Forms.Padding(4);
            this.spListViewExportSubContactor.MessageOverlay = "";
            this.spListViewExportSubContactor.Name = "WS_NES_ID";
            this.spListViewExportSubContactor.ShowUpdateButton = false;
            this.spListViewExportSubContactor.Size = new System.Drawing.Size(859, 269);
            this.spListViewExportSubContactor.SortColumn = 0;
            this.spListViewExportSubContactor.SortColumnOrder = 0;
            this.spListViewExportSubContactor.TabIndex = 4;
            // 
            // 
            // 
            this.spListViewExportSubContactor.WorkingArea.AntiAlias = true;
            this.spListViewExportSubContactor.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.spListViewExportSubContactor.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.spListViewExportSubContactor.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.spListViewExportSubContactor.WorkingArea.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.spListViewExportSubContactor.WorkingArea.IsMaximized = false;
            this.spListViewExportSubContactor.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.spListViewExportSubContactor.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.spListViewExportSubContactor.WorkingArea.Name = "barListView";
            this.spListViewExportSubContactor.WorkingArea.PaddingBottom = 0;
            this.spListViewExportSubContactor.WorkingArea.RoundCorners = false;
            this.spListViewExportSubContactor.WorkingArea.Size = new System.Drawing.Size(857, 26);
            this.spListViewExportSubContactor.WorkingArea.Stretch = true;
            this.spListViewExportSubContactor.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.spListViewExportSubContactor.WorkingArea.TabIndex = 0;
            this.spListViewExportSubContactor.WorkingArea.TabStop = false;
            this.spListViewExportSubContactor.WorkingArea.Text = "barItemListView";
            // 
            // NAME_SUP
            // 
            this.NAME_SUP.Text = "Subcontractor";
            this.NAME_SUP.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Fabrication Job";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Workstation";
            this.columnHeader4.Width = 150;
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.splvFabJobExport;
            this.tabItem1.Name = "tabNesting";
            this.tabItem1.Text = "Nesting";
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.splvFabJobExport;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "Nesting";
            // 
            // tabItem3
            // 
            this.tabItem3.AttachedControl = this.splvFabJobExport;
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "Nesting";
            // 
            // tabItem4
            // 
            this.tabItem4.AttachedControl = this.splvFabJobExport;
            this.tabItem4.Name = "tabFabJob";
            this.tabItem4.Text = "Nesting";
            // 
            // buttonItem4
            // 
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.Text = "X";
            // 
            // buttonItem6
            // 
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Text = "X";
            // 
            // buttonItem5
            // 
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.Text = "X";
            // 
            // buttonItem8
            // 
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Text = "X";
            // 
            // pnlNesting
            // 
            this.pnlNesting.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlNesting.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlNesting.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlNesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNesting.Location = new System.Drawing.Point(10, 10);
            this.pnlNesting.Name = "pnlNesting";
            this.pnlNesting.Size = new System.Drawing.Size(859, 269);
            this.pnlNesting.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNesting.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNesting.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlNesting.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNesting.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNesting.Style.GradientAngle = 90;
            this.pnlNesting.TabIndex = 28;
            // 
            // pnlExport
            // 
            this.pnlExport.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlExport.Controls.Add(this.splvFabJobExport);
            this.pnlExport.Controls.Add(this.splitContainer);
            this.pnlExport.Controls.Add(this.tsExport);
            this.pnlExport.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExport.Location = new System.Drawing.Point(10, 10);
            this.pnlExport.Name = "pnlExport";
            this.pnlExport.Size = new System.Drawing.Size(859, 269);
            this.pnlExport.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlExport.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlExport.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlExport.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlExport.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlExport.Style.GradientAngle = 90;
            this.pnlExport.TabIndex = 29;
            // 
            // splvFabJobExport
            // 
            this.splvFabJobExport.DefaultSelection = true;
            this.splvFabJobExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splvFabJobExport.EnableMessageOverlay = false;
            this.splvFabJobExport.EnableWaitAnim = false;
            this.splvFabJobExport.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.splvFabJobExport.ListView.CheckBoxes = true;
            this.splvFabJobExport.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.RES_SUPP,
            this.RES_NAM,
            this.RES_ID});
            this.splvFabJobExport.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splvFabJobExport.ListView.EnableMessageOverlay = false;
            this.splvFabJobExport.ListView.EnableWaitAnim = false;
            this.splvFabJobExport.ListView.Location = new System.Drawing.Point(0, 1);
            this.splvFabJobExport.ListView.Margin = new System.Windows.Forms.Padding(4);
            this.splvFabJobExport.ListView.MessageOverlay = "";
            this.splvFabJobExport.ListView.Name = "List";
            this.splvFabJobExport.ListView.Size = new System.Drawing.Size(857, 213);
            this.splvFabJobExport.ListView.TabIndex = 1;
            this.splvFabJobExport.ListView.UseCompatibleStateImageBehavior = false;
            this.splvFabJobExport.ListView.View = System.Windows.Forms.View.Details;
            this.splvFabJobExport.Location = new System.Drawing.Point(0, 27);
            this.splvFabJobExport.Margin = new System.Windows.Forms.Padding(4);
            this.splvFabJobExport.MessageOverlay = "";
            this.splvFabJobExport.Name = "splvFJBExp";
            this.splvFabJobExport.ShowUpdateButton = false;
            this.splvFabJobExport.Size = new System.Drawing.Size(859, 242);
            this.splvFabJobExport.SortColumn = 0;
            this.splvFabJobExport.SortColumnOrder = 0;
            this.splvFabJobExport.TabIndex = 2;
            // 
            // 
            // 
            this.splvFabJobExport.WorkingArea.AntiAlias = true;
            this.splvFabJobExport.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.splvFabJobExport.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.splvFabJobExport.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.splvFabJobExport.WorkingArea.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.splvFabJobExport.WorkingArea.IsMaximized = false;
            this.splvFabJobExport.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.splvFabJobExport.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.splvFabJobExport.WorkingArea.Name = "barListView";
            this.splvFabJobExport.WorkingArea.PaddingBottom = 0;
            this.splvFabJobExport.WorkingArea.RoundCorners = false;
            this.splvFabJobExport.WorkingArea.Size = new System.Drawing.Size(857, 26);
            this.splvFabJobExport.WorkingArea.Stretch = true;
            this.splvFabJobExport.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.splvFabJobExport.WorkingArea.TabIndex = 0;
            this.splvFabJobExport.WorkingArea.TabStop = false;
            this.splvFabJobExport.WorkingArea.Text = "barItemListView";
            // 
            // RES_SUPP
            // 
            this.RES_SUPP.Text = "Supplier";
            this.RES_SUPP.Width = 120;
            // 
            // RES_NAM
            // 
            this.RES_NAM.Text = "Resource";
            this.RES_NAM.Width = 200;
            // 
            // RES_ID
            // 
            this.RES_ID.Text = "";
            this.RES_ID.Width = 0;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 27);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.splvNesting);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.splvExport);
            this.splitContainer.Size = new System.Drawing.Size(859, 242);
            this.splitContainer.SplitterDistance = 180;
            this.splitContainer.TabIndex = 1;
            // 
            // splvNesting
            // 
            this.splvNesting.DefaultSelection = true;
            this.splvNesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splvNesting.EnableMessageOverlay = false;
            this.splvNesting.EnableWaitAnim = false;
            this.splvNesting.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.splvNesting.ListView.CheckBoxes = true;
            this.splvNesting.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.NES_ID});
            this.splvNesting.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splvNesting.ListView.EnableMessageOverlay = false;
            this.splvNesting.ListView.EnableWaitAnim = false;
            this.splvNesting.ListView.Location = new System.Drawing.Point(0, 1);
            this.splvNesting.ListView.Margin = new System.Windows.Forms.Padding(4);
            this.splvNesting.ListView.MessageOverlay = "";
            this.splvNesting.ListView.Name = "List";
            this.splvNesting.ListView.Size = new System.Drawing.Size(178, 213);
            this.splvNesting.ListView.TabIndex = 1;
            this.splvNesting.ListView.UseCompatibleStateImageBehavior = false;
            this.splvNesting.ListView.View = System.Windows.Forms.View.List;
            this.splvNesting.Location = new System.Drawing.Point(0, 0);
            this.splvNesting.Margin = new System.Windows.Forms.Padding(4);
            this.splvNesting.MessageOverlay = "";
            this.splvNesting.Name = "splvExpNes";
            this.splvNesting.ShowUpdateButton = false;
            this.splvNesting.Size = new System.Drawing.Size(180, 242);
            this.splvNesting.SortColumn = 0;
            this.splvNesting.SortColumnOrder = 0;
            this.splvNesting.TabIndex = 1;
            // 
            // 
            // 
            this.splvNesting.WorkingArea.AntiAlias = true;
            this.splvNesting.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.splvNesting.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.splvNesting.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.splvNesting.WorkingArea.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.splvNesting.WorkingArea.IsMaximized = false;
            this.splvNesting.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.splvNesting.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.splvNesting.WorkingArea.Name = "barListView";
            this.splvNesting.WorkingArea.PaddingBottom = 0;
            this.splvNesting.WorkingArea.RoundCorners = false;
            this.splvNesting.WorkingArea.Size = new System.Drawing.Size(178, 26);
            this.splvNesting.WorkingArea.Stretch = true;
            this.splvNesting.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.splvNesting.WorkingArea.TabIndex = 0;
            this.splvNesting.WorkingArea.TabStop = false;
            this.splvNesting.WorkingArea.Text = "barItemListView";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "";
            this.columnHeader9.Width = 200;
            // 
            // NES_ID
            // 
            this.NES_ID.Text = "";
            this.NES_ID.Width = 0;
            // 
            // splvExport
            // 
            this.splvExport.DefaultSelection = true;
            this.splvExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splvExport.EnableMessageOverlay = false;
            this.splvExport.EnableWaitAnim = false;
            this.splvExport.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.splvExport.ListView.CheckBoxes = true;
            this.splvExport.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.WS_NAM,
            this.LNK_NAM,
            this.LNK_ID,
            this.WS_ID,
            this.FJB_ID});
            this.splvExport.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splvExport.ListView.EnableMessageOverlay = false;
            this.splvExport.ListView.EnableWaitAnim = false;
            this.splvExport.ListView.Location = new System.Drawing.Point(0, 1);
            this.splvExport.ListView.Margin = new System.Windows.Forms.Padding(4);
            this.splvExport.ListView.MessageOverlay = "";
            this.splvExport.ListView.Name = "List";
            this.splvExport.ListView.Size = new System.Drawing.Size(673, 213);
            this.splvExport.ListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.splvExport.ListView.TabIndex = 1;
            this.splvExport.ListView.UseCompatibleStateImageBehavior = false;
            this.splvExport.ListView.View = System.Windows.Forms.View.Details;
            this.splvExport.Location = new System.Drawing.Point(0, 0);
            this.splvExport.Margin = new System.Windows.Forms.Padding(4);
            this.splvExport.MessageOverlay = "";
            this.splvExport.Name = "lsvExportWorkstations";
            this.splvExport.ShowUpdateButton = false;
            this.splvExport.Size = new System.Drawing.Size(675, 242);
            this.splvExport.SortColumn = 4;
            this.splvExport.SortColumnOrder = 1;
            this.splvExport.TabIndex = 1;
            // 
            // 
            // 
            this.splvExport.WorkingArea.AntiAlias = true;
            this.splvExport.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.splvExport.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.splvExport.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.splvExport.WorkingArea.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.splvExport.WorkingArea.IsMaximized = false;
            this.splvExport.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.splvExport.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.splvExport.WorkingArea.Name = "barListView";
            this.splvExport.WorkingArea.PaddingBottom = 0;
            this.splvExport.WorkingArea.RoundCorners = false;
            this.splvExport.WorkingArea.Size = new System.Drawing.Size(673, 26);
            this.splvExport.WorkingArea.Stretch = true;
            this.splvExport.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.splvExport.WorkingArea.TabIndex = 0;
            this.splvExport.WorkingArea.TabStop = false;
            this.splvExport.WorkingArea.Text = "barItemListView";
            // 
            // WS_NAM
            // 
            this.WS_NAM.Text = "Workstation";
            this.WS_NAM.Width = 130;
            // 
            // LNK_NAM
            // 
            this.LNK_NAM.Text = "Link";
            this.LNK_NAM.Width = 120;
            // 
            // LNK_ID
            // 
            this.LNK_ID.Text = "";
            this.LNK_ID.Width = 0;
            // 
            // WS_ID
            // 
            this.WS_ID.Text = "";
            this.WS_ID.Width = 0;
            // 
            // FJB_ID
            // 
            this.FJB_ID.Text = "Fabrication Job";
            this.FJB_ID.Width = 200;
            // 
            // tsExport
            // 
            this.tsExport.CanReorderTabs = false;
            this.tsExport.CloseButtonVisible = false;
            this.tsExport.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsExport.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsExport.ForeColor = System.Drawing.Color.Black;
            this.tsExport.Location = new System.Drawing.Point(0, 0);
            this.tsExport.Name = "tsExport";
            this.tsExport.SelectedTab = this.tiWsExport;
            this.tsExport.Size = new System.Drawing.Size(859, 27);
            this.tsExport.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsExport.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsExport.TabIndex = 2;
            this.tsExport.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsExport.Tabs.Add(this.tiWsExport);
            this.tsExport.Tabs.Add(this.tiFabJobExport);
            this.tsExport.AutoSelectAttachedControl = true;
            this.tsExport.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsExport.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsExport.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsExport.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsExport.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsExport.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // tiWsExport
            // 
            this.tiWsExport.AttachedControl = this.splitContainer;
            this.tiWsExport.Name = "tiWsExport";
            this.tiWsExport.Text = "Export";
            // 
            // tiFabJobExport
            // 
            this.tiFabJobExport.AttachedControl = this.splvFabJobExport;
            this.tiFabJobExport.Name = "tiFabJobExport";
            this.tiFabJobExport.Text = "Export";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPrincipal.Controls.Add(this.cmbExport);
            this.pnlPrincipal.Controls.Add(this.pnlSubContract);
            this.pnlPrincipal.Controls.Add(this.pnlExport);
            this.pnlPrincipal.Controls.Add(this.pnlNesting);
            this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(879, 289);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 2;
            // 
            // cmbExport
            // 
            this.cmbExport.AntiAlias = true;
            this.cmbExport.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbExport.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbExport.IsMaximized = false;
            this.cmbExport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbExport});
            this.cmbExport.Location = new System.Drawing.Point(369, 131);
            this.cmbExport.Margin = new System.Windows.Forms.Padding(4);
            this.cmbExport.Name = "cmbExport";
            this.cmbExport.Size = new System.Drawing.Size(140, 27);
            this.cmbExport.Stretch = true;
            this.cmbExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbExport.TabIndex = 40;
            this.cmbExport.TabStop = false;
            // 
            // btnCmbExport
            // 
            this.btnCmbExport.AutoExpandOnClick = true;
            this.btnCmbExport.Name = "btnCmbExport";
            this.btnCmbExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOpenLocation});
            this.btnCmbExport.Text = "Export";
            // 
            // btnOpenLocation
            // 
            this.btnOpenLocation.Name = "btnOpenLocation";
            this.btnOpenLocation.Text = "Close";
            // 
            // pnlSubContract
            // 
            this.pnlSubContract.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSubContract.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlSubContract.Controls.Add(this.spListViewExportSubContactor);
            this.pnlSubContract.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSubContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubContract.Location = new System.Drawing.Point(10, 10);
            this.pnlSubContract.Name = "pnlSubContract";
            this.pnlSubContract.Size = new System.Drawing.Size(859, 269);
            this.pnlSubContract.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSubContract.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSubContract.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSubContract.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSubContract.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSubContract.Style.GradientAngle = 90;
            this.pnlSubContract.TabIndex = 39;
            // 
            // FormExportProduction
            // 
            this.ClientSize = new System.Drawing.Size(879, 333);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.barSpExport);
            this.DoubleBuffered = true;
            this.HelpId = 174;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormExportProduction";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export";
            ((System.ComponentModel.ISupportInitialize)(this.barSpExport)).EndInit();
            this.pnlExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splvFabJobExport.WorkingArea)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splvNesting.WorkingArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splvExport.WorkingArea)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbExport)).EndInit();
            this.pnlSubContract.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spListViewExportSubContactor.WorkingArea)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
