namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    partial class FormConfigureProjectSchedulingFilter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigureProjectSchedulingFilter));
            this.components = new System.ComponentModel.Container();
            this.pnlMainFormControl = new DevComponents.DotNetBar.PanelEx();
            this.tlpFilterItems = new ElnoRa.SpTableLayoutPanel();
            this.pnlMainFormControlProject = new DevComponents.DotNetBar.PanelEx();
            this.lstvProject = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colProjectName = new System.Windows.Forms.ColumnHeader();
            this.colProjectId = new System.Windows.Forms.ColumnHeader();
            this.imagListEtat = new System.Windows.Forms.ImageList(this.components);
            this.barProject = new DevComponents.DotNetBar.Bar();
            this.btnNoProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnReverseProject = new DevComponents.DotNetBar.ButtonItem();
            this.barRazFilter = new DevComponents.DotNetBar.Bar();
            this.btnRAZ = new DevComponents.DotNetBar.ButtonItem();
            this.btnApply = new DevComponents.DotNetBar.ButtonItem();
            this.btnQuit = new DevComponents.DotNetBar.ButtonItem();
            this.pnlMainFormControlItems = new DevComponents.DotNetBar.PanelEx();
            this.pnlMainFormControlInfosGen = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlInfosGen = new System.Windows.Forms.Panel();
            this.grpPanelProjectDate = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.dpStartDate = new ValvoNia.UI.SpDateTimeInput();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.dpEndDate = new ValvoNia.UI.SpDateTimeInput();
            this.cbScheduled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlMainFormControl.SuspendLayout();
            this.tlpFilterItems.SuspendLayout();
            this.pnlMainFormControlItems.SuspendLayout();
            this.pnlMainFormControlInfosGen.SuspendLayout();
            this.pnlInfosGen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpEndDate)).BeginInit();
            this.pnlMainFormControlProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barRazFilter)).BeginInit();
            this.grpPanelProjectDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainFormControl
            // 
            this.pnlMainFormControl.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMainFormControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMainFormControl.Controls.Add(this.tlpFilterItems);
            this.pnlMainFormControl.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMainFormControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainFormControl.Location = new System.Drawing.Point(0, 0);
            this.pnlMainFormControl.Name = "pnlMainFormControl";
            this.pnlMainFormControl.Padding = new System.Windows.Forms.Padding(3);
            this.pnlMainFormControl.Size = new System.Drawing.Size(761, 464);
            this.pnlMainFormControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMainFormControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMainFormControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMainFormControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMainFormControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMainFormControl.Style.GradientAngle = 90;
            this.pnlMainFormControl.TabIndex = 5;
            // 
            // tlpFilterItems
            // 
            this.tlpFilterItems.ColumnCount = 2;
            this.tlpFilterItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpFilterItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpFilterItems.Controls.Add(this.pnlMainFormControlItems, 0, 0);
            this.tlpFilterItems.Controls.Add(this.pnlMainFormControlProject, 1, 0);
            this.tlpFilterItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilterItems.Location = new System.Drawing.Point(3, 3);
            this.tlpFilterItems.Name = "tlpFilterItems";
            this.tlpFilterItems.RowCount = 1;
            this.tlpFilterItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFilterItems.Size = new System.Drawing.Size(755, 458);
            this.tlpFilterItems.TabIndex = 0;
            // 
            // pnlMainFormControlProject
            // 
            this.pnlMainFormControlProject.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMainFormControlProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMainFormControlProject.Controls.Add(this.lstvProject);
            this.pnlMainFormControlProject.Controls.Add(this.barProject);
            this.pnlMainFormControlProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMainFormControlProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainFormControlProject.Location = new System.Drawing.Point(380, 3);
            this.pnlMainFormControlProject.Name = "pnlMainFormControlProject";
            this.pnlMainFormControlProject.Size = new System.Drawing.Size(372, 452);
            this.pnlMainFormControlProject.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMainFormControlProject.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMainFormControlProject.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMainFormControlProject.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMainFormControlProject.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMainFormControlProject.Style.GradientAngle = 90;
            this.pnlMainFormControlProject.TabIndex = 5;
            // 
            // lstvProject
            // 
            this.lstvProject.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lstvProject.Border.Class = "ListViewBorder";
            this.lstvProject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvProject.CheckBoxes = true;
            this.lstvProject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProjectName,
            this.colProjectId});
            this.lstvProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvProject.ForeColor = System.Drawing.Color.Black;
            this.lstvProject.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvProject.HideSelection = false;
            this.lstvProject.Location = new System.Drawing.Point(0, 27);
            this.lstvProject.Name = "lstvProject";
            this.lstvProject.ShowGroups = false;
            this.lstvProject.Size = new System.Drawing.Size(372, 425);
            this.lstvProject.StateImageList = this.imagListEtat;
            this.lstvProject.TabIndex = 4;
            this.lstvProject.UseCompatibleStateImageBehavior = false;
            this.lstvProject.View = System.Windows.Forms.View.Details;
            // 
            // colProjectName
            // 
            this.colProjectName.Text = "produit_list_produit_filtre_colonne_libelle";
            this.colProjectName.Width = 240;
            // 
            // colProjectId
            // 
            this.colProjectId.Text = "";
            this.colProjectId.Width = 0;
            // 
            // imagListEtat
            // 
            this.imagListEtat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagListEtat.ImageStream")));
            this.imagListEtat.TransparentColor = System.Drawing.Color.Transparent;
            this.imagListEtat.Images.SetKeyName(0, "flechebleuepetite_16x16x32.ico");
            this.imagListEtat.Images.SetKeyName(1, "flechejauneepetite_16x16x32.ico");
            // 
            // barProject
            // 
            this.barProject.CanAutoHide = false;
            this.barProject.CanReorderTabs = false;
            this.barProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.barProject.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barProject.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barProject.IsMaximized = false;
            this.barProject.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoProject,
            this.btnAllProject,
            this.btnReverseProject});
            this.barProject.Location = new System.Drawing.Point(0, 0);
            this.barProject.Margin = new System.Windows.Forms.Padding(10);
            this.barProject.Name = "barProject";
            this.barProject.RoundCorners = false;
            this.barProject.Size = new System.Drawing.Size(372, 27);
            this.barProject.Stretch = true;
            this.barProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barProject.TabIndex = 4;
            this.barProject.TabStop = false;
            // 
            // btnNoProject
            // 
            this.btnNoProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoProject.Icon")));
            this.btnNoProject.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoProject.Name = "btnNoProject";
            // 
            // btnAllProject
            // 
            this.btnAllProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllProject.Icon")));
            this.btnAllProject.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllProject.Name = "btnAllProject";
            // 
            // btnReverseProject
            // 
            this.btnReverseProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReverseProject.Icon")));
            this.btnReverseProject.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReverseProject.Name = "btnReverseProject";
            // 
            // barRazFilter
            // 
            this.barRazFilter.AntiAlias = true;
            this.barRazFilter.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.barRazFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barRazFilter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barRazFilter.IsMaximized = false;
            this.barRazFilter.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRAZ,
            this.btnApply,
            this.btnQuit});
            this.barRazFilter.ItemSpacing = 15;
            this.barRazFilter.Location = new System.Drawing.Point(0, 464);
            this.barRazFilter.Name = "barRazFilter";
            this.barRazFilter.RoundCorners = false;
            this.barRazFilter.Size = new System.Drawing.Size(761, 44);
            this.barRazFilter.Stretch = true;
            this.barRazFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barRazFilter.TabIndex = 15;
            this.barRazFilter.TabStop = false;
            this.barRazFilter.Text = "barRazFilter";
            // 
            // btnRAZ
            // 
            this.btnRAZ.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRAZ.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRAZ.Icon")));
            this.btnRAZ.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnRAZ.Name = "btnRAZ";
            this.btnRAZ.Text = "RAZ_FILTRE";
            // 
            // btnApply
            // 
            this.btnApply.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnApply.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApply.Icon")));
            this.btnApply.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnApply.Name = "btnApply";
            this.btnApply.Text = "btnApply";
            // 
            // btnQuit
            // 
            this.btnQuit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQuit.Icon")));
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Text = "btnRAZ";
            // 
            // pnlMainFormControlItems
            // 
            this.pnlMainFormControlItems.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMainFormControlItems.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMainFormControlItems.Controls.Add(this.pnlMainFormControlInfosGen);
            this.pnlMainFormControlItems.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMainFormControlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainFormControlItems.Location = new System.Drawing.Point(3, 3);
            this.pnlMainFormControlItems.Name = "pnlMainFormControlItems";
            this.pnlMainFormControlItems.Size = new System.Drawing.Size(371, 452);
            this.pnlMainFormControlItems.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMainFormControlItems.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMainFormControlItems.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMainFormControlItems.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMainFormControlItems.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMainFormControlItems.Style.GradientAngle = 90;
            this.pnlMainFormControlItems.TabIndex = 4;
            // 
            // pnlMainFormControlInfosGen
            // 
            this.pnlMainFormControlInfosGen.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainFormControlInfosGen.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMainFormControlInfosGen.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMainFormControlInfosGen.Controls.Add(this.pnlInfosGen);
            this.pnlMainFormControlInfosGen.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMainFormControlInfosGen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainFormControlInfosGen.Location = new System.Drawing.Point(0, 0);
            this.pnlMainFormControlInfosGen.Name = "pnlMainFormControlInfosGen";
            this.pnlMainFormControlInfosGen.Size = new System.Drawing.Size(371, 452);
            // 
            // 
            // 
            this.pnlMainFormControlInfosGen.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMainFormControlInfosGen.Style.BackColorGradientAngle = 90;
            this.pnlMainFormControlInfosGen.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMainFormControlInfosGen.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMainFormControlInfosGen.Style.BorderBottomWidth = 1;
            this.pnlMainFormControlInfosGen.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMainFormControlInfosGen.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMainFormControlInfosGen.Style.BorderLeftWidth = 1;
            this.pnlMainFormControlInfosGen.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMainFormControlInfosGen.Style.BorderRightWidth = 1;
            this.pnlMainFormControlInfosGen.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMainFormControlInfosGen.Style.BorderTopWidth = 1;
            this.pnlMainFormControlInfosGen.Style.CornerDiameter = 4;
            this.pnlMainFormControlInfosGen.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlMainFormControlInfosGen.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlMainFormControlInfosGen.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMainFormControlInfosGen.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlMainFormControlInfosGen.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlMainFormControlInfosGen.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlMainFormControlInfosGen.TabIndex = 2;
            // 
            // pnlInfosGen
            // 
            this.pnlInfosGen.Controls.Add(this.grpPanelProjectDate);
            this.pnlInfosGen.Controls.Add(this.cbScheduled);
            this.pnlInfosGen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfosGen.Location = new System.Drawing.Point(0, 0);
            this.pnlInfosGen.Name = "pnlInfosGen";
            this.pnlInfosGen.Size = new System.Drawing.Size(365, 446);
            this.pnlInfosGen.TabIndex = 2;
            // 
            // grpPanelProjectDate
            // 
            this.grpPanelProjectDate.BackColor = System.Drawing.Color.White;
            this.grpPanelProjectDate.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanelProjectDate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPanelProjectDate.Controls.Add(this.dpStartDate);
            this.grpPanelProjectDate.Controls.Add(this.labelX7);
            this.grpPanelProjectDate.Controls.Add(this.dpEndDate);
            this.grpPanelProjectDate.Controls.Add(this.labelX10);
            this.grpPanelProjectDate.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPanelProjectDate.Location = new System.Drawing.Point(8, 50);
            this.grpPanelProjectDate.Name = "grpPanelProjectDate";
            this.grpPanelProjectDate.Size = new System.Drawing.Size(350, 76);
            // 
            // 
            // 
            this.grpPanelProjectDate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPanelProjectDate.Style.BackColorGradientAngle = 90;
            this.grpPanelProjectDate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPanelProjectDate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelProjectDate.Style.BorderBottomWidth = 1;
            this.grpPanelProjectDate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPanelProjectDate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelProjectDate.Style.BorderLeftWidth = 1;
            this.grpPanelProjectDate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelProjectDate.Style.BorderRightWidth = 1;
            this.grpPanelProjectDate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelProjectDate.Style.BorderTopWidth = 1;
            this.grpPanelProjectDate.Style.CornerDiameter = 4;
            this.grpPanelProjectDate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanelProjectDate.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelProjectDate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPanelProjectDate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanelProjectDate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelProjectDate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelProjectDate.TabIndex = 83;
            this.grpPanelProjectDate.Text = "FILTRE_INFOS_GENERALES_ECHEANCE";
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(8, 14);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(61, 23);
            this.labelX7.TabIndex = 4;
            this.labelX7.Text = "DATEDEBUT";
            // 
            // dpStartDate
            // 
            this.dpStartDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dpStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dpStartDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dpStartDate.ButtonDropDown.Visible = true;
            this.dpStartDate.IsPopupCalendarOpen = false;
            this.dpStartDate.Location = new System.Drawing.Point(89, 14);
            this.dpStartDate.MinimumSize = new System.Drawing.Size(0, 27);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dpStartDate.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dpStartDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dpStartDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dpStartDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dpStartDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dpStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dpStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dpStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dpStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dpStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dpStartDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dpStartDate.MonthCalendar.DisplayMonth = new System.DateTime(2009, 10, 1, 0, 0, 0, 0);
            this.dpStartDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dpStartDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dpStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dpStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dpStartDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dpStartDate.MonthCalendar.TodayButtonVisible = true;
            this.dpStartDate.Name = "dpStartDate";
            this.dpStartDate.Size = new System.Drawing.Size(85, 27);
            this.dpStartDate.TabIndex = 2;
            // 
            // labelX10
            // 
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(189, 14);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(66, 23);
            this.labelX10.TabIndex = 82;
            this.labelX10.Text = "DATEFIN";
            // 
            // dpEndDate
            // 
            this.dpEndDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dpEndDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dpEndDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dpEndDate.ButtonDropDown.Visible = true;
            this.dpEndDate.IsPopupCalendarOpen = false;
            this.dpEndDate.Location = new System.Drawing.Point(246, 14);
            this.dpEndDate.MinimumSize = new System.Drawing.Size(0, 27);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dpEndDate.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dpEndDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dpEndDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dpEndDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dpEndDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dpEndDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dpEndDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dpEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dpEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dpEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dpEndDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dpEndDate.MonthCalendar.DisplayMonth = new System.DateTime(2009, 10, 1, 0, 0, 0, 0);
            this.dpEndDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dpEndDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dpEndDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dpEndDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dpEndDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dpEndDate.MonthCalendar.TodayButtonVisible = true;
            this.dpEndDate.Name = "dpEndDate";
            this.dpEndDate.Size = new System.Drawing.Size(85, 27);
            this.dpEndDate.TabIndex = 3;
            // 
            // cbScheduled
            // 
            // 
            // 
            // 
            this.cbScheduled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbScheduled.Location = new System.Drawing.Point(19, 21);
            this.cbScheduled.Name = "cbScheduled";
            this.cbScheduled.Size = new System.Drawing.Size(195, 23);
            this.cbScheduled.TabIndex = 1;
            this.cbScheduled.Text = "FILTRE_PROJET_CBXPLANIFIE";
            // 
            // FormConfigureProjectSchedulingFilter
            // 
            this.ButtonCloseEnabled = false;
            this.ClientSize = new System.Drawing.Size(761, 508);
            this.Controls.Add(this.pnlMainFormControl);
            this.Controls.Add(this.barRazFilter);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "FormConfigureProjectSchedulingFilter";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PLANIFICATION";
            this.pnlMainFormControl.ResumeLayout(false);
            this.tlpFilterItems.ResumeLayout(false);
            this.pnlMainFormControlItems.ResumeLayout(false);
            this.pnlMainFormControlInfosGen.ResumeLayout(false);
            this.pnlInfosGen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dpStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpEndDate)).EndInit();
            this.pnlMainFormControlProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barRazFilter)).EndInit();
            this.grpPanelProjectDate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar barRazFilter;
        private DevComponents.DotNetBar.PanelEx pnlMainFormControl;
        private DevComponents.DotNetBar.PanelEx pnlMainFormControlProject;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvProject;
        internal System.Windows.Forms.ColumnHeader colProjectName;
        internal System.Windows.Forms.ColumnHeader colProjectId;
        internal DevComponents.DotNetBar.Bar barProject;
        internal DevComponents.DotNetBar.ButtonItem btnNoProject;
        internal DevComponents.DotNetBar.ButtonItem btnAllProject;
        internal DevComponents.DotNetBar.ButtonItem btnReverseProject;
        private DevComponents.DotNetBar.PanelEx pnlMainFormControlItems;
        internal DevComponents.DotNetBar.ButtonItem btnRAZ;
        internal DevComponents.DotNetBar.ButtonItem btnApply;
        internal DevComponents.DotNetBar.ButtonItem btnQuit;
        internal ElnoRa.SpTableLayoutPanel tlpFilterItems;
        internal System.Windows.Forms.ImageList imagListEtat;
        private DevComponents.DotNetBar.Controls.GroupPanel pnlMainFormControlInfosGen;
        internal System.Windows.Forms.Panel pnlInfosGen;
        internal DevComponents.DotNetBar.LabelX labelX7;
        internal ValvoNia.UI.SpDateTimeInput dpStartDate;
        internal DevComponents.DotNetBar.LabelX labelX10;
        internal ValvoNia.UI.SpDateTimeInput dpEndDate;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbScheduled;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPanelProjectDate;
    }
}
