using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkResource
{
    [DesignTimeVisible(false)]
    public class FormSchedule : FormStandard
    {
        private IContainer components;
        internal CalendarView calView;
        internal DateNavigator dateNavigator1;
        internal SpTableLayoutPanel tableLayoutPanel1;
        private LabelX labelX2;
        private Bar bar1;
        private ItemContainer itemContainer4;
        internal ButtonItem btnAnyClear;
        internal ButtonItem btnAnySelect;
        internal BindingSource calendarTableBindingSource;
        internal Slider sldZoom;
        internal LabelX lblMonSmr;
        internal LabelX lblTueSmr;
        internal LabelX lblWedSmr;
        internal LabelX lblThuSmr;
        internal LabelX lblFriSmr;
        internal LabelX lblSatSmr;
        internal LabelX lblSunSmr;
        internal BindingSource bsScheduleRow;
        private PanelEx pnlHeader;
        private PanelEx pnlContent;
        internal TabStrip tsSchedule;
        internal TabItem tiHolidayExcluded;
        internal TabItem tiScheduleDef;
        private PanelEx pgHolidayExcludable;
        internal SourceDest sdExcludedHolidays;
        internal SPTextBox sptbSchName;
        private LabelX labelX1;
        internal ButtonItem cmiTimeTable;
        internal ButtonItem cmiAnySelect;
        internal ButtonItem cmiAnyClear;
        internal ButtonItem cmiAllDay;
        internal ContextMenuBar cmbTimeTable;

        public FormSchedule()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.calView = new DevComponents.DotNetBar.Schedule.CalendarView();
            this.dateNavigator1 = new DevComponents.DotNetBar.Schedule.DateNavigator();
            this.tableLayoutPanel1 = new ElnoRa.SpTableLayoutPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.sldZoom = new DevComponents.DotNetBar.Controls.Slider();
            this.lblMonSmr = new DevComponents.DotNetBar.LabelX();
            this.lblTueSmr = new DevComponents.DotNetBar.LabelX();
            this.lblWedSmr = new DevComponents.DotNetBar.LabelX();
            this.lblThuSmr = new DevComponents.DotNetBar.LabelX();
            this.lblFriSmr = new DevComponents.DotNetBar.LabelX();
            this.lblSatSmr = new DevComponents.DotNetBar.LabelX();
            this.lblSunSmr = new DevComponents.DotNetBar.LabelX();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.btnAnyClear = new DevComponents.DotNetBar.ButtonItem();
            this.btnAnySelect = new DevComponents.DotNetBar.ButtonItem();
            this.pnlHeader = new DevComponents.DotNetBar.PanelEx();
            this.sptbSchName = new ElnoRa.SPTextBox();
            this.bsScheduleRow = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tsSchedule = new DevComponents.DotNetBar.TabStrip();
            this.tiScheduleDef = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlContent = new DevComponents.DotNetBar.PanelEx();
            this.cmbTimeTable = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmiTimeTable = new DevComponents.DotNetBar.ButtonItem();
            this.cmiAnySelect = new DevComponents.DotNetBar.ButtonItem();
            this.cmiAnyClear = new DevComponents.DotNetBar.ButtonItem();
            this.cmiAllDay = new DevComponents.DotNetBar.ButtonItem();
            this.tiHolidayExcluded = new DevComponents.DotNetBar.TabItem(this.components);
            this.pgHolidayExcludable = new DevComponents.DotNetBar.PanelEx();
            this.sdExcludedHolidays = new ElnoRa.Data.SourceDest();
            this.calendarTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsScheduleRow)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeTable)).BeginInit();
            this.pgHolidayExcludable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calendarTableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1000, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1000, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.AppWorkspace;
            this.pnlPrincipal.Controls.Add(this.pgHolidayExcludable);
            this.pnlPrincipal.Controls.Add(this.pnlContent);
            this.pnlPrincipal.Controls.Add(this.pnlHeader);
            this.pnlPrincipal.Size = new System.Drawing.Size(1000, 458);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "Libelle";
            this.ecCle1.ChampCle = "Reference";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "Schedule_Table";
            this.ecCle1.Titre = "";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1000, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 529);
            this.dockSiteBottom.Size = new System.Drawing.Size(1000, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 529);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1000, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 529);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 529);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1000, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 529);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1000, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 529);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1000, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.ColumnCount = 10;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.Controls.Add(this.calView, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelX2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dateNavigator1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.sldZoom, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonSmr, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTueSmr, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblWedSmr, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblThuSmr, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFriSmr, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSatSmr, 7, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSunSmr, 8, 2);
            this.tableLayoutPanel1.Controls.Add(this.bar1, 5, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(741, 398);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // calView
            // 
            this.calView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.calView, 9);
            this.calView.ContainerControlProcessDialogKey = true;
            this.cmbTimeTable.SetContextMenuEx(this.calView, this.cmiTimeTable);
            this.calView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calView.Is24HourFormat = true;
            this.calView.LicenseKey = "DT1802000366496399E9uryU+op/hg9RFZSofIR5ScDG3Wl4aOrNZ50Se8saVzopFqr37tfC1tVDB9PETnlLQWEBJ5d" +
    "+Az4eX1e0foaBRADAVAN0WYNFYpo8k62/gxe4cN7tA9HIbCZZQtKxdwzsJz1/5JC4KvCA==";
            this.calView.Location = new System.Drawing.Point(23, 41);
            this.calView.MultiUserTabHeight = 19;
            this.calView.Name = "calView";
            this.calView.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Day;
            this.calView.Size = new System.Drawing.Size(715, 304);
            this.calView.TabIndex = 2;
            this.calView.TimeIndicator.BorderColor = System.Drawing.Color.Empty;
            this.calView.TimeIndicator.Tag = null;
            this.calView.TimeSlotDuration = 5;
            // 
            // dateNavigator1
            // 
            this.dateNavigator1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateNavigator1.CalendarView = this.calView;
            this.dateNavigator1.CanvasColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.dateNavigator1, 4);
            this.dateNavigator1.Location = new System.Drawing.Point(23, 6);
            this.dateNavigator1.Name = "dateNavigator1";
            this.dateNavigator1.Size = new System.Drawing.Size(301, 26);
            this.dateNavigator1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.dateNavigator1.TabIndex = 4;
            this.dateNavigator1.Text = "dateNavigator1";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX2.Location = new System.Drawing.Point(23, 351);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(37, 44);
            this.labelX2.TabIndex = 7;
            this.labelX2.Text = "labelX1";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // sldZoom
            // 
            this.sldZoom.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sldZoom.BackColor = System.Drawing.Color.Transparent;
            this.sldZoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.sldZoom, 3);
            this.sldZoom.LabelWidth = 50;
            this.sldZoom.Location = new System.Drawing.Point(466, 6);
            this.sldZoom.Maximum = 30;
            this.sldZoom.Minimum = 5;
            this.sldZoom.Name = "sldZoom";
            this.sldZoom.Size = new System.Drawing.Size(252, 26);
            this.sldZoom.Step = 5;
            this.sldZoom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sldZoom.TabIndex = 16;
            this.sldZoom.Text = "Zoom";
            this.sldZoom.Value = 0;
            // 
            // lblMonSmr
            // 
            this.lblMonSmr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMonSmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMonSmr.Location = new System.Drawing.Point(66, 351);
            this.lblMonSmr.Name = "lblMonSmr";
            this.lblMonSmr.Size = new System.Drawing.Size(88, 44);
            this.lblMonSmr.TabIndex = 17;
            this.lblMonSmr.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblTueSmr
            // 
            this.lblTueSmr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTueSmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTueSmr.Location = new System.Drawing.Point(160, 351);
            this.lblTueSmr.Name = "lblTueSmr";
            this.lblTueSmr.Size = new System.Drawing.Size(88, 44);
            this.lblTueSmr.TabIndex = 18;
            this.lblTueSmr.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblWedSmr
            // 
            this.lblWedSmr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWedSmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWedSmr.Location = new System.Drawing.Point(254, 351);
            this.lblWedSmr.Name = "lblWedSmr";
            this.lblWedSmr.Size = new System.Drawing.Size(88, 44);
            this.lblWedSmr.TabIndex = 19;
            this.lblWedSmr.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblThuSmr
            // 
            this.lblThuSmr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblThuSmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblThuSmr.Location = new System.Drawing.Point(348, 351);
            this.lblThuSmr.Name = "lblThuSmr";
            this.lblThuSmr.Size = new System.Drawing.Size(88, 44);
            this.lblThuSmr.TabIndex = 20;
            this.lblThuSmr.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblFriSmr
            // 
            this.lblFriSmr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFriSmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFriSmr.Location = new System.Drawing.Point(442, 351);
            this.lblFriSmr.Name = "lblFriSmr";
            this.lblFriSmr.Size = new System.Drawing.Size(88, 44);
            this.lblFriSmr.TabIndex = 21;
            this.lblFriSmr.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblSatSmr
            // 
            this.lblSatSmr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSatSmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSatSmr.Location = new System.Drawing.Point(536, 351);
            this.lblSatSmr.Name = "lblSatSmr";
            this.lblSatSmr.Size = new System.Drawing.Size(88, 44);
            this.lblSatSmr.TabIndex = 22;
            this.lblSatSmr.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblSunSmr
            // 
            this.lblSunSmr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSunSmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSunSmr.Location = new System.Drawing.Point(630, 351);
            this.lblSunSmr.Name = "lblSunSmr";
            this.lblSunSmr.Size = new System.Drawing.Size(88, 44);
            this.lblSunSmr.TabIndex = 23;
            this.lblSunSmr.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BackColor = System.Drawing.Color.Transparent;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Left;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer4});
            this.bar1.Location = new System.Drawing.Point(371, 3);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(65, 33);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 14;
            this.bar1.TabStop = false;
            // 
            // itemContainer4
            // 
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.BeginGroup = true;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAnyClear,
            this.btnAnySelect});
            this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnAnyClear
            // 
            this.btnAnyClear.Image = global::Jalvavel.Forms.Plm.Resources.editClear;
            this.btnAnyClear.Name = "btnAnyClear";
            // 
            // btnAnySelect
            // 
            this.btnAnySelect.Image = global::Jalvavel.Forms.Plm.Resources.select;
            this.btnAnySelect.Name = "btnAnySelect";
            // 
            // pnlHeader
            // 
            this.pnlHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHeader.Controls.Add(this.sptbSchName);
            this.pnlHeader.Controls.Add(this.labelX1);
            this.pnlHeader.Controls.Add(this.tsSchedule);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pnlHeader.Size = new System.Drawing.Size(1000, 56);
            this.pnlHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHeader.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeader.Style.GradientAngle = 90;
            this.pnlHeader.TabIndex = 10;
            // 
            // sptbSchName
            // 
            this.sptbSchName.AllowManualBackColor = false;
            // 
            // 
            // 
            this.sptbSchName.Border.Class = "TextBoxBorder";
            this.sptbSchName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbSchName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.sptbSchName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsScheduleRow, "Libelle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.sptbSchName.ForbiddenChar = null;
            this.sptbSchName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbSchName.FocusHighlightEnabled = true;
            this.sptbSchName.Location = new System.Drawing.Point(111, 8);
            this.sptbSchName.MandatoryField = false;
            this.sptbSchName.MaxLength = 31;
            this.sptbSchName.Name = "sptbSchName";
            this.sptbSchName.Size = new System.Drawing.Size(341, 20);
            this.sptbSchName.TabIndex = 2;
            // 
            // bsScheduleRow
            // 
            this.bsScheduleRow.DataSource = typeof(NormeLin.Plm.WorkResource.Schedule.Schedule_Row);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(5, 5);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(100, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Name";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tsSchedule
            // 
            this.tsSchedule.AutoSelectAttachedControl = true;
            this.tsSchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsSchedule.CanReorderTabs = true;
            this.tsSchedule.CloseButtonVisible = false;
            this.tsSchedule.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsSchedule.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsSchedule.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsSchedule.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsSchedule.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsSchedule.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsSchedule.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsSchedule.Location = new System.Drawing.Point(3, 34);
            this.tsSchedule.Name = "tsSchedule";
            this.tsSchedule.SelectedTab = this.tiScheduleDef;
            this.tsSchedule.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsSchedule.Size = new System.Drawing.Size(994, 22);
            this.tsSchedule.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010Backstage;
            this.tsSchedule.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsSchedule.TabIndex = 4;
            this.tsSchedule.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsSchedule.Tabs.Add(this.tiScheduleDef);
            this.tsSchedule.Tabs.Add(this.tiHolidayExcluded);
            // 
            // tiScheduleDef
            // 
            this.tiScheduleDef.AttachedControl = this.pnlContent;
            this.tiScheduleDef.Name = "tiScheduleDef";
            this.tiScheduleDef.Text = "#602";
            // 
            // pnlContent
            // 
            this.pnlContent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContent.Controls.Add(this.cmbTimeTable);
            this.pnlContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 56);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(3, 1, 0, 3);
            this.pnlContent.Size = new System.Drawing.Size(1000, 402);
            this.pnlContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlContent.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContent.Style.GradientAngle = 90;
            this.pnlContent.TabIndex = 11;
            // 
            // cmbTimeTable
            // 
            this.cmbTimeTable.AntiAlias = true;
            this.cmbTimeTable.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbTimeTable.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbTimeTable.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmiTimeTable});
            this.cmbTimeTable.Location = new System.Drawing.Point(795, 41);
            this.cmbTimeTable.Name = "cmbTimeTable";
            this.cmbTimeTable.Size = new System.Drawing.Size(75, 25);
            this.cmbTimeTable.Stretch = true;
            this.cmbTimeTable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbTimeTable.TabIndex = 7;
            this.cmbTimeTable.TabStop = false;
            this.cmbTimeTable.Text = "contextMenuBar1";
            // 
            // cmiTimeTable
            // 
            this.cmiTimeTable.AutoExpandOnClick = true;
            this.cmiTimeTable.Name = "cmiTimeTable";
            this.cmiTimeTable.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmiAnySelect,
            this.cmiAnyClear,
            this.cmiAllDay});
            // 
            // cmiAnySelect
            // 
            this.cmiAnySelect.Image = global::Jalvavel.Forms.Plm.Resources.select;
            this.cmiAnySelect.Name = "cmiAnySelect";
            this.cmiAnySelect.Text = "buttonItem100";
            // 
            // cmiAnyClear
            // 
            this.cmiAnyClear.Image = global::Jalvavel.Forms.Plm.Resources.editClear;
            this.cmiAnyClear.Name = "cmiAnyClear";
            this.cmiAnyClear.Text = "buttonItem101";
            // 
            // cmiAllDay
            // 
            this.cmiAllDay.Image = global::Jalvavel.Forms.Plm.Properties.Resources.Selection__journee_complete;
            this.cmiAllDay.Name = "cmiAllDay";
            this.cmiAllDay.Text = "#447";
            // 
            // tiHolidayExcluded
            // 
            this.tiHolidayExcluded.AttachedControl = this.pgHolidayExcludable;
            this.tiHolidayExcluded.Name = "tiHolidayExcluded";
            this.tiHolidayExcluded.Text = "Excluded Holidays";
            // 
            // pgHolidayExcludable
            // 
            this.pgHolidayExcludable.CanvasColor = System.Drawing.SystemColors.Control;
            this.pgHolidayExcludable.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pgHolidayExcludable.Controls.Add(this.sdExcludedHolidays);
            this.pgHolidayExcludable.Dock = System.Windows.Forms.DockStyle.Left;
            this.pgHolidayExcludable.Location = new System.Drawing.Point(0, 56);
            this.pgHolidayExcludable.Name = "pgHolidayExcludable";
            this.pgHolidayExcludable.Size = new System.Drawing.Size(738, 402);
            this.pgHolidayExcludable.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pgHolidayExcludable.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pgHolidayExcludable.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pgHolidayExcludable.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pgHolidayExcludable.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pgHolidayExcludable.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pgHolidayExcludable.Style.GradientAngle = 90;
            this.pgHolidayExcludable.TabIndex = 12;
            // 
            // sdExcludedHolidays
            // 
            this.sdExcludedHolidays.BackColor = System.Drawing.Color.Transparent;
            this.sdExcludedHolidays.Location = new System.Drawing.Point(6, 9);
            this.sdExcludedHolidays.Margin = new System.Windows.Forms.Padding(0);
            this.sdExcludedHolidays.MinimumSize = new System.Drawing.Size(150, 300);
            this.sdExcludedHolidays.Name = "sdExcludedHolidays";
            this.sdExcludedHolidays.Size = new System.Drawing.Size(725, 342);
            this.sdExcludedHolidays.TabIndex = 0;
            this.sdExcludedHolidays.View = System.Windows.Forms.View.List;
            // 
            // calendarTableBindingSource
            // 
            this.calendarTableBindingSource.DataSource = typeof(NormeLin.Plm.WorkResource.Schedule.Schedule_Table);
            // 
            // FormSchedule
            // 
            this.HelpId = 139;
            this.LabelKey1 = "";
            this.LabelKey2 = "";
            this.Name = "FormSchedule";
            this.Size = new System.Drawing.Size(1000, 529);
            this.Titre = "#6055";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsScheduleRow)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeTable)).EndInit();
            this.pgHolidayExcludable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calendarTableBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
