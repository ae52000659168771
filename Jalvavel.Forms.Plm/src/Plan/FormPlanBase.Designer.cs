namespace Jalvavel.Forms.Plm.Plan
{
    partial class FormPlanBase
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libérer toutes les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlanBase));
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.dgvProject = new ElnoRa.SP_DataGridView();
            this.bsPlanningProjectTable = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlGant = new DevComponents.DotNetBar.PanelEx();
            this.ganttChartTaskListView = new ElnoRa.Data.Alridex.Plan.Gantt.GanttChartTaskListView();
            this.calendarViewSelector = new ElnoRa.Data.Alridex.Plan.CalendarViewSelector();
            this.timeLineViewToolBar = new ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar();
            this.btnLinkTimeLineScroll = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPert = new DevComponents.DotNetBar.PanelEx();
            this.pnlProjectList = new DevComponents.DotNetBar.PanelEx();
            this.CmbPlP = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnPlP = new DevComponents.DotNetBar.ButtonItem();
            this.btnEditPlP = new DevComponents.DotNetBar.ButtonItem();
            this.taskEditor = new Jalvavel.Forms.Plm.Plan.TaskEditor.TaskEditor();
            this.tabStrip = new ElnoRa.Data.SpTabStrip();
            this.btnFilter = new ElnoRa.Data.ButtonLevel();
            this.btnTabProject = new ElnoRa.Data.ButtonLevel();
            this.btnTabTask = new ElnoRa.Data.ButtonLevel();
            this.btnTabPert = new ElnoRa.Data.ButtonLevel();
            this.btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
            this.scheduleChartResourceListView = new ElnoRa.Data.Alridex.Plan.Schedule.ScheduleChartResourceListView();
            this.taskViewer = new ElnoRa.Data.Alridex.Plan.TaskViewer();
            this.loadDiagramView = new ElnoRa.Data.Alridex.Plan.Load.LoadChartResourceListView();
            this.ilBarManager = new System.Windows.Forms.ImageList(this.components);
            this.btnWorkload = new DevComponents.DotNetBar.ButtonItem();
            this.btnPlanning = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectTable)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.pnlGant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).BeginInit();
            this.pnlPert.SuspendLayout();
            this.pnlProjectList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmbPlP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            this.SuspendLayout();
            // 
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.None;
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 368);
            this.dockSiteBottom.Size = new System.Drawing.Size(746, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 368);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            this.dockSiteRight.Location = new System.Drawing.Point(746, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 368);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 368);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(746, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 368);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.dockSiteTop.Size = new System.Drawing.Size(746, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 368);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(746, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(746, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            this.barManager.Images = this.ilBarManager;
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.calendarViewSelector,
            this.btnWorkload,
            this.btnPlanning});
            this.tsButtonBar.Size = new System.Drawing.Size(746, 41);
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            this.pnlRecherche.Size = new System.Drawing.Size(746, 30);
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.scheduleChartResourceListView);
            this.pnlPrincipal.Controls.Add(this.taskViewer);
            this.pnlPrincipal.Controls.Add(this.loadDiagramView);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(746, 297);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = "Projet";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Titre = "Projet";
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dgvProject
            // 
            this.dgvProject.AllowExpandButtons = false;
            this.dgvProject.AllowUserToAddRows = true;
            this.dgvProject.AllowUserToChangeEditGrid = true;
            this.dgvProject.AllowUserToDeleteRows = true;
            this.dgvProject.AllowUserToResizeColumns = true;
            this.dgvProject.AllowUserToResizeRows = true;
            this.dgvProject.AutoGenerateColumns = false;
            this.dgvProject.BackgroundColor = System.Drawing.Color.White;
            this.dgvProject.CanEditGrid = true;
            this.dgvProject.CanShowToolBar = true;
            this.dgvProject.ColumnHeaderVisible = true;
            this.dgvProject.DataMember = "";
            this.dgvProject.DataSource = this.bsPlanningProjectTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProject.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProject.EditGrid = true;
            this.dgvProject.EnableButtonNewInBar = true;
            this.dgvProject.EnableButtonSupprInBar = true;
            this.dgvProject.EnableWaitAnim = false;
            this.dgvProject.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvProject.Location = new System.Drawing.Point(0, 0);
            this.dgvProject.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProject.MultiSelect = false;
            this.dgvProject.Name = "dgvProject";
            this.dgvProject.RowHeadersVisible = true;
            this.dgvProject.SaveConfig = false;
            this.dgvProject.ShowColumnContextMenu = true;
            this.dgvProject.ShowToolBar = false;
            this.dgvProject.Size = new System.Drawing.Size(726, 122);
            this.dgvProject.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).StateButton = null;
            this.dgvProject.SupportFiltering = false;
            this.dgvProject.TabIndex = 0;
            this.dgvProject.VirtualMode = false;
            // 
            // bsPlanningProjectTable
            // 
            this.bsPlanningProjectTable.DataSource = typeof(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Table);
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.pnlGant);
            this.pnlGeneral.Controls.Add(this.pnlPert);
            this.pnlGeneral.Controls.Add(this.tabStrip);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Location = new System.Drawing.Point(12, 6);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(1);
            this.pnlGeneral.Size = new System.Drawing.Size(728, 157);
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ShareMode = ElnoRa.AutoDocShareMode.CurrentSide;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).Title = "Global";
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 2;
            // 
            // pnlGant
            // 
            this.pnlGant.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGant.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGant.Controls.Add(this.ganttChartTaskListView);
            this.pnlGant.Controls.Add(this.timeLineViewToolBar);
            this.pnlGant.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGant.Location = new System.Drawing.Point(1, 34);
            this.pnlGant.Name = "pnlGant";
            this.pnlGant.Size = new System.Drawing.Size(726, 122);
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).StateButton = null;
            this.pnlGant.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGant.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGant.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGant.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGant.Style.GradientAngle = 90;
            this.pnlGant.TabIndex = 6;
            // 
            // ganttChartTaskListView
            // 
            this.ganttChartTaskListView.BackColor = System.Drawing.Color.Transparent;
            this.ganttChartTaskListView.CalendarViewSelector = this.calendarViewSelector;
            this.ganttChartTaskListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ganttChartTaskListView.Location = new System.Drawing.Point(0, 29);
            this.ganttChartTaskListView.Name = "ganttChartTaskListView";
            this.ganttChartTaskListView.Size = new System.Drawing.Size(726, 93);
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ganttChartTaskListView).StateButton = null;
            this.ganttChartTaskListView.TabIndex = 1;
            this.ganttChartTaskListView.TimeLineViewToolBar = this.timeLineViewToolBar;
            // 
            // calendarViewSelector
            // 
            this.calendarViewSelector.GlobalItem = false;
            this.calendarViewSelector.Name = "calendarViewSelector";
            this.calendarViewSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Day;
            // 
            // timeLineViewToolBar
            // 
            this.timeLineViewToolBar.AntiAlias = true;
            this.timeLineViewToolBar.CalendarViewSelector = this.calendarViewSelector;
            this.timeLineViewToolBar.DisplayAllDay = false;
            this.timeLineViewToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeLineViewToolBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.timeLineViewToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.timeLineViewToolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLinkTimeLineScroll});
            this.timeLineViewToolBar.ItemSpacing = 5;
            this.timeLineViewToolBar.Location = new System.Drawing.Point(0, 0);
            this.timeLineViewToolBar.Name = "timeLineViewToolBar";
            this.timeLineViewToolBar.NbPeriod = ((uint)(1u));
            this.timeLineViewToolBar.PaddingLeft = 2;
            this.timeLineViewToolBar.PaddingTop = 2;
            this.timeLineViewToolBar.RoundCorners = false;
            this.timeLineViewToolBar.SelectedDate = new System.DateTime(2012, 12, 12, 16, 9, 19, 0);
            this.timeLineViewToolBar.Size = new System.Drawing.Size(726, 29);
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).StateButton = null;
            this.timeLineViewToolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.timeLineViewToolBar.Stretch = true;
            this.timeLineViewToolBar.TabIndex = 1;
            this.timeLineViewToolBar.TabStop = false;
            // 
            // btnLinkTimeLineScroll
            // 
            this.btnLinkTimeLineScroll.AutoCheckOnClick = true;
            this.btnLinkTimeLineScroll.Checked = true;
            this.btnLinkTimeLineScroll.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLinkTimeLineScroll.Icon")));
            this.btnLinkTimeLineScroll.Name = "btnLinkTimeLineScroll";
            // 
            // pnlPert
            // 
            this.pnlPert.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPert.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPert.Controls.Add(this.pnlProjectList);
            this.pnlPert.Controls.Add(this.taskEditor);
            this.pnlPert.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPert.Location = new System.Drawing.Point(1, 34);
            this.pnlPert.Name = "pnlPert";
            this.pnlPert.Size = new System.Drawing.Size(726, 122);
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).StateButton = null;
            this.pnlPert.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPert.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPert.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPert.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlPert.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPert.Style.GradientAngle = 90;
            this.pnlPert.TabIndex = 7;
            // 
            // pnlProjectList
            // 
            this.pnlProjectList.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProjectList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlProjectList.Controls.Add(this.CmbPlP);
            this.pnlProjectList.Controls.Add(this.dgvProject);
            this.pnlProjectList.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProjectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjectList.Location = new System.Drawing.Point(0, 0);
            this.pnlProjectList.Name = "pnlProjectList";
            this.pnlProjectList.Size = new System.Drawing.Size(726, 122);
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).StateButton = null;
            this.pnlProjectList.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProjectList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProjectList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProjectList.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlProjectList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProjectList.Style.GradientAngle = 90;
            this.pnlProjectList.TabIndex = 0;
            // 
            // CmbPlP
            // 
            this.CmbPlP.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.CmbPlP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.CmbPlP.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnPlP});
            this.CmbPlP.Location = new System.Drawing.Point(3, 16);
            this.CmbPlP.Name = "CmbPlP";
            this.CmbPlP.Size = new System.Drawing.Size(171, 25);
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).StateButton = null;
            this.CmbPlP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CmbPlP.Stretch = true;
            this.CmbPlP.TabIndex = 2;
            this.CmbPlP.TabStop = false;
            // 
            // cmBtnPlP
            // 
            this.cmBtnPlP.AutoExpandOnClick = true;
            this.cmBtnPlP.Name = "cmBtnPlP";
            this.cmBtnPlP.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEditPlP});
            // 
            // btnEditPlP
            // 
            this.btnEditPlP.AlternateShortCutText = "Alt+Suppr";
            this.btnEditPlP.BeginGroup = true;
            this.btnEditPlP.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEditPlP.Icon")));
            this.btnEditPlP.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnEditPlP.Name = "btnEditPlP";
            this.btnEditPlP.Text = "Supprimer";
            // 
            // taskEditor
            // 
            this.taskEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskEditor.Location = new System.Drawing.Point(0, 0);
            this.taskEditor.Name = "taskEditor";
            this.taskEditor.Size = new System.Drawing.Size(726, 122);
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).StateButton = null;
            this.taskEditor.TabIndex = 1;
            // 
            // tabStrip
            // 
            this.tabStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.tabStrip.AntiAlias = true;
            this.tabStrip.AutoHideAnimationTime = 800;
            this.tabStrip.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabStrip.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFilter,
            this.btnTabProject,
            this.btnTabTask,
            this.btnTabPert,
            this.btnLevelDown,
            this.btnLevelUp});
            this.tabStrip.Location = new System.Drawing.Point(1, 1);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.RoundCorners = false;
            this.tabStrip.SelectedTab = this.btnFilter;
            this.tabStrip.Size = new System.Drawing.Size(726, 33);
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).StateButton = null;
            this.tabStrip.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabStrip.Stretch = true;
            this.tabStrip.TabIndex = 5;
            this.tabStrip.TabStop = false;
            // 
            // btnFilter
            // 
            this.btnFilter.AttachedControl = null;
            this.btnFilter.BeginGroup = true;
            this.btnFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFilter.Checked = true;
            this.btnFilter.LevelText = "";
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.SelectedElement = "";
            this.btnFilter.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnFilter.SelectedGUID = "";
            this.btnFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnFilter.Stretch = true;
            this.btnFilter.Tag = "G";
            this.btnFilter.Text = "Filtres";
            // 
            // btnTabProject
            // 
            this.btnTabProject.AttachedControl = this.pnlProjectList;
            this.btnTabProject.BeginGroup = true;
            this.btnTabProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnTabProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPlanningProjectTable, "Table.Cod", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation));
            this.btnTabProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnTabProject.Icon")));
            this.btnTabProject.LevelText = "Projets";
            this.btnTabProject.Name = "btnTabProject";
            this.btnTabProject.SelectedElement = "";
            this.btnTabProject.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnTabProject.SelectedGUID = "";
            this.btnTabProject.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnTabProject.Stretch = true;
            this.btnTabProject.Tag = "G";
            // 
            // btnTabTask
            // 
            this.btnTabTask.AttachedControl = this.taskEditor;
            this.btnTabTask.BeginGroup = true;
            this.btnTabTask.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnTabTask.Icon = ((System.Drawing.Icon)(resources.GetObject("btnTabTask.Icon")));
            this.btnTabTask.LevelText = "Tâches";
            this.btnTabTask.Name = "btnTabTask";
            this.btnTabTask.SelectedElement = "";
            this.btnTabTask.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnTabTask.SelectedGUID = "";
            this.btnTabTask.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnTabTask.Stretch = true;
            this.btnTabTask.Tag = "G";
            // 
            // btnTabPert
            // 
            this.btnTabPert.AttachedControl = this.pnlGant;
            this.btnTabPert.BeginGroup = true;
            this.btnTabPert.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnTabPert.Icon = ((System.Drawing.Icon)(resources.GetObject("btnTabPert.Icon")));
            this.btnTabPert.LevelText = "Diagramme";
            this.btnTabPert.Name = "btnTabPert";
            this.btnTabPert.SelectedElement = "";
            this.btnTabPert.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnTabPert.SelectedGUID = "";
            this.btnTabPert.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnTabPert.Stretch = true;
            this.btnTabPert.Tag = "G";
            // 
            // btnLevelDown
            // 
            this.btnLevelDown.BeginGroup = true;
            this.btnLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelDown.Image")));
            this.btnLevelDown.Name = "btnLevelDown";
            this.btnLevelDown.Shortcuts.Add(((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left)));
            this.btnLevelDown.Tag = "F";
            this.btnLevelDown.Tooltip = "Concrétiser la source";
            // 
            // btnLevelUp
            // 
            this.btnLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelUp.Image")));
            this.btnLevelUp.Name = "btnLevelUp";
            this.btnLevelUp.Shortcuts.Add(((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right)));
            this.btnLevelUp.Tag = "Z";
            this.btnLevelUp.Tooltip = "Dé-concrétiser la source";
            // 
            // scheduleChartResourceListView
            // 
            this.scheduleChartResourceListView.BackColor = System.Drawing.Color.Transparent;
            this.scheduleChartResourceListView.CalendarViewSelector = this.calendarViewSelector;
            this.scheduleChartResourceListView.Location = new System.Drawing.Point(487, 169);
            this.scheduleChartResourceListView.Name = "scheduleChartResourceListView";
            this.scheduleChartResourceListView.Size = new System.Drawing.Size(252, 121);
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).ImageIndex = 2;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).Order = 2;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).ShareMode = ElnoRa.AutoDocShareMode.CurrentSide;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.scheduleChartResourceListView).Title = "Calendrier";
            this.scheduleChartResourceListView.TabIndex = 6;
            this.scheduleChartResourceListView.TimeLineViewToolBar = this.timeLineViewToolBar;
            // 
            // taskViewer
            // 
            this.taskViewer.Location = new System.Drawing.Point(250, 169);
            this.taskViewer.Name = "taskViewer";
            this.taskViewer.Size = new System.Drawing.Size(231, 121);
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).ImageIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.taskViewer).Title = "Fiche de la tâche";
            this.taskViewer.TabIndex = 5;
            // 
            // loadDiagramView
            // 
            this.loadDiagramView.BackColor = System.Drawing.Color.Transparent;
            this.loadDiagramView.CalendarViewSelector = this.calendarViewSelector;
            this.loadDiagramView.Location = new System.Drawing.Point(12, 169);
            this.loadDiagramView.Name = "loadDiagramView";
            this.loadDiagramView.Size = new System.Drawing.Size(232, 121);
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).ImageIndex = 2;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).Order = 1;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).ShareMode = ElnoRa.AutoDocShareMode.CurrentSide;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.loadDiagramView).Title = "Charge";
            this.loadDiagramView.TabIndex = 7;
            this.loadDiagramView.TimeLineViewToolBar = this.timeLineViewToolBar;
            // 
            // ilBarManager
            // 
            this.ilBarManager.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBarManager.ImageStream")));
            this.ilBarManager.TransparentColor = System.Drawing.Color.Transparent;
            this.ilBarManager.Images.SetKeyName(0, "puce.png");
            this.ilBarManager.Images.SetKeyName(1, "Task-icon.png");
            this.ilBarManager.Images.SetKeyName(2, "Macro-Sequence-icon.png");
            // 
            // btnWorkload
            // 
            this.btnWorkload.AutoCheckOnClick = true;
            this.btnWorkload.Category = "Global";
            this.btnWorkload.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWorkload.Icon")));
            this.btnWorkload.Name = "btnWorkload";
            this.btnWorkload.Text = "Charge";
            // 
            // btnPlanning
            // 
            this.btnPlanning.AutoCheckOnClick = true;
            this.btnPlanning.Category = "Global";
            this.btnPlanning.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPlanning.Icon")));
            this.btnPlanning.Name = "btnPlanning";
            this.btnPlanning.Text = "Calendrier";
            // 
            // FormPlanBase
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Projet";
            this.Name = "FormPlanBase";
            this.Size = new System.Drawing.Size(746, 368);
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Planification";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectTable)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGant.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).EndInit();
            this.pnlPert.ResumeLayout(false);
            this.pnlProjectList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CmbPlP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ElnoRa.SpDockingExtender spDockingExtender;
        public DevComponents.DotNetBar.PanelEx pnlGeneral;
        public ElnoRa.Data.Alridex.Plan.Load.LoadChartResourceListView loadDiagramView;
        public ElnoRa.Data.Alridex.Plan.CalendarViewSelector calendarViewSelector;
        public ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar timeLineViewToolBar;
        public ElnoRa.Data.Alridex.Plan.Gantt.GanttChartTaskListView ganttChartTaskListView;
        public System.Windows.Forms.ImageList ilBarManager;
        public ElnoRa.SP_DataGridView dgvProject;
        public DevComponents.DotNetBar.PanelEx pnlGant;
        public DevComponents.DotNetBar.ButtonItem btnLevelDown;
        public DevComponents.DotNetBar.ButtonItem btnLevelUp;
        public DevComponents.DotNetBar.PanelEx pnlPert;
        public DevComponents.DotNetBar.PanelEx pnlProjectList;
        public ElnoRa.Data.SpTabStrip tabStrip;
        public ElnoRa.Data.ButtonLevel btnTabProject;
        public ElnoRa.Data.ButtonLevel btnTabTask;
        public ElnoRa.Data.ButtonLevel btnTabPert;
        public System.Windows.Forms.BindingSource bsPlanningProjectTable;
        public Jalvavel.Forms.Plm.Plan.TaskEditor.TaskEditor taskEditor;
        public ElnoRa.Data.Alridex.Plan.TaskViewer taskViewer;
        public DevComponents.DotNetBar.ContextMenuBar CmbPlP;
        public DevComponents.DotNetBar.ButtonItem cmBtnPlP;
        public DevComponents.DotNetBar.ButtonItem btnEditPlP;
        public ElnoRa.Data.Alridex.Plan.Schedule.ScheduleChartResourceListView scheduleChartResourceListView;
        public DevComponents.DotNetBar.ButtonItem btnLinkTimeLineScroll;
        public DevComponents.DotNetBar.ButtonItem btnWorkload;
        public DevComponents.DotNetBar.ButtonItem btnPlanning;
        public ElnoRa.Data.ButtonLevel btnFilter;
    }
}
