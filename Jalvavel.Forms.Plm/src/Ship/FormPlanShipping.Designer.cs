namespace Jalvavel.Forms.Plm.Ship
{
    using MT = global::Jalvavel.Forms.Plm.Ship.FormPlanShipping;

    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormPlanShipping : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components = null;

        internal ElnoRa.Data.Alridex.Plan.CalendarViewSelector calendarViewSelector;
        internal ElnoRa.Data.Alridex.Ship.CarriageStateFilterSelector carriageStateFilterSelector;
        internal ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar timeLineViewToolBar1;
        internal ElnoRa.Data.Alridex.Plan.Schedule.ScheduleChartResourceListView scheduleView;
        internal ElnoRa.SP_DataGridView dgvCarriages;
        internal ElnoRa.SpDockingExtender spDockingExtender;
        private System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.BindingSource bsCarriageTable;
        internal DevComponents.DotNetBar.ButtonItem btnPlan;
        internal DevComponents.DotNetBar.ContextMenuBar cmbCarriage;
        internal DevComponents.DotNetBar.ButtonItem btnCmbCarriage;
        internal DevComponents.DotNetBar.ButtonItem btnAnyFilter;
        internal DevComponents.DotNetBar.ButtonItem btnProjectFilter;
        internal DevComponents.DotNetBar.ButtonItem btnCustomerFilter;
        internal DevComponents.DotNetBar.ButtonItem btnMefFilter;

        public FormPlanShipping()
            : base()
        {
            this.InitializeComponent();

            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (true == disposing)
            {
                if (null != this.components)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MT));
            this.components = new System.ComponentModel.Container();
            this.calendarViewSelector = new ElnoRa.Data.Alridex.Plan.CalendarViewSelector();
            this.carriageStateFilterSelector = new ElnoRa.Data.Alridex.Ship.CarriageStateFilterSelector();
            this.timeLineViewToolBar1 = new ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar();
            this.scheduleView = new ElnoRa.Data.Alridex.Plan.Schedule.ScheduleChartResourceListView();
            this.dgvCarriages = new ElnoRa.SP_DataGridView();
            this.bsCarriageTable = new System.Windows.Forms.BindingSource(this.components);
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.cmbCarriage = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbCarriage = new DevComponents.DotNetBar.ButtonItem();
            this.btnPlan = new DevComponents.DotNetBar.ButtonItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnAnyFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnProjectFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnCustomerFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnMefFilter = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarriages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCarriage)).BeginInit();
            this.SuspendLayout();
            // 
            // spDockingExtender.GetSpDockProperties(this.tsButtonBar)
            // 
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.dockSiteRight)
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.imageList1;
            // 
            // spDockingExtender.GetSpDockProperties(this.dockSiteBottom)
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.dockSiteLeft)
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.pnlRecherche)
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            // 
            // pnlRecherche.Style
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft)
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight)
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop)
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom)
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.dockSiteTop)
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // calendarViewSelector
            // 
            this.calendarViewSelector.GlobalItem = false;
            this.calendarViewSelector.Name = "calendarViewSelector";
            this.calendarViewSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Day;
            // 
            // spDockingExtender.GetSpDockProperties(this.ecCle0)
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.ecCle1)
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // carriageStateFilterSelector
            // 
            this.carriageStateFilterSelector.GlobalItem = false;
            this.carriageStateFilterSelector.Name = "carriageStateFilterSelector";
            // 
            // timeLineViewToolBar1
            // 
            this.timeLineViewToolBar1.AntiAlias = true;
            this.timeLineViewToolBar1.CalendarViewSelector = this.calendarViewSelector;
            this.timeLineViewToolBar1.DisplayAllDay = false;
            this.timeLineViewToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeLineViewToolBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.timeLineViewToolBar1.Font = new System.Drawing.Font("Calibri", 9F);
            this.timeLineViewToolBar1.ItemSpacing = 5;
            this.timeLineViewToolBar1.Location = new System.Drawing.Point(0, 0);
            this.timeLineViewToolBar1.Name = "timeLineViewToolBar1";
            this.timeLineViewToolBar1.NbPeriod = ((uint)(1u));
            this.timeLineViewToolBar1.PaddingLeft = 2;
            this.timeLineViewToolBar1.PaddingTop = 2;
            this.timeLineViewToolBar1.RoundCorners = false;
            this.timeLineViewToolBar1.SelectedDate = new System.DateTime(2012, 11, 8, 11, 13, 12, 885);
            this.timeLineViewToolBar1.Size = new System.Drawing.Size(881, 29);
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar1).StateButton = null;
            this.timeLineViewToolBar1.Stretch = true;
            this.timeLineViewToolBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.timeLineViewToolBar1.TabIndex = 1;
            this.timeLineViewToolBar1.TabStop = false;
            this.timeLineViewToolBar1.Text = "";
            // 
            // spDockingExtender.GetSpDockProperties(this.lblCle0)
            // 
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // spDockingExtender.GetSpDockProperties(this.lblCle1)
            // 
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.calendarViewSelector,
            this.carriageStateFilterSelector});
            // 
            // scheduleView
            // 
            this.scheduleView.BackColor = System.Drawing.Color.Transparent;
            this.scheduleView.CalendarViewSelector = this.calendarViewSelector;
            this.scheduleView.Location = new System.Drawing.Point(14, 37);
            this.scheduleView.Name = "scheduleView";
            this.scheduleView.ResourceHeaderColumnText = "Carriage";
            this.scheduleView.Size = new System.Drawing.Size(381, 151);
            this.spDockingExtender.GetSpDockProperties(this.scheduleView).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.scheduleView).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.scheduleView).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.scheduleView).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.scheduleView).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.scheduleView).Title = "Plan";
            this.scheduleView.TabIndex = 3;
            this.scheduleView.TimeLineViewToolBar = this.timeLineViewToolBar1;
            // 
            // pnlPrincipal.Controls
            // 
            this.pnlPrincipal.Controls.Add(this.cmbCarriage);
            this.pnlPrincipal.Controls.Add(this.dgvCarriages);
            this.pnlPrincipal.Controls.Add(this.scheduleView);
            this.pnlPrincipal.Controls.Add(this.timeLineViewToolBar1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            // 
            // pnlPrincipal.Style
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 347);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            // 
            // dgvCarriages
            // 
            this.dgvCarriages.AllowUserToAddRows = true;
            this.dgvCarriages.AllowUserToChangeEditGrid = true;
            this.dgvCarriages.AllowUserToDeleteRows = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCarriages.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCarriages.AllowUserToResizeColumns = true;
            this.dgvCarriages.AllowUserToResizeRows = false;
            this.spDockingExtender.GetSpDockProperties(this.dgvCarriages).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvCarriages).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvCarriages).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.dgvCarriages).ImageIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.dgvCarriages).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvCarriages).Title = "Carriages";
            this.dgvCarriages.SupportFiltering = false;
            this.dgvCarriages.TabIndex = 4;
            this.dgvCarriages.VirtualMode = false;
            // 
            // bsCarriageTable
            // 
            this.bsCarriageTable.DataSource = typeof(NormeLin.Plm.Ship.Carriage.Carriage_Table);
            this.dgvCarriages.DataMember = "";
            this.dgvCarriages.DataSource = this.bsCarriageTable;
            this.dgvCarriages.AutoGenerateColumns = false;
            this.dgvCarriages.BackgroundColor = System.Drawing.Color.White;
            this.dgvCarriages.CanEditGrid = true;
            this.dgvCarriages.CanShowToolBar = true;
            this.dgvCarriages.ColumnHeaderVisible = true;
            this.dgvCarriages.EditGrid = false;
            this.dgvCarriages.EnableButtonNewInBar = true;
            this.dgvCarriages.EnableButtonSupprInBar = true;
            this.dgvCarriages.EnableWaitAnim = false;
            this.dgvCarriages.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvCarriages.Location = new System.Drawing.Point(14, 199);
            this.dgvCarriages.MultiSelect = true;
            this.dgvCarriages.Name = "dgvCarriages";
            this.dgvCarriages.RowHeadersVisible = true;
            this.dgvCarriages.SaveConfig = true;
            this.dgvCarriages.ShowColumnContextMenu = true;
            this.dgvCarriages.ShowToolBar = false;
            this.dgvCarriages.Size = new System.Drawing.Size(381, 135);
            this.dgvCarriages.SortString = null;
            // 
            // cmbCarriage
            // 
            this.cmbCarriage.AntiAlias = true;
            this.cmbCarriage.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbCarriage.Font = new System.Drawing.Font("Calibri", 9F);
            this.cmbCarriage.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbCarriage});
            this.cmbCarriage.Location = new System.Drawing.Point(627, 118);
            this.cmbCarriage.Name = "cmbCarriage";
            this.cmbCarriage.Size = new System.Drawing.Size(79, 25);
            this.spDockingExtender.GetSpDockProperties(this.cmbCarriage).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbCarriage).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbCarriage).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbCarriage).StateButton = null;
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.BaseAutoHide;
            this.cmbCarriage.Stretch = true;
            this.cmbCarriage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbCarriage.TabIndex = 5;
            this.cmbCarriage.TabStop = false;
            // 
            // btnCmbCarriage
            // 
            this.btnCmbCarriage.AutoExpandOnClick = true;
            this.btnCmbCarriage.Name = "btnCmbCarriage";
            this.btnCmbCarriage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPlan});
            this.btnCmbCarriage.Text = "Carriages";
            // 
            // btnPlan
            // 
            this.btnPlan.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPlan.Icon")));
            this.btnPlan.Name = "btnPlan";
            this.btnPlan.Text = "Plan";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "icon-Devs-color.png");
            // 
            // btnAnyFilter
            // 
            this.btnAnyFilter.CanCustomize = false;
            this.btnAnyFilter.Category = "filter";
            this.btnAnyFilter.Checked = true;
            this.btnAnyFilter.GlobalItem = false;
            this.btnAnyFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAnyFilter.Icon")));
            this.btnAnyFilter.Name = "btnAnyFilter";
            this.btnAnyFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF1);
            this.btnAnyFilter.Tooltip = "Show all";
            // 
            // btnProjectFilter
            // 
            this.btnProjectFilter.CanCustomize = false;
            this.btnProjectFilter.Category = "filter";
            this.btnProjectFilter.GlobalItem = false;
            this.btnProjectFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnProjectFilter.Icon")));
            this.btnProjectFilter.Name = "btnProjectFilter";
            this.btnProjectFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF3);
            this.btnProjectFilter.Tooltip = "Filter projects";
            // 
            // btnCustomerFilter
            // 
            this.btnCustomerFilter.CanCustomize = false;
            this.btnCustomerFilter.Category = "filter";
            this.btnCustomerFilter.GlobalItem = false;
            this.btnCustomerFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCustomerFilter.Icon")));
            this.btnCustomerFilter.Name = "btnCustomerFilter";
            this.btnCustomerFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF5);
            this.btnCustomerFilter.Tooltip = "Filter customer";
            // 
            // btnMefFilter
            // 
            this.btnMefFilter.CanCustomize = false;
            this.btnMefFilter.Category = "filter";
            this.btnMefFilter.GlobalItem = false;
            this.btnMefFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnMefFilter.Icon")));
            this.btnMefFilter.Name = "btnMefFilter";
            this.btnMefFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF6);
            this.btnMefFilter.Tooltip = "Filter MEF";
            // 
            // FormPlanShipping
            // 
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 116;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPlanShipping";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Planning";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarriages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCarriage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
