namespace Jalvavel.Forms.Plm.Analysis
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormFeedbackStock : Jalvavel.Forms.Data.FormStandard
    {
		private System.ComponentModel.IContainer components;
		internal DevComponents.DotNetBar.Bar barFilters;
		internal DevComponents.DotNetBar.LabelX lblStartDate;
		internal ValvoNia.UI.SpDateTimeInput dtiStartDate;
		internal DevComponents.DotNetBar.LabelX lblEndDate;
		internal ValvoNia.UI.SpDateTimeInput dtiEndDate;
		internal DevComponents.DotNetBar.ControlContainerItem cciLblStartDate;
		internal DevComponents.DotNetBar.ControlContainerItem cciDtiStartDate;
		internal DevComponents.DotNetBar.ControlContainerItem cciLblEndDate;
		internal DevComponents.DotNetBar.ControlContainerItem cciDtiEndDate;
		private DevComponents.DotNetBar.LabelItem labelItem1;
		internal DevComponents.DotNetBar.ButtonItem btnFind;
		internal ElnoRa.Data.SpTabStrip spTabStrip1;
		internal ElnoRa.Data.ButtonLevel btnLevelWorkstation;
		internal ElnoRa.Data.ButtonLevel btnLevelProfile;
		internal ElnoRa.Data.ButtonLevel btnLevelBars;
		internal ElnoRa.Data.ButtonLevel btnLevelParts;
		private DevComponents.DotNetBar.ButtonItem btnCustomColumn;
		private DevComponents.DotNetBar.ButtonItem btnCustomFilter;
		internal ElnoRa.SP_DataGridView dgvBars;
		internal ElnoRa.SP_DataGridView dgvParts;
		internal ElnoRa.SP_DataGridView dgvProfile;
		internal ElnoRa.SP_DataGridView dgvWorkstation;
		internal ElnoRa.Data.ButtonLevel btnLevelProject;
		internal ElnoRa.SP_DataGridView dgvProject;
		internal System.Windows.Forms.BindingSource bsWorkstation;
		internal System.Windows.Forms.BindingSource bsProject;
		internal System.Windows.Forms.BindingSource bsProfile;

        public FormFeedbackStock()
        {
            this.InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		 
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedbackStock));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.barFilters = new DevComponents.DotNetBar.Bar();
            this.lblStartDate = new DevComponents.DotNetBar.LabelX();
            this.dtiStartDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblEndDate = new DevComponents.DotNetBar.LabelX();
            this.dtiEndDate = new ValvoNia.UI.SpDateTimeInput();
            this.cciLblStartDate = new DevComponents.DotNetBar.ControlContainerItem();
            this.cciDtiStartDate = new DevComponents.DotNetBar.ControlContainerItem();
            this.cciLblEndDate = new DevComponents.DotNetBar.ControlContainerItem();
            this.cciDtiEndDate = new DevComponents.DotNetBar.ControlContainerItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.btnFind = new DevComponents.DotNetBar.ButtonItem();
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelProject = new ElnoRa.Data.ButtonLevel();
            this.dgvProject = new ElnoRa.SP_DataGridView();
            this.bsProject = new System.Windows.Forms.BindingSource(this.components);
            this.btnLevelWorkstation = new ElnoRa.Data.ButtonLevel();
            this.dgvWorkstation = new ElnoRa.SP_DataGridView();
            this.bsWorkstation = new System.Windows.Forms.BindingSource(this.components);
            this.btnLevelProfile = new ElnoRa.Data.ButtonLevel();
            this.dgvProfile = new ElnoRa.SP_DataGridView();
            this.bsProfile = new System.Windows.Forms.BindingSource(this.components);
            this.btnLevelBars = new ElnoRa.Data.ButtonLevel();
            this.dgvBars = new ElnoRa.SP_DataGridView();
            this.btnLevelParts = new ElnoRa.Data.ButtonLevel();
            this.dgvParts = new ElnoRa.SP_DataGridView();
            this.btnCustomColumn = new DevComponents.DotNetBar.ButtonItem();
            this.btnCustomFilter = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barFilters)).BeginInit();
            this.barFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiEndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkstation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWorkstation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvProject);
            this.pnlPrincipal.Controls.Add(this.dgvParts);
            this.pnlPrincipal.Controls.Add(this.dgvWorkstation);
            this.pnlPrincipal.Controls.Add(this.dgvBars);
            this.pnlPrincipal.Controls.Add(this.dgvProfile);
            this.pnlPrincipal.Controls.Add(this.spTabStrip1);
            this.pnlPrincipal.Controls.Add(this.barFilters);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "NumAffaire";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "NUMAFFAIRE";
            this.ecCle0.ChampCle = "A_ID";
            this.ecCle0.Table = "AFFAIRE";
            this.ecCle0.Titre = "NumAffaire";
            // 
            // barFilters
            // 
            this.barFilters.AntiAlias = true;
            this.barFilters.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.barFilters.CanAutoHide = false;
            this.barFilters.CanCustomize = false;
            this.barFilters.CanUndock = false;
            this.barFilters.Controls.Add(this.lblStartDate);
            this.barFilters.Controls.Add(this.dtiStartDate);
            this.barFilters.Controls.Add(this.lblEndDate);
            this.barFilters.Controls.Add(this.dtiEndDate);
            this.barFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.barFilters.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barFilters.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barFilters.IsMaximized = false;
            this.barFilters.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cciLblStartDate,
            this.cciDtiStartDate,
            this.cciLblEndDate,
            this.cciDtiEndDate,
            this.labelItem1,
            this.btnFind});
            this.barFilters.Location = new System.Drawing.Point(0, 0);
            this.barFilters.Name = "barFilters";
            this.barFilters.PaddingBottom = 3;
            this.barFilters.PaddingTop = 3;
            this.barFilters.RoundCorners = false;
            this.barFilters.Size = new System.Drawing.Size(881, 32);
            this.barFilters.Stretch = true;
            this.barFilters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barFilters.TabIndex = 5;
            this.barFilters.TabStop = false;
            // 
            // lblStartDate
            // 
            this.lblStartDate.BackColor = System.Drawing.Color.Transparent;
            this.lblStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartDate.Location = new System.Drawing.Point(3, 4);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.PaddingRight = 10;
            this.lblStartDate.Size = new System.Drawing.Size(120, 23);
            this.lblStartDate.TabIndex = 4;
            this.lblStartDate.Text = "Date de début";
            this.lblStartDate.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // dtiStartDate
            // 
            this.dtiStartDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiStartDate.ButtonDropDown.Visible = true;
            this.dtiStartDate.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dtiStartDate.IsPopupCalendarOpen = false;
            this.dtiStartDate.Location = new System.Drawing.Point(127, 4);
            this.dtiStartDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.MonthCalendar.DisplayMonth = new System.DateTime(2013, 2, 1, 0, 0, 0, 0);
            this.dtiStartDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiStartDate.Name = "dtiStartDate";
            this.dtiStartDate.Size = new System.Drawing.Size(200, 23);
            this.dtiStartDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiStartDate.TabIndex = 1;
            // 
            // lblEndDate
            // 
            this.lblEndDate.BackColor = System.Drawing.Color.Transparent;
            this.lblEndDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndDate.Location = new System.Drawing.Point(331, 4);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.PaddingRight = 10;
            this.lblEndDate.Size = new System.Drawing.Size(120, 23);
            this.lblEndDate.TabIndex = 5;
            this.lblEndDate.Text = "Date de fin";
            this.lblEndDate.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // dtiEndDate
            // 
            this.dtiEndDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiEndDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEndDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiEndDate.ButtonDropDown.Visible = true;
            this.dtiEndDate.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dtiEndDate.IsPopupCalendarOpen = false;
            this.dtiEndDate.Location = new System.Drawing.Point(455, 4);
            this.dtiEndDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEndDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiEndDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiEndDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEndDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiEndDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEndDate.MonthCalendar.DisplayMonth = new System.DateTime(2013, 2, 1, 0, 0, 0, 0);
            this.dtiEndDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiEndDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiEndDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEndDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiEndDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEndDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiEndDate.Name = "dtiEndDate";
            this.dtiEndDate.Size = new System.Drawing.Size(200, 23);
            this.dtiEndDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiEndDate.TabIndex = 3;
            // 
            // cciLblStartDate
            // 
            this.cciLblStartDate.AllowItemResize = false;
            this.cciLblStartDate.Control = this.lblStartDate;
            this.cciLblStartDate.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciLblStartDate.Name = "cciLblStartDate";
            // 
            // cciDtiStartDate
            // 
            this.cciDtiStartDate.AllowItemResize = false;
            this.cciDtiStartDate.Control = this.dtiStartDate;
            this.cciDtiStartDate.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciDtiStartDate.Name = "cciDtiStartDate";
            // 
            // cciLblEndDate
            // 
            this.cciLblEndDate.AllowItemResize = false;
            this.cciLblEndDate.Control = this.lblEndDate;
            this.cciLblEndDate.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciLblEndDate.Name = "cciLblEndDate";
            // 
            // cciDtiEndDate
            // 
            this.cciDtiEndDate.AllowItemResize = false;
            this.cciDtiEndDate.Control = this.dtiEndDate;
            this.cciDtiEndDate.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciDtiEndDate.Name = "cciDtiEndDate";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingRight = 30;
            // 
            // btnFind
            // 
            this.btnFind.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFind.FontUnderline = true;
            this.btnFind.HotFontUnderline = true;
            this.btnFind.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFind.Icon")));
            this.btnFind.Name = "btnFind";
            this.btnFind.Text = "Rafraîchir";
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.spTabStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLevelProject,
            this.btnLevelWorkstation,
            this.btnLevelProfile,
            this.btnLevelBars,
            this.btnLevelParts,
            this.btnCustomColumn,
            this.btnCustomFilter});
            this.spTabStrip1.Location = new System.Drawing.Point(0, 32);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelProject;
            this.spTabStrip1.Size = new System.Drawing.Size(881, 33);
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spTabStrip1.TabIndex = 6;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            // 
            // btnLevelProject
            // 
            this.btnLevelProject.AttachedControl = this.dgvProject;
            this.btnLevelProject.BeginGroup = true;
            this.btnLevelProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelProject.Checked = true;
            this.btnLevelProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelProject.Icon")));
            this.btnLevelProject.LevelText = "Projets";
            this.btnLevelProject.Name = "btnLevelProject";
            this.btnLevelProject.SelectedElement = "";
            this.btnLevelProject.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelProject.SelectedGUID = "";
            this.btnLevelProject.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelProject.Stretch = true;
            this.btnLevelProject.Tag = "0";
            // 
            // dgvProject
            // 
            this.dgvProject.AllowExpandButtons = false;
            this.dgvProject.AllowUserToAddRows = false;
            this.dgvProject.AllowUserToChangeEditGrid = false;
            this.dgvProject.AllowUserToDeleteRows = false;
            this.dgvProject.AllowUserToResizeColumns = true;
            this.dgvProject.AllowUserToResizeRows = false;
            this.dgvProject.AutoGenerateColumns = false;
            this.dgvProject.BackgroundColor = System.Drawing.Color.White;
            this.dgvProject.CanEditGrid = true;
            this.dgvProject.CanShowToolBar = true;
            this.dgvProject.ColumnHeaderVisible = true;
            this.dgvProject.DataMember = "";
            this.dgvProject.DataSource = this.bsProject;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProject.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProject.EditGrid = false;
            this.dgvProject.EnableButtonNewInBar = true;
            this.dgvProject.EnableButtonSupprInBar = true;
            this.dgvProject.EnableWaitAnim = false;
            this.dgvProject.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvProject.Location = new System.Drawing.Point(0, 65);
            this.dgvProject.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProject.MultiSelect = true;
            this.dgvProject.Name = "dgvProject";
            this.dgvProject.RowHeadersVisible = true;
            this.dgvProject.SaveConfig = false;
            this.dgvProject.ShowColumnContextMenu = true;
            this.dgvProject.ShowToolBar = false;
            this.dgvProject.Size = new System.Drawing.Size(881, 252);
            this.dgvProject.SortString = null;
            this.dgvProject.SupportFiltering = false;
            this.dgvProject.TabIndex = 11;
            this.dgvProject.VirtualMode = false;
            // 
            // bsProject
            // 
            this.bsProject.AllowNew = false;
            this.bsProject.DataSource = typeof(NormeLin.Plm.Analysis.MonitoringStockAnalysis.ProjectMonitoringStock_Table);
            // 
            // btnLevelWorkstation
            // 
            this.btnLevelWorkstation.AttachedControl = this.dgvWorkstation;
            this.btnLevelWorkstation.BeginGroup = true;
            this.btnLevelWorkstation.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelWorkstation.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelWorkstation.Icon")));
            this.btnLevelWorkstation.LevelText = "TALLALOR";
            this.btnLevelWorkstation.Name = "btnLevelWorkstation";
            this.btnLevelWorkstation.SelectedElement = "";
            this.btnLevelWorkstation.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelWorkstation.SelectedGUID = "";
            this.btnLevelWorkstation.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF4);
            this.btnLevelWorkstation.Stretch = true;
            this.btnLevelWorkstation.Tag = "0";
            // 
            // dgvWorkstation
            // 
            this.dgvWorkstation.AllowExpandButtons = false;
            this.dgvWorkstation.AllowUserToAddRows = false;
            this.dgvWorkstation.AllowUserToChangeEditGrid = false;
            this.dgvWorkstation.AllowUserToDeleteRows = false;
            this.dgvWorkstation.AllowUserToResizeColumns = true;
            this.dgvWorkstation.AllowUserToResizeRows = false;
            this.dgvWorkstation.AutoGenerateColumns = false;
            this.dgvWorkstation.BackgroundColor = System.Drawing.Color.White;
            this.dgvWorkstation.CanEditGrid = false;
            this.dgvWorkstation.CanShowToolBar = true;
            this.dgvWorkstation.ColumnHeaderVisible = true;
            this.dgvWorkstation.DataMember = "";
            this.dgvWorkstation.DataSource = this.bsWorkstation;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvWorkstation.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvWorkstation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWorkstation.EditGrid = false;
            this.dgvWorkstation.EnableButtonNewInBar = true;
            this.dgvWorkstation.EnableButtonSupprInBar = true;
            this.dgvWorkstation.EnableWaitAnim = false;
            this.dgvWorkstation.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvWorkstation.Location = new System.Drawing.Point(0, 65);
            this.dgvWorkstation.Margin = new System.Windows.Forms.Padding(4);
            this.dgvWorkstation.MultiSelect = true;
            this.dgvWorkstation.Name = "dgvWorkstation";
            this.dgvWorkstation.RowHeadersVisible = true;
            this.dgvWorkstation.SaveConfig = true;
            this.dgvWorkstation.ShowColumnContextMenu = true;
            this.dgvWorkstation.ShowToolBar = false;
            this.dgvWorkstation.Size = new System.Drawing.Size(881, 252);
            this.dgvWorkstation.SortString = null;
            this.dgvWorkstation.SupportFiltering = false;
            this.dgvWorkstation.TabIndex = 7;
            this.dgvWorkstation.VirtualMode = false;
            // 
            // bsWorkstation
            // 
            this.bsWorkstation.DataSource = typeof(NormeLin.Plm.Analysis.MonitoringStockAnalysis.WorkstationMonitoringStock_Table);
            // 
            // btnLevelProfile
            // 
            this.btnLevelProfile.AttachedControl = this.dgvProfile;
            this.btnLevelProfile.BeginGroup = true;
            this.btnLevelProfile.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelProfile.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelProfile.Icon")));
            this.btnLevelProfile.LevelText = "Profilés";
            this.btnLevelProfile.Name = "btnLevelProfile";
            this.btnLevelProfile.SelectedElement = "";
            this.btnLevelProfile.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelProfile.SelectedGUID = "";
            this.btnLevelProfile.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF3);
            this.btnLevelProfile.Stretch = true;
            this.btnLevelProfile.Tag = "0";
            // 
            // dgvProfile
            // 
            this.dgvProfile.AllowExpandButtons = false;
            this.dgvProfile.AllowUserToAddRows = true;
            this.dgvProfile.AllowUserToChangeEditGrid = true;
            this.dgvProfile.AllowUserToDeleteRows = true;
            this.dgvProfile.AllowUserToResizeColumns = true;
            this.dgvProfile.AllowUserToResizeRows = true;
            this.dgvProfile.AutoGenerateColumns = false;
            this.dgvProfile.BackgroundColor = System.Drawing.Color.White;
            this.dgvProfile.CanEditGrid = true;
            this.dgvProfile.CanShowToolBar = true;
            this.dgvProfile.ColumnHeaderVisible = true;
            this.dgvProfile.DataMember = "";
            this.dgvProfile.DataSource = this.bsProfile;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProfile.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProfile.EditGrid = false;
            this.dgvProfile.EnableButtonNewInBar = true;
            this.dgvProfile.EnableButtonSupprInBar = true;
            this.dgvProfile.EnableWaitAnim = false;
            this.dgvProfile.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvProfile.Location = new System.Drawing.Point(0, 65);
            this.dgvProfile.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProfile.MultiSelect = true;
            this.dgvProfile.Name = "dgvProfile";
            this.dgvProfile.RowHeadersVisible = true;
            this.dgvProfile.SaveConfig = false;
            this.dgvProfile.ShowColumnContextMenu = true;
            this.dgvProfile.ShowToolBar = false;
            this.dgvProfile.Size = new System.Drawing.Size(881, 252);
            this.dgvProfile.SortString = null;
            this.dgvProfile.SupportFiltering = false;
            this.dgvProfile.TabIndex = 8;
            this.dgvProfile.VirtualMode = false;
            // 
            // bsProfile
            // 
            this.bsProfile.AllowNew = false;
            this.bsProfile.DataSource = typeof(NormeLin.Plm.Analysis.MonitoringStockAnalysis.ProfileMonitoringStock_Table);
            // 
            // btnLevelBars
            // 
            this.btnLevelBars.AttachedControl = this.dgvBars;
            this.btnLevelBars.BeginGroup = true;
            this.btnLevelBars.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelBars.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelBars.Icon")));
            this.btnLevelBars.LevelText = "Tolôles";
            this.btnLevelBars.Name = "btnLevelBars";
            this.btnLevelBars.SelectedElement = "";
            this.btnLevelBars.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelBars.SelectedGUID = "";
            this.btnLevelBars.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF5);
            this.btnLevelBars.Stretch = true;
            this.btnLevelBars.Tag = "0";
            // 
            // dgvBars
            // 
            this.dgvBars.AllowExpandButtons = false;
            this.dgvBars.AllowUserToAddRows = false;
            this.dgvBars.AllowUserToChangeEditGrid = false;
            this.dgvBars.AllowUserToDeleteRows = false;
            this.dgvBars.AllowUserToResizeColumns = true;
            this.dgvBars.AllowUserToResizeRows = false;
            this.dgvBars.AutoGenerateColumns = false;
            this.dgvBars.BackgroundColor = System.Drawing.Color.White;
            this.dgvBars.CanEditGrid = true;
            this.dgvBars.CanShowToolBar = true;
            this.dgvBars.ColumnHeaderVisible = true;
            this.dgvBars.DataMember = "";
            this.dgvBars.DataSource = null;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBars.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBars.EditGrid = false;
            this.dgvBars.EnableButtonNewInBar = true;
            this.dgvBars.EnableButtonSupprInBar = true;
            this.dgvBars.EnableWaitAnim = false;
            this.dgvBars.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvBars.Location = new System.Drawing.Point(0, 65);
            this.dgvBars.Margin = new System.Windows.Forms.Padding(4);
            this.dgvBars.MultiSelect = true;
            this.dgvBars.Name = "dgvBars";
            this.dgvBars.RowHeadersVisible = true;
            this.dgvBars.SaveConfig = false;
            this.dgvBars.ShowColumnContextMenu = true;
            this.dgvBars.ShowToolBar = false;
            this.dgvBars.Size = new System.Drawing.Size(881, 252);
            this.dgvBars.SortString = null;
            this.dgvBars.SupportFiltering = false;
            this.dgvBars.TabIndex = 9;
            this.dgvBars.VirtualMode = false;
            // 
            // btnLevelParts
            // 
            this.btnLevelParts.AttachedControl = this.dgvParts;
            this.btnLevelParts.BeginGroup = true;
            this.btnLevelParts.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelParts.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelParts.Icon")));
            this.btnLevelParts.LevelText = "Pièces de tôle";
            this.btnLevelParts.Name = "btnLevelParts";
            this.btnLevelParts.SelectedElement = "";
            this.btnLevelParts.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelParts.SelectedGUID = "";
            this.btnLevelParts.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF6);
            this.btnLevelParts.Stretch = true;
            this.btnLevelParts.Tag = "0";
            // 
            // dgvParts
            // 
            this.dgvParts.AllowExpandButtons = false;
            this.dgvParts.AllowUserToAddRows = false;
            this.dgvParts.AllowUserToChangeEditGrid = false;
            this.dgvParts.AllowUserToDeleteRows = false;
            this.dgvParts.AllowUserToResizeColumns = true;
            this.dgvParts.AllowUserToResizeRows = false;
            this.dgvParts.AutoGenerateColumns = false;
            this.dgvParts.BackgroundColor = System.Drawing.Color.White;
            this.dgvParts.CanEditGrid = true;
            this.dgvParts.CanShowToolBar = true;
            this.dgvParts.ColumnHeaderVisible = true;
            this.dgvParts.DataMember = "";
            this.dgvParts.DataSource = null;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParts.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParts.EditGrid = false;
            this.dgvParts.EnableButtonNewInBar = true;
            this.dgvParts.EnableButtonSupprInBar = true;
            this.dgvParts.EnableWaitAnim = false;
            this.dgvParts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvParts.Location = new System.Drawing.Point(0, 65);
            this.dgvParts.Margin = new System.Windows.Forms.Padding(4);
            this.dgvParts.MultiSelect = true;
            this.dgvParts.Name = "dgvParts";
            this.dgvParts.RowHeadersVisible = true;
            this.dgvParts.SaveConfig = false;
            this.dgvParts.ShowColumnContextMenu = true;
            this.dgvParts.ShowToolBar = false;
            this.dgvParts.Size = new System.Drawing.Size(881, 252);
            this.dgvParts.SortString = null;
            this.dgvParts.SupportFiltering = false;
            this.dgvParts.TabIndex = 10;
            this.dgvParts.VirtualMode = false;
            // 
            // btnCustomColumn
            // 
            this.btnCustomColumn.BeginGroup = true;
            this.btnCustomColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnCustomColumn.Image")));
            this.btnCustomColumn.Name = "btnCustomColumn";
            this.btnCustomColumn.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnCustomColumn.Tag = "Editer les colonnes  ";
            this.btnCustomColumn.Text = "Editer les colonnes";
            this.btnCustomColumn.Tooltip = "Editer les colonnes";
            // 
            // btnCustomFilter
            // 
            this.btnCustomFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnCustomFilter.Image")));
            this.btnCustomFilter.Name = "btnCustomFilter";
            this.btnCustomFilter.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnCustomFilter.Tag = "Editer les filtres";
            this.btnCustomFilter.Text = "Editer les filtres";
            this.btnCustomFilter.Tooltip = "Editer les filtres";
            // 
            // FormFeedbackStock
            // 
            this.ActiveKey2 = false;
            this.LabelKey1 = "NumAffaire";
            this.Name = "FormFeedbackStock";
            this.Titre = "Monitoring des stocks";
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
            ((System.ComponentModel.ISupportInitialize)(this.barFilters)).EndInit();
            this.barFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiEndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkstation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWorkstation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
