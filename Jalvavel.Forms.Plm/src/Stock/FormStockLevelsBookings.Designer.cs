using ElnoRa;
using ValvoNia.UI;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Stock
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormStockLevelsBookings : Jalvavel.Forms.Data.FormStandardForApi
    {
        private System.ComponentModel.IContainer components;
        #region Constructeur / Destructeur

        public FormStockLevelsBookings()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.Stock.FormStockLevelsBookings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gpNewLocation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.pnlSeparator = new DevComponents.DotNetBar.PanelEx();
            this.dtiDate = new ElnoRa.SpDateTimeInput();
            this.lblDate = new DevComponents.DotNetBar.LabelX();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.toolBarSelect = new DevComponents.DotNetBar.Bar();
            this.itemContainerSelect = new DevComponents.DotNetBar.ItemContainer();
            this.btnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnInvert = new DevComponents.DotNetBar.ButtonItem();
            this.dgvLevelsBookings = new SP_DataGridView();
            this.ilCheckBoxImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpNewLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevelsBookings)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1260, 43);
            // 
            // 
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;

            this.pnlPrincipal.Controls.Add(this.dgvLevelsBookings);
            this.pnlPrincipal.Controls.Add(this.toolBarSelect);
            this.pnlPrincipal.Controls.Add(this.gpNewLocation);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(1260, 487);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "txtNonDefini";
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            
            this.dockSiteTop.Size = new System.Drawing.Size(1260, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 530);
            this.dockSiteBottom.Size = new System.Drawing.Size(1260, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 530);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1260, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 530);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 530);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1260, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 530);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1260, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 530);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1260, 0);
            // 
            // gpNewLocation
            // 
            this.gpNewLocation.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpNewLocation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpNewLocation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpNewLocation.Controls.Add(this.stbcContract);
            this.gpNewLocation.Controls.Add(this.lblContract);
            this.gpNewLocation.Controls.Add(this.pnlSeparator);
            this.gpNewLocation.Controls.Add(this.dtiDate);
            this.gpNewLocation.Controls.Add(this.lblDate);
            this.gpNewLocation.Controls.Add(this.btnApply);
            this.gpNewLocation.Controls.Add(this.stbcProject);
            this.gpNewLocation.Controls.Add(this.lblProject);
            
            this.gpNewLocation.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpNewLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpNewLocation.Location = new System.Drawing.Point(20, 20);
            this.gpNewLocation.Name = "gpNewLocation";
            this.gpNewLocation.Size = new System.Drawing.Size(1220, 124);
            // 
            // 
            // 
            this.gpNewLocation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpNewLocation.Style.BackColorGradientAngle = 90;
            this.gpNewLocation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpNewLocation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNewLocation.Style.BorderBottomWidth = 1;
            this.gpNewLocation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpNewLocation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNewLocation.Style.BorderLeftWidth = 1;
            this.gpNewLocation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNewLocation.Style.BorderRightWidth = 1;
            this.gpNewLocation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNewLocation.Style.BorderTopWidth = 1;
            this.gpNewLocation.Style.CornerDiameter = 4;
            this.gpNewLocation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpNewLocation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpNewLocation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpNewLocation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpNewLocation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNewLocation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNewLocation.TabIndex = 104;
            // 
            // stbcContract
            // 
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(136, 76);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 85;
            this.stbcContract.TitleTradKey = "txtContract";
            // 
            // lblContract
            // 
            // 
            // 
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(14, 76);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 84;
            this.lblContract.Text = "txtContract";
            // 
            // panelEx4
            // 
            this.pnlSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            
            // 
            // 
            // 
            this.pnlSeparator.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSeparator.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlSeparator.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSeparator.Location = new System.Drawing.Point(3, 56);
            this.pnlSeparator.Name = "panelEx4";
            this.pnlSeparator.Size = new System.Drawing.Size(1140, 3);
            // 
            // 
            // 
            this.pnlSeparator.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSeparator.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSeparator.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSeparator.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSeparator.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSeparator.Style.GradientAngle = 90;
            this.pnlSeparator.TabIndex = 80;
            // 
            // dateTimeInputDate
            // 
            // 
            // 
            // 
            this.dtiDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDate.ButtonDropDown.Visible = true;
            this.dtiDate.CustomFormat = "dd/MM/yyyy";
            this.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDate.IsPopupCalendarOpen = false;
            this.dtiDate.Location = new System.Drawing.Point(136, 19);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dtiDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            // 
            // 
            // 
            this.dtiDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiDate.Name = "dateTimeInputDate";
            this.dtiDate.Size = new System.Drawing.Size(207, 20);
            this.dtiDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtiDate.TabIndex = 76;
            // 
            // lblDate
            // 
            // 
            // 
            // 
            this.lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDate.Location = new System.Drawing.Point(14, 18);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(116, 23);
            this.lblDate.TabIndex = 75;
            this.lblDate.Text = "txtDate";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.FocusCuesEnabled = false;
            this.btnApply.Location = new System.Drawing.Point(400, 72);
            this.btnApply.Name = "btnApply";
            this.btnApply.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnApply.Size = new System.Drawing.Size(95, 31);
            this.btnApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = "btnApply";
            //
            // stbcProject
            // 
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(648, 76);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 5;
            this.stbcProject.TitleTradKey = "txtProject";
            // 
            // label4
            // 
            // 
            // 
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(526, 76);
            this.lblProject.Name = "label4";
            this.lblProject.Size = new System.Drawing.Size(118, 23);
            this.lblProject.TabIndex = 4;
            this.lblProject.Text = "txtProject";
            // 
            // bar2
            // 
            this.toolBarSelect.AntiAlias = true;
            this.toolBarSelect.BackColor = System.Drawing.Color.Transparent;
            this.toolBarSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBarSelect.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.toolBarSelect.Font = new System.Drawing.Font("Arial", 9F);
            this.toolBarSelect.IsMaximized = false;
            this.toolBarSelect.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerSelect});
            this.toolBarSelect.Location = new System.Drawing.Point(20, 144);
            this.toolBarSelect.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarSelect.Name = "bar2";
            this.toolBarSelect.RoundCorners = false;
            this.toolBarSelect.Size = new System.Drawing.Size(1220, 27);
            this.toolBarSelect.Stretch = true;
            this.toolBarSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.toolBarSelect.TabIndex = 105;
            this.toolBarSelect.TabStop = false;
            this.toolBarSelect.Text = "bar2";
            // 
            // itemContainer1
            // 
            this.itemContainerSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerSelect.BeginGroup = true;
            this.itemContainerSelect.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainerSelect.Name = "itemContainer1";
            this.itemContainerSelect.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelect,
            this.btnUnSelect,
            this.btnInvert});
            this.itemContainerSelect.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerSelect.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerSelect.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemSelect
            // 
            this.btnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemSelect.Icon")));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "txtSelectAll";
            this.btnSelect.Tooltip = "txtSelectAll";
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnSelect.Icon")));
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Text = "txtUnSelectAll";
            this.btnUnSelect.Tooltip = "txtUnSelectAll";
            // 
            // btnInvert
            // 
            this.btnInvert.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Text = "txtInverted;";
            this.btnInvert.Tooltip = "txtInverted;";
            // 
            // dgv_MetreAR_Detail
            // 
            this.dgvLevelsBookings.AllowExpandButtons = false;
            this.dgvLevelsBookings.AllowUserToAddRows = false;
            this.dgvLevelsBookings.AllowUserToChangeEditGrid = true;
            this.dgvLevelsBookings.AllowUserToDeleteRows = false;
            this.dgvLevelsBookings.AllowUserToResizeColumns = true;
            this.dgvLevelsBookings.AllowUserToResizeRows = false;
            this.dgvLevelsBookings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLevelsBookings.AutoGenerateColumns = false;
            this.dgvLevelsBookings.BackgroundColor = System.Drawing.Color.White;
            this.dgvLevelsBookings.CanEditGrid = false;
            this.dgvLevelsBookings.CanShowToolBar = true;
            this.dgvLevelsBookings.ColumnHeaderVisible = true;
            
            
            this.dgvLevelsBookings.DataMember = "";
            this.dgvLevelsBookings.DataSource = null;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvLevelsBookings.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLevelsBookings.EditGrid = false;
            this.dgvLevelsBookings.EnableButtonNewInBar = false;
            this.dgvLevelsBookings.EnableButtonSupprInBar = true;
            this.dgvLevelsBookings.EnableWaitAnim = false;
            this.dgvLevelsBookings.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvLevelsBookings.Location = new System.Drawing.Point(20, 175);
            this.dgvLevelsBookings.ManualConfigMode = false;
            this.dgvLevelsBookings.Margin = new System.Windows.Forms.Padding(4);
            this.dgvLevelsBookings.MultiSelect = false;
            this.dgvLevelsBookings.Name = "dgv_MetreAR_Detail";
            this.dgvLevelsBookings.OverridedParent = null;
            this.dgvLevelsBookings.RowHeadersVisible = true;
            this.dgvLevelsBookings.SaveConfig = true;
            this.dgvLevelsBookings.ShowColumnContextMenu = true;
            this.dgvLevelsBookings.ShowToolBar = true;
            this.dgvLevelsBookings.Size = new System.Drawing.Size(1220, 292);
            
            
            
            this.dgvLevelsBookings.SortString = null;
            this.dgvLevelsBookings.StringAlphaNumeric = true;
            this.dgvLevelsBookings.SupportFiltering = false;
            this.dgvLevelsBookings.SupportMove = false;
            this.dgvLevelsBookings.TabIndex = 106;
            this.dgvLevelsBookings.TradContext = 0;
            this.dgvLevelsBookings.VirtualMode = false;
            // 
            // imageList1
            // 
            this.ilCheckBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCheckBoxImages.Images.SetKeyName(0, "checkbox_enabled_unchecked.png");
            this.ilCheckBoxImages.Images.SetKeyName(1, "checkbox_enabled_checked.png");
            this.ilCheckBoxImages.Images.SetKeyName(2, "checkbox_disabled_unchecked.png");
            this.ilCheckBoxImages.Images.SetKeyName(3, "checkbox_disabled_checked.png");
            //
            // FormStockLevelsBookings
            //
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "txtNonDefini";
            this.MinimumSize = new System.Drawing.Size(1260, 530);
            this.Name = "FormStockLevelsBookings";
            this.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Visible;
            this.Size = new System.Drawing.Size(1260, 530);
            this.Title = "txtRelativeInventoryAtDate";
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
            this.gpNewLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevelsBookings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Variables
        internal DevComponents.DotNetBar.Controls.GroupPanel gpNewLocation;
        private PanelEx pnlSeparator;
        internal ElnoRa.SpDateTimeInput dtiDate;
        internal DevComponents.DotNetBar.LabelX lblDate;
        internal ButtonX btnApply;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal DevComponents.DotNetBar.LabelX lblProject;
        internal DevComponents.DotNetBar.Bar toolBarSelect;
        private DevComponents.DotNetBar.ItemContainer itemContainerSelect;
        internal DevComponents.DotNetBar.ButtonItem btnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnUnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnInvert;
        internal SP_DataGridView dgvLevelsBookings;
        internal System.Windows.Forms.ImageList ilCheckBoxImages;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal DevComponents.DotNetBar.LabelX lblContract;

        #endregion
    }
}
