/*
 * Builds a flux-browsing screen on top of FormStandardForApi. A top filter strip holds two date
 * inputs, two drop-down lists, a free-text box and a search button; below it a grid on the left
 * faces a detail area with body, URL/parameter and response text boxes plus three buttons. The
 * constructor only calls InitializeComponent, which creates the controls, places them inside the
 * inherited pnlPrincipal and sets their layout between paired suspend and resume calls. The
 * internal fields let other code in the assembly fill and read these controls.
 */
namespace Jalvavel.Forms.Plm.WebApiFlux
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ElnoRa;
    using ValvoNia.UI;
    using Jalvavel.Forms.Data;
    using DevComponents.DotNetBar;

    [DesignTimeVisible(false)]
    public class FormWebApiFlux : FormStandardForApi
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FormWebApiFlux()
        {
            InitializeComponent();    
        }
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
		/// <summary>
		/// Within each panel the Fill control is added before the docked splitter and the Right or
		/// Top panel. Docking then places the edge panel first and gives the Fill control the space
		/// left over. Each splitter's ExpandableControl names the panel it collapses: pnlDetail,
		/// pnlBody or pnlResponse.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWebApiFlux));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTopFilter = new DevComponents.DotNetBar.PanelEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.btnApplyFilter = new DevComponents.DotNetBar.ButtonX();
            this.tbInTextSearch = new ElnoRa.SPTextBox();
            this.ccbFluxView = new ElnoRa.SpComboBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.ccbFluxType = new ElnoRa.SpComboBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dtiDateTo = new ValvoNia.UI.SpDateTimeInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dtiDateFrom = new ValvoNia.UI.SpDateTimeInput();
            this.lblFilterBy = new DevComponents.DotNetBar.LabelX();
            this.pnlContent = new DevComponents.DotNetBar.PanelEx();
            this.pnlList = new DevComponents.DotNetBar.PanelEx();
            this.dgvFluxList = new ElnoRa.SP_DataGridView();
            this.splitterList = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnlDetail = new DevComponents.DotNetBar.PanelEx();
            this.frmFlux = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlFlux = new DevComponents.DotNetBar.PanelEx();
            this.splitterBody = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnlParamResponse = new DevComponents.DotNetBar.PanelEx();
            this.splitterResponse = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnlResponse = new DevComponents.DotNetBar.PanelEx();
            this.grpResponse = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbResponse = new ElnoRa.SPTextBox();
            this.pnlParam = new DevComponents.DotNetBar.PanelEx();
            this.grpParam = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnCreateData = new DevComponents.DotNetBar.ButtonX();
            this.btnResend = new DevComponents.DotNetBar.ButtonX();
            this.btnFixed = new DevComponents.DotNetBar.ButtonX();
            this.tbUrlParam = new ElnoRa.SPTextBox();
            this.pnlBody = new DevComponents.DotNetBar.PanelEx();
            this.grpBody = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbFromBody = new ElnoRa.SPTextBox();
            this.btnSearchItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.btnSearchItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlTopFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateFrom)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFluxList)).BeginInit();
            this.pnlDetail.SuspendLayout();
            this.frmFlux.SuspendLayout();
            this.pnlFlux.SuspendLayout();
            this.pnlParamResponse.SuspendLayout();
            this.pnlResponse.SuspendLayout();
            this.grpResponse.SuspendLayout();
            this.pnlParam.SuspendLayout();
            this.grpParam.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.grpBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1257, 43);
            // 
            // pnlRecherche
            // 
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
            this.pnlPrincipal.Controls.Add(this.pnlContent);
            this.pnlPrincipal.Controls.Add(this.pnlTopFilter);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(1257, 733);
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
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Intitulé :";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1257, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 776);
            this.dockSiteBottom.Size = new System.Drawing.Size(1257, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 776);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1257, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 776);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 776);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1257, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 776);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1257, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 776);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1257, 0);
            // 
            // pnlTopFilter
            // 
            this.pnlTopFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTopFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTopFilter.Controls.Add(this.labelX4);
            this.pnlTopFilter.Controls.Add(this.btnApplyFilter);
            this.pnlTopFilter.Controls.Add(this.tbInTextSearch);
            this.pnlTopFilter.Controls.Add(this.ccbFluxView);
            this.pnlTopFilter.Controls.Add(this.labelX3);
            this.pnlTopFilter.Controls.Add(this.ccbFluxType);
            this.pnlTopFilter.Controls.Add(this.labelX2);
            this.pnlTopFilter.Controls.Add(this.dtiDateTo);
            this.pnlTopFilter.Controls.Add(this.labelX1);
            this.pnlTopFilter.Controls.Add(this.dtiDateFrom);
            this.pnlTopFilter.Controls.Add(this.lblFilterBy);
            this.pnlTopFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTopFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopFilter.Location = new System.Drawing.Point(20, 20);
            this.pnlTopFilter.Name = "pnlTopFilter";
            this.pnlTopFilter.Size = new System.Drawing.Size(1217, 73);
            this.pnlTopFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTopFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTopFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTopFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTopFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTopFilter.Style.GradientAngle = 90;
            this.pnlTopFilter.TabIndex = 0;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(7, 42);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(123, 23);
            this.labelX4.TabIndex = 25;
            this.labelX4.Text = "ChatGpt";
            // 
            // btnApplyFilter
            // 
            this.btnApplyFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApplyFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnApplyFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnApplyFilter.Image")));
            this.btnApplyFilter.Location = new System.Drawing.Point(1000, 39);
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Size = new System.Drawing.Size(186, 23);
            this.btnApplyFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApplyFilter.TabIndex = 24;
            this.btnApplyFilter.Text = "Lancer la recherche dans les fluxes";
            // 
            // tbInTextSearch
            // 
            this.tbInTextSearch.Border.Class = "TextBoxBorder";
            this.tbInTextSearch.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbInTextSearch.DisabledBackColor = System.Drawing.Color.White;
            this.tbInTextSearch.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbInTextSearch.FocusHighlightEnabled = true;
            this.tbInTextSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInTextSearch.Location = new System.Drawing.Point(136, 42);
            this.tbInTextSearch.Name = "tbInTextSearch";
            this.tbInTextSearch.Size = new System.Drawing.Size(858, 20);
            this.tbInTextSearch.TabIndex = 9;
            // 
            // ccbFluxView
            // 
            this.ccbFluxView.DisplayMember = "Text";
            this.ccbFluxView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccbFluxView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbFluxView.ForeColor = System.Drawing.Color.Black;
            this.ccbFluxView.FormattingEnabled = true;
            this.ccbFluxView.ItemHeight = 14;
            this.ccbFluxView.Location = new System.Drawing.Point(1000, 13);
            this.ccbFluxView.Name = "ccbFluxView";
            this.ccbFluxView.Size = new System.Drawing.Size(186, 20);
            this.ccbFluxView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ccbFluxView.TabIndex = 7;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(871, 10);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(123, 23);
            this.labelX3.TabIndex = 6;
            this.labelX3.Text = "Type de fluxes : ";
            // 
            // ccbFluxType
            // 
            this.ccbFluxType.DisplayMember = "Text";
            this.ccbFluxType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccbFluxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbFluxType.ForeColor = System.Drawing.Color.Black;
            this.ccbFluxType.FormattingEnabled = true;
            this.ccbFluxType.ItemHeight = 14;
            this.ccbFluxType.Location = new System.Drawing.Point(606, 13);
            this.ccbFluxType.Name = "ccbFluxType";
            this.ccbFluxType.Size = new System.Drawing.Size(250, 20);
            this.ccbFluxType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ccbFluxType.TabIndex = 5;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(477, 10);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(123, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "Date de fin : ";
            // 
            // dtiDateTo
            // 
            // 
            // 
            // 
            this.dtiDateTo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDateTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateTo.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDateTo.ButtonDropDown.Visible = true;
            this.dtiDateTo.CustomFormat = "dd/MM/yyyy";
            this.dtiDateTo.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dtiDateTo.IsPopupCalendarOpen = false;
            this.dtiDateTo.Location = new System.Drawing.Point(371, 13);
            // 
            // 
            // 
            this.dtiDateTo.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateTo.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDateTo.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiDateTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDateTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDateTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDateTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDateTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDateTo.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateTo.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDateTo.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiDateTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDateTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDateTo.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateTo.MonthCalendar.TodayButtonVisible = true;
            this.dtiDateTo.Name = "dtiDateTo";
            this.dtiDateTo.Size = new System.Drawing.Size(100, 20);
            this.dtiDateTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDateTo.TabIndex = 3;
            this.dtiDateTo.Value = new System.DateTime(2024, 2, 14, 0, 0, 0, 0);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(242, 10);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(123, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Date de début : ";
            // 
            // dtiDateFrom
            // 
            // 
            // 
            // 
            this.dtiDateFrom.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDateFrom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateFrom.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDateFrom.ButtonDropDown.Visible = true;
            this.dtiDateFrom.CustomFormat = "dd/MM/yyyy";
            this.dtiDateFrom.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dtiDateFrom.IsPopupCalendarOpen = false;
            this.dtiDateFrom.Location = new System.Drawing.Point(136, 13);
            // 
            // 
            // 
            this.dtiDateFrom.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateFrom.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDateFrom.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiDateFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDateFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDateFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDateFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDateFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDateFrom.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateFrom.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDateFrom.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiDateFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDateFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDateFrom.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateFrom.MonthCalendar.TodayButtonVisible = true;
            this.dtiDateFrom.Name = "dtiDateFrom";
            this.dtiDateFrom.Size = new System.Drawing.Size(100, 20);
            this.dtiDateFrom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDateFrom.TabIndex = 1;
            this.dtiDateFrom.Value = new System.DateTime(2024, 2, 14, 0, 0, 0, 0);
            // 
            // lblFilterBy
            // 
            this.lblFilterBy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFilterBy.Location = new System.Drawing.Point(7, 13);
            this.lblFilterBy.Name = "lblFilterBy";
            this.lblFilterBy.Size = new System.Drawing.Size(123, 23);
            this.lblFilterBy.TabIndex = 0;
            this.lblFilterBy.Text = "Fluxes filtré par :";
            // 
            // pnlContent
            // 
            this.pnlContent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContent.Controls.Add(this.pnlList);
            this.pnlContent.Controls.Add(this.splitterList);
            this.pnlContent.Controls.Add(this.pnlDetail);
            this.pnlContent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(20, 93);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(1217, 620);
            this.pnlContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContent.Style.GradientAngle = 90;
            this.pnlContent.TabIndex = 15;
            // 
            // pnlList
            // 
            this.pnlList.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlList.Controls.Add(this.dgvFluxList);
            this.pnlList.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(267, 620);
            this.pnlList.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlList.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlList.Style.GradientAngle = 90;
            this.pnlList.TabIndex = 17;
            this.pnlList.Text = "panelEx1";
            // 
            // dgvFluxList
            // 
            this.dgvFluxList.AllowExpandButtons = false;
            this.dgvFluxList.AllowUserToAddRows = false;
            this.dgvFluxList.AllowUserToChangeEditGrid = false;
            this.dgvFluxList.AllowUserToDeleteRows = false;
            this.dgvFluxList.AllowUserToResizeColumns = true;
            this.dgvFluxList.AllowUserToResizeRows = false;
            this.dgvFluxList.AutoGenerateColumns = false;
            this.dgvFluxList.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvFluxList.CanEditGrid = true;
            this.dgvFluxList.CanShowToolBar = true;
            this.dgvFluxList.ColumnHeaderVisible = true;
            this.dgvFluxList.DataMember = "";
            this.dgvFluxList.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFluxList.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFluxList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFluxList.EditGrid = false;
            this.dgvFluxList.EnableButtonNewInBar = false;
            this.dgvFluxList.EnableButtonSupprInBar = false;
            this.dgvFluxList.EnableWaitAnim = false;
            this.dgvFluxList.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvFluxList.Location = new System.Drawing.Point(0, 0);
            this.dgvFluxList.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFluxList.MultiSelect = true;
            this.dgvFluxList.Name = "dgvFluxList";
            this.dgvFluxList.RowHeadersVisible = true;
            this.dgvFluxList.SaveConfig = false;
            this.dgvFluxList.ShowColumnContextMenu = true;
            this.dgvFluxList.ShowToolBar = true;
            this.dgvFluxList.Size = new System.Drawing.Size(267, 620);
            this.dgvFluxList.SortString = null;
            this.dgvFluxList.StringAlphaNumeric = true;
            this.dgvFluxList.SupportFiltering = false;
            this.dgvFluxList.TabIndex = 0;
            this.dgvFluxList.TradContext = 0;
            this.dgvFluxList.VirtualMode = false;
            // 
            // splitterList
            // 
            this.splitterList.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.splitterList.BackColor2 = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterList.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterList.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.splitterList.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterList.ExpandableControl = this.pnlDetail;
            this.splitterList.ExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterList.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterList.ExpandLineColor = System.Drawing.Color.Black;
            this.splitterList.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterList.ForeColor = System.Drawing.Color.Black;
            this.splitterList.GripDarkColor = System.Drawing.Color.Black;
            this.splitterList.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterList.GripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.splitterList.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterList.HotBackColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.splitterList.HotBackColor2 = System.Drawing.Color.Empty;
            this.splitterList.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splitterList.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            this.splitterList.HotExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterList.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterList.HotExpandLineColor = System.Drawing.Color.Black;
            this.splitterList.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterList.HotGripDarkColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterList.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterList.HotGripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.splitterList.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterList.Location = new System.Drawing.Point(267, 0);
            this.splitterList.Name = "splitterList";
            this.splitterList.Size = new System.Drawing.Size(6, 620);
            this.splitterList.Style = DevComponents.DotNetBar.eSplitterStyle.Office2010;
            this.splitterList.TabIndex = 16;
            this.splitterList.TabStop = false;
            // 
            // pnlDetail
            // 
            this.pnlDetail.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDetail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDetail.Controls.Add(this.frmFlux);
            this.pnlDetail.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDetail.Location = new System.Drawing.Point(273, 0);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Padding = new System.Windows.Forms.Padding(10);
            this.pnlDetail.Size = new System.Drawing.Size(944, 620);
            this.pnlDetail.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDetail.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDetail.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDetail.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDetail.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDetail.Style.GradientAngle = 90;
            this.pnlDetail.TabIndex = 12;
            this.pnlDetail.Text = "panelEx1";
            // 
            // frmFlux
            // 
            this.frmFlux.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.frmFlux.CanvasColor = System.Drawing.SystemColors.Control;
            this.frmFlux.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.frmFlux.Controls.Add(this.pnlFlux);
            this.frmFlux.DisabledBackColor = System.Drawing.Color.Empty;
            this.frmFlux.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmFlux.Location = new System.Drawing.Point(10, 10);
            this.frmFlux.Name = "frmFlux";
            this.frmFlux.Size = new System.Drawing.Size(924, 600);
            // 
            // 
            // 
            this.frmFlux.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.frmFlux.Style.BackColorGradientAngle = 90;
            this.frmFlux.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmFlux.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmFlux.Style.BorderBottomWidth = 1;
            this.frmFlux.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmFlux.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmFlux.Style.BorderLeftWidth = 1;
            this.frmFlux.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmFlux.Style.BorderRightWidth = 1;
            this.frmFlux.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmFlux.Style.BorderTopWidth = 1;
            this.frmFlux.Style.CornerDiameter = 4;
            this.frmFlux.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.frmFlux.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.frmFlux.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmFlux.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.frmFlux.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.frmFlux.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmFlux.TabIndex = 0;
            this.frmFlux.Text = "Webhook result";
            // 
            // pnlFlux
            // 
            this.pnlFlux.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFlux.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFlux.Controls.Add(this.splitterBody);
            this.pnlFlux.Controls.Add(this.pnlParamResponse);
            this.pnlFlux.Controls.Add(this.pnlBody);
            this.pnlFlux.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFlux.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFlux.Location = new System.Drawing.Point(0, 0);
            this.pnlFlux.Name = "pnlFlux";
            this.pnlFlux.Padding = new System.Windows.Forms.Padding(5);
            this.pnlFlux.Size = new System.Drawing.Size(918, 579);
            this.pnlFlux.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFlux.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFlux.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFlux.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFlux.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFlux.Style.GradientAngle = 90;
            this.pnlFlux.TabIndex = 0;
            this.pnlFlux.Text = "pnlFlux";
            // 
            // splitterBody
            // 
            this.splitterBody.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.splitterBody.BackColor2 = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterBody.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterBody.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.splitterBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterBody.ExpandableControl = this.pnlBody;
            this.splitterBody.ExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterBody.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterBody.ExpandLineColor = System.Drawing.Color.Black;
            this.splitterBody.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterBody.ForeColor = System.Drawing.Color.Black;
            this.splitterBody.GripDarkColor = System.Drawing.Color.Black;
            this.splitterBody.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterBody.GripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.splitterBody.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterBody.HotBackColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.splitterBody.HotBackColor2 = System.Drawing.Color.Empty;
            this.splitterBody.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splitterBody.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            this.splitterBody.HotExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterBody.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterBody.HotExpandLineColor = System.Drawing.Color.Black;
            this.splitterBody.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterBody.HotGripDarkColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterBody.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterBody.HotGripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.splitterBody.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterBody.Location = new System.Drawing.Point(5, 209);
            this.splitterBody.Name = "splitterBody";
            this.splitterBody.Size = new System.Drawing.Size(908, 10);
            this.splitterBody.Style = DevComponents.DotNetBar.eSplitterStyle.Office2010;
            this.splitterBody.TabIndex = 17;
            this.splitterBody.TabStop = false;
            // 
            // pnlParamResponse
            // 
            this.pnlParamResponse.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlParamResponse.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlParamResponse.Controls.Add(this.splitterResponse);
            this.pnlParamResponse.Controls.Add(this.pnlParam);
            this.pnlParamResponse.Controls.Add(this.pnlResponse);
            this.pnlParamResponse.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlParamResponse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParamResponse.Location = new System.Drawing.Point(5, 209);
            this.pnlParamResponse.Name = "pnlParamResponse";
            this.pnlParamResponse.Size = new System.Drawing.Size(908, 365);
            this.pnlParamResponse.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlParamResponse.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlParamResponse.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlParamResponse.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlParamResponse.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlParamResponse.Style.GradientAngle = 90;
            this.pnlParamResponse.TabIndex = 4;
            this.pnlParamResponse.Text = "pnlParamResponse";
            // 
            // splitterResponse
            // 
            this.splitterResponse.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.splitterResponse.BackColor2 = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterResponse.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterResponse.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.splitterResponse.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterResponse.ExpandableControl = this.pnlResponse;
            this.splitterResponse.ExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterResponse.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterResponse.ExpandLineColor = System.Drawing.Color.Black;
            this.splitterResponse.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterResponse.ForeColor = System.Drawing.Color.Black;
            this.splitterResponse.GripDarkColor = System.Drawing.Color.Black;
            this.splitterResponse.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterResponse.GripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.splitterResponse.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterResponse.HotBackColor = System.Drawing.Color.FromArgb(0, 76, 151);
            this.splitterResponse.HotBackColor2 = System.Drawing.Color.Empty;
            this.splitterResponse.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splitterResponse.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            this.splitterResponse.HotExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterResponse.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterResponse.HotExpandLineColor = System.Drawing.Color.Black;
            this.splitterResponse.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterResponse.HotGripDarkColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.splitterResponse.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterResponse.HotGripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.splitterResponse.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterResponse.Location = new System.Drawing.Point(425, 0);
            this.splitterResponse.Name = "splitterResponse";
            this.splitterResponse.Size = new System.Drawing.Size(10, 365);
            this.splitterResponse.Style = DevComponents.DotNetBar.eSplitterStyle.Office2010;
            this.splitterResponse.TabIndex = 17;
            this.splitterResponse.TabStop = false;
            // 
            // pnlResponse
            // 
            this.pnlResponse.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlResponse.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlResponse.Controls.Add(this.grpResponse);
            this.pnlResponse.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlResponse.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlResponse.Location = new System.Drawing.Point(435, 0);
            this.pnlResponse.Name = "pnlResponse";
            this.pnlResponse.Padding = new System.Windows.Forms.Padding(15);
            this.pnlResponse.Size = new System.Drawing.Size(473, 365);
            this.pnlResponse.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlResponse.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlResponse.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlResponse.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlResponse.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlResponse.Style.GradientAngle = 90;
            this.pnlResponse.TabIndex = 0;
            this.pnlResponse.Text = "pnlResponse";
            // 
            // grpResponse
            // 
            this.grpResponse.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpResponse.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpResponse.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpResponse.Controls.Add(this.tbResponse);
            this.grpResponse.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpResponse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpResponse.Location = new System.Drawing.Point(15, 15);
            this.grpResponse.Margin = new System.Windows.Forms.Padding(10);
            this.grpResponse.Name = "grpResponse";
            this.grpResponse.Size = new System.Drawing.Size(443, 335);
            // 
            // 
            // 
            this.grpResponse.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpResponse.Style.BackColorGradientAngle = 90;
            this.grpResponse.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpResponse.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResponse.Style.BorderBottomWidth = 1;
            this.grpResponse.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpResponse.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResponse.Style.BorderLeftWidth = 1;
            this.grpResponse.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResponse.Style.BorderRightWidth = 1;
            this.grpResponse.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResponse.Style.BorderTopWidth = 1;
            this.grpResponse.Style.CornerDiameter = 4;
            this.grpResponse.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpResponse.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpResponse.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpResponse.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpResponse.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpResponse.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpResponse.TabIndex = 1;
            this.grpResponse.Text = "Retourner envoyé";
            // 
            // tbResponse
            // 
            // 
            // 
            // 
            this.tbResponse.Border.Class = "TextBoxBorder";
            this.tbResponse.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbResponse.DisabledBackColor = System.Drawing.Color.White;
            this.tbResponse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbResponse.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbResponse.FocusHighlightEnabled = true;
            this.tbResponse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbResponse.Location = new System.Drawing.Point(0, 0);
            this.tbResponse.Multiline = true;
            this.tbResponse.Name = "tbResponse";
            this.tbResponse.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbResponse.Size = new System.Drawing.Size(437, 314);
            this.tbResponse.TabIndex = 27;
            // 
            // pnlParam
            // 
            this.pnlParam.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlParam.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlParam.Controls.Add(this.grpParam);
            this.pnlParam.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParam.Location = new System.Drawing.Point(0, 0);
            this.pnlParam.Name = "pnlParam";
            this.pnlParam.Padding = new System.Windows.Forms.Padding(15);
            this.pnlParam.Size = new System.Drawing.Size(435, 365);
            this.pnlParam.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlParam.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlParam.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlParam.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlParam.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlParam.Style.GradientAngle = 90;
            this.pnlParam.TabIndex = 7;
            this.pnlParam.Text = "pnlParam";
            // 
            // grpParam
            // 
            this.grpParam.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpParam.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpParam.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpParam.Controls.Add(this.btnCreateData);
            this.grpParam.Controls.Add(this.btnResend);
            this.grpParam.Controls.Add(this.btnFixed);
            this.grpParam.Controls.Add(this.tbUrlParam);
            this.grpParam.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpParam.Location = new System.Drawing.Point(15, 15);
            this.grpParam.Margin = new System.Windows.Forms.Padding(10);
            this.grpParam.Name = "grpParam";
            this.grpParam.Size = new System.Drawing.Size(405, 335);
            // 
            // 
            // 
            this.grpParam.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpParam.Style.BackColorGradientAngle = 90;
            this.grpParam.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpParam.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParam.Style.BorderBottomWidth = 1;
            this.grpParam.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpParam.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParam.Style.BorderLeftWidth = 1;
            this.grpParam.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParam.Style.BorderRightWidth = 1;
            this.grpParam.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParam.Style.BorderTopWidth = 1;
            this.grpParam.Style.CornerDiameter = 4;
            this.grpParam.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpParam.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpParam.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpParam.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpParam.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpParam.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpParam.TabIndex = 0;
            this.grpParam.Text = "Paramètre / URL";
            // 
            // btnCreateData
            // 
            this.btnCreateData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCreateData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateData.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCreateData.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateData.Image")));
            this.btnCreateData.Location = new System.Drawing.Point(3, 164);
            this.btnCreateData.Name = "btnCreateData";
            this.btnCreateData.Size = new System.Drawing.Size(75, 60);
            this.btnCreateData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCreateData.TabIndex = 3;
            // 
            // btnResend
            // 
            this.btnResend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnResend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResend.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnResend.Image = ((System.Drawing.Image)(resources.GetObject("btnResend.Image")));
            this.btnResend.Location = new System.Drawing.Point(3, 98);
            this.btnResend.Name = "btnResend";
            this.btnResend.Size = new System.Drawing.Size(75, 60);
            this.btnResend.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnResend.TabIndex = 2;
            // 
            // btnFixed
            // 
            this.btnFixed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFixed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFixed.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnFixed.Image = ((System.Drawing.Image)(resources.GetObject("btnFixed.Image")));
            this.btnFixed.Location = new System.Drawing.Point(3, 230);
            this.btnFixed.Name = "btnFixed";
            this.btnFixed.Size = new System.Drawing.Size(75, 60);
            this.btnFixed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFixed.TabIndex = 0;
            // 
            // tbUrlParam
            // 
            this.tbUrlParam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.tbUrlParam.Border.Class = "TextBoxBorder";
            this.tbUrlParam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUrlParam.DisabledBackColor = System.Drawing.Color.White;
            this.tbUrlParam.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbUrlParam.FocusHighlightEnabled = true;
            this.tbUrlParam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUrlParam.Location = new System.Drawing.Point(84, 0);
            this.tbUrlParam.Multiline = true;
            this.tbUrlParam.Name = "tbUrlParam";
            this.tbUrlParam.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbUrlParam.Size = new System.Drawing.Size(306, 311);
            this.tbUrlParam.TabIndex = 1;
            // 
            // pnlBody
            // 
            this.pnlBody.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBody.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBody.Controls.Add(this.grpBody);
            this.pnlBody.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBody.Location = new System.Drawing.Point(5, 5);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(908, 204);
            this.pnlBody.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBody.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBody.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBody.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBody.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBody.Style.GradientAngle = 90;
            this.pnlBody.TabIndex = 0;
            this.pnlBody.Text = "pnlBody";
            // 
            // grpBody
            // 
            this.grpBody.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpBody.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpBody.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpBody.Controls.Add(this.tbFromBody);
            this.grpBody.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBody.Location = new System.Drawing.Point(0, 0);
            this.grpBody.Name = "grpBody";
            this.grpBody.Size = new System.Drawing.Size(908, 204);
            // 
            // 
            // 
            this.grpBody.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpBody.Style.BackColorGradientAngle = 90;
            this.grpBody.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpBody.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBody.Style.BorderBottomWidth = 1;
            this.grpBody.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpBody.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBody.Style.BorderLeftWidth = 1;
            this.grpBody.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBody.Style.BorderRightWidth = 1;
            this.grpBody.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBody.Style.BorderTopWidth = 1;
            this.grpBody.Style.CornerDiameter = 4;
            this.grpBody.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpBody.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpBody.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpBody.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpBody.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpBody.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBody.TabIndex = 0;
            this.grpBody.Text = "Entête Body";
            // 
            // tbFromBody
            // 
            // 
            // 
            // 
            this.tbFromBody.Border.Class = "TextBoxBorder";
            this.tbFromBody.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFromBody.DisabledBackColor = System.Drawing.Color.White;
            this.tbFromBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFromBody.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbFromBody.FocusHighlightEnabled = true;
            this.tbFromBody.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFromBody.Location = new System.Drawing.Point(0, 0);
            this.tbFromBody.Margin = new System.Windows.Forms.Padding(10);
            this.tbFromBody.Multiline = true;
            this.tbFromBody.Name = "tbFromBody";
            this.tbFromBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbFromBody.Size = new System.Drawing.Size(902, 183);
            this.tbFromBody.TabIndex = 10;
            // 
            // btnSearchItem1
            // 
            this.btnSearchItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSearchItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("lixx.Icon")));
            this.btnSearchItem1.Name = "btnSearchItem1";
            this.btnSearchItem1.Tooltip = "Lancer la recherche dans les fluxes";
            // 
            // btnSearchItem2
            // 
            this.btnSearchItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSearchItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("liex.Icon")));
            this.btnSearchItem2.Name = "btnSearchItem2";
            this.btnSearchItem2.Tooltip = "Lancer la recherche dans les fluxes";
            // 
            // buttonItem2
            // 
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.FixedSize = new System.Drawing.Size(20, 25);
            this.buttonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem2.Icon")));
            this.buttonItem2.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Tooltip = "Lancer la recherche dans les fluxes";
            // 
            // FormWebApiFlux
            // 
            this.ActiveKey2 = false;
            this.LabelKey1 = "Intitulé :";
            this.Name = "FormWebApiFlux";
            this.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.Size = new System.Drawing.Size(1257, 776);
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
            this.pnlTopFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateFrom)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFluxList)).EndInit();
            this.pnlDetail.ResumeLayout(false);
            this.frmFlux.ResumeLayout(false);
            this.pnlFlux.ResumeLayout(false);
            this.pnlParamResponse.ResumeLayout(false);
            this.pnlResponse.ResumeLayout(false);
            this.grpResponse.ResumeLayout(false);
            this.pnlParam.ResumeLayout(false);
            this.grpParam.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.grpBody.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		internal DevComponents.DotNetBar.PanelEx pnlTopFilter;
		internal ValvoNia.UI.SpDateTimeInput dtiDateFrom;
		private DevComponents.DotNetBar.LabelX lblFilterBy;
		private DevComponents.DotNetBar.LabelX labelX2;
		internal ValvoNia.UI.SpDateTimeInput dtiDateTo;
		private DevComponents.DotNetBar.LabelX labelX1;
		internal ElnoRa.SpComboBox ccbFluxView;
		private DevComponents.DotNetBar.LabelX labelX3;
		internal ElnoRa.SpComboBox ccbFluxType;
		internal ElnoRa.SPTextBox tbInTextSearch;
		internal DevComponents.DotNetBar.ButtonX btnApplyFilter;
		private DevComponents.DotNetBar.PanelEx pnlContent;
		private DevComponents.DotNetBar.ExpandableSplitter splitterList;
		private DevComponents.DotNetBar.PanelEx pnlDetail;
		private DevComponents.DotNetBar.PanelEx pnlList;
		/// <summary>
		/// With AutoGenerateColumns off and DataSource null, the grid shows nothing until columns
		/// and data are supplied.
		/// </summary>
		internal ElnoRa.SP_DataGridView dgvFluxList;
		internal ElnoRa.SPTextBox tbFromBody;
		internal DevComponents.DotNetBar.ButtonX btnFixed;
		internal DevComponents.DotNetBar.ButtonX btnResend;
		internal ElnoRa.SPTextBox tbUrlParam;
		internal ElnoRa.SPTextBox tbResponse;
		internal DevComponents.DotNetBar.Controls.GroupPanel frmFlux;
		private DevComponents.DotNetBar.PanelEx pnlFlux;
		private DevComponents.DotNetBar.PanelEx pnlBody;
		private DevComponents.DotNetBar.ExpandableSplitter splitterBody;
		private DevComponents.DotNetBar.PanelEx pnlParamResponse;
		private DevComponents.DotNetBar.Controls.GroupPanel grpBody;
		private DevComponents.DotNetBar.PanelEx pnlResponse;
		private DevComponents.DotNetBar.ExpandableSplitter splitterResponse;
		private DevComponents.DotNetBar.Controls.GroupPanel grpResponse;
		private DevComponents.DotNetBar.PanelEx pnlParam;
		private DevComponents.DotNetBar.Controls.GroupPanel grpParam;
		internal DevComponents.DotNetBar.ButtonX btnCreateData;
		private DevComponents.DotNetBar.ButtonItem btnSearchItem1;
		private DevComponents.DotNetBar.ButtonItem btnSearchItem2;
		internal DevComponents.DotNetBar.ButtonItem buttonItem2;
		private DevComponents.DotNetBar.LabelX labelX4;
	}
}
