namespace Jalvavel.Forms.Plm.Stock
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ElnoRa.SelectTextBox;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using Jalvavel.Forms.Base;
    using Jalvavel.Forms.Data;

    [DesignTimeVisible(false)]
    public class FormStockInternalMovement :
        FormStandardForApi
    {
        #region constructeur
        /// <summary>
        /// Initializes a new instance of the <see cref="FormStockInternalMovement"/> class.
        /// </summary>
        public FormStockInternalMovement()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Déclaration variable
        private IContainer components = null;
        internal SP_DataGridView dgvInternalMovements;
        internal GroupPanel gpNewLocation;
        internal ButtonX btnApply;
        internal SelectTextBoxControl stbcLocation;
        private LabelX lblLocation;
        internal SelectTextBoxControl stbcStorage;
        private LabelX lblSite;
        internal Bar toolBarSelect;
        private ItemContainer icButtons;
        internal ButtonItem btnSelect;
        internal ButtonItem btnUnSelect;
        internal ButtonItem btnInvert;
        internal ImageList ilCheckBoxImages;
        internal ValvoNia.UI.SpDateTimeInput dtiDate;
        internal LabelX lblDate;
        private PanelEx panelEx1;
        internal ButtonItem btnQuantity1;
        #endregion

        #region Méthode
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockInternalMovement));
            this.dgvInternalMovements = new ElnoRa.SP_DataGridView();
            this.gpNewLocation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEx1 = new PanelEx();
            this.dtiDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblDate = new DevComponents.DotNetBar.LabelX();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.stbcLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.stbcStorage = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblSite = new DevComponents.DotNetBar.LabelX();
            this.toolBarSelect = new DevComponents.DotNetBar.Bar();
            this.icButtons = new DevComponents.DotNetBar.ItemContainer();
            this.btnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnSelect = new DevComponents.DotNetBar.ButtonItem();
            this.btnInvert = new DevComponents.DotNetBar.ButtonItem();
            this.btnQuantity1 = new DevComponents.DotNetBar.ButtonItem();
            this.ilCheckBoxImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInternalMovements)).BeginInit();
            this.gpNewLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).BeginInit();
            this.SuspendLayout();
            this.tsButtonBar.Size = new System.Drawing.Size(0x4ec, 0x2b);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.toolBarSelect);
            this.pnlPrincipal.Controls.Add(this.gpNewLocation);
            this.pnlPrincipal.Controls.Add(this.dgvInternalMovements);
            this.pnlPrincipal.Location = new System.Drawing.Point(0x0, 0x2b);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(0x4ec, 0x1e7);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockSiteTop.Size = new System.Drawing.Size(0x4ec, 0x0);
            this.dockSiteBottom.Location = new System.Drawing.Point(0x0, 0x212);
            this.dockSiteBottom.Size = new System.Drawing.Size(0x4ec, 0x0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0x0, 0x212);
            this.dockSiteRight.Location = new System.Drawing.Point(0x4ec, 0x0);
            this.dockSiteRight.Size = new System.Drawing.Size(0x0, 0x212);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0x0, 0x212);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(0x4ec, 0x0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0x0, 0x212);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(0x4ec, 0x0);
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0x0, 0x212);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(0x4ec, 0x0);
            this.dgvInternalMovements.AllowExpandButtons = false;
            this.dgvInternalMovements.AllowUserToAddRows = false;
            this.dgvInternalMovements.AllowUserToChangeEditGrid = true;
            this.dgvInternalMovements.AllowUserToDeleteRows = false;
            this.dgvInternalMovements.AllowUserToResizeColumns = true;
            this.dgvInternalMovements.AllowUserToResizeRows = false;
            this.dgvInternalMovements.Anchor = ((AnchorStyles)((((int)(AnchorStyles.Top | AnchorStyles.Bottom)) | ((int)(AnchorStyles.Left | AnchorStyles.Right)))));
            this.dgvInternalMovements.AutoGenerateColumns = false;
            this.dgvInternalMovements.BackgroundColor = System.Drawing.Color.White;
            this.dgvInternalMovements.CanEditGrid = false;
            this.dgvInternalMovements.CanShowToolBar = true;
            this.dgvInternalMovements.ColumnHeaderVisible = true;
            this.dgvInternalMovements.DataMember = "";
            this.dgvInternalMovements.DataSource = null;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInternalMovements.DefaultCellStyle = dataGridViewCellStyle;
            this.dgvInternalMovements.EditGrid = false;
            this.dgvInternalMovements.EnableButtonNewInBar = false;
            this.dgvInternalMovements.EnableButtonSupprInBar = true;
            this.dgvInternalMovements.EnableWaitAnim = false;
            this.dgvInternalMovements.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvInternalMovements.Location = new System.Drawing.Point(20, 175);
            this.dgvInternalMovements.ManualConfigMode = false;
            this.dgvInternalMovements.Margin = new System.Windows.Forms.Padding(4);
            this.dgvInternalMovements.MultiSelect = false;
            this.dgvInternalMovements.Name = "dgvInternalMovements";
            this.dgvInternalMovements.OverridedParent = null;
            this.dgvInternalMovements.RowHeadersVisible = true;
            this.dgvInternalMovements.SaveConfig = true;
            this.dgvInternalMovements.ShowColumnContextMenu = true;
            this.dgvInternalMovements.ShowToolBar = true;
            this.dgvInternalMovements.Size = new System.Drawing.Size(0x4c4, 0x124);
            this.dgvInternalMovements.SortString = null;
            this.dgvInternalMovements.StringAlphaNumeric = true;
            this.dgvInternalMovements.SupportFiltering = false;
            this.dgvInternalMovements.SupportMove = false;
            this.dgvInternalMovements.TabIndex = 102;
            this.dgvInternalMovements.TradContext = 0;
            this.dgvInternalMovements.VirtualMode = false;
            this.gpNewLocation.BackColor = System.Drawing.Color.Transparent;
            this.gpNewLocation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpNewLocation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpNewLocation.Controls.Add(this.panelEx1);
            this.gpNewLocation.Controls.Add(this.dtiDate);
            this.gpNewLocation.Controls.Add(this.lblDate);
            this.gpNewLocation.Controls.Add(this.btnApply);
            this.gpNewLocation.Controls.Add(this.stbcLocation);
            this.gpNewLocation.Controls.Add(this.lblLocation);
            this.gpNewLocation.Controls.Add(this.stbcStorage);
            this.gpNewLocation.Controls.Add(this.lblSite);
            this.gpNewLocation.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpNewLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpNewLocation.Location = new System.Drawing.Point(20, 20);
            this.gpNewLocation.Name = "gpNewLocation";
            this.gpNewLocation.Size = new System.Drawing.Size(0x4c4, 0x7c);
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
            this.gpNewLocation.TabIndex = 0x67;
            this.panelEx1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(3, 0x38);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(0x480, 3);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 80;
            this.dtiDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDate.ButtonDropDown.Visible = true;
            this.dtiDate.CustomFormat = "yyyy-MM-dd  HH:mm:ss";
            this.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDate.IsPopupCalendarOpen = false;
            this.dtiDate.Location = new System.Drawing.Point(0x88, 0x13);
            this.dtiDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDate.MonthCalendar.ClearButtonVisible = true;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.DisplayMonth = new System.DateTime(0x7e2, 5, 1, 0, 0, 0, 0);
            this.dtiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiDate.Name = "dtiDate";
            this.dtiDate.Size = new System.Drawing.Size(0xcf, 20);
            this.dtiDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDate.TabIndex = 0x4c;
            this.lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDate.Location = new System.Drawing.Point(14, 0x12);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(0x74, 0x17);
            this.lblDate.TabIndex = 0x4b;
            this.lblDate.Text = ":";
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.FocusCuesEnabled = false;
            this.btnApply.Location = new System.Drawing.Point(0x349, 0x48);
            this.btnApply.Name = "btnDeleteLigne";
            this.btnApply.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnApply.Size = new System.Drawing.Size(0x5f, 0x1f);
            this.btnApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = "TraitInLot";
            this.stbcLocation.BackColor = System.Drawing.Color.Transparent;
            this.stbcLocation.DisplayButton = true;
            this.stbcLocation.EnableButton = true;
            this.stbcLocation.ForbiddenChars = null;
            this.stbcLocation.Location = new System.Drawing.Point(0x217, 0x4c);
            this.stbcLocation.ManageCompany = false;
            this.stbcLocation.MandatoryField = false;
            this.stbcLocation.Margin = new System.Windows.Forms.Padding(0);
            this.stbcLocation.MaxLength = 0x7fff;
            this.stbcLocation.Name = "stbcLocation";
            this.stbcLocation.ReadOnly = false;
            this.stbcLocation.Size = new System.Drawing.Size(0xcf, 0x16);
            this.stbcLocation.TabIndex = 7;
            this.stbcLocation.TitleTradKey = "LocationName";
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new System.Drawing.Point(0x19d, 0x4c);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(0x76, 0x17);
            this.lblLocation.TabIndex = 6;
            this.lblLocation.Text = "LocationName";
            this.stbcStorage.BackColor = System.Drawing.Color.Transparent;
            this.stbcStorage.DisplayButton = true;
            this.stbcStorage.EnableButton = true;
            this.stbcStorage.ForbiddenChars = null;
            this.stbcStorage.Location = new System.Drawing.Point(0x88, 0x4c);
            this.stbcStorage.ManageCompany = false;
            this.stbcStorage.MandatoryField = false;
            this.stbcStorage.Margin = new System.Windows.Forms.Padding(0);
            this.stbcStorage.MaxLength = 0x7fff;
            this.stbcStorage.Name = "stbcStorage";
            this.stbcStorage.ReadOnly = false;
            this.stbcStorage.Size = new System.Drawing.Size(207, 0x16);
            this.stbcStorage.TabIndex = 5;
            this.stbcStorage.TitleTradKey = "WarehouseName";
            this.lblSite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSite.Location = new System.Drawing.Point(14, 0x4c);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(0x76, 0x17);
            this.lblSite.TabIndex = 4;
            this.lblSite.Text = "WarehouseName";
            this.toolBarSelect.AntiAlias = true;
            this.toolBarSelect.BackColor = System.Drawing.Color.Transparent;
            this.toolBarSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBarSelect.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.toolBarSelect.Font = new System.Drawing.Font("Open Sans", 9F);
            this.toolBarSelect.IsMaximized = false;
            this.toolBarSelect.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icButtons,
            this.btnQuantity1});
            this.toolBarSelect.Location = new System.Drawing.Point(20, 0x90);
            this.toolBarSelect.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarSelect.Name = "toolBarSelect";
            this.toolBarSelect.RoundCorners = false;
            this.toolBarSelect.Size = new System.Drawing.Size(0x4c4, 0x1b);
            this.toolBarSelect.Stretch = true;
            this.toolBarSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarSelect.TabIndex = 0x68;
            this.toolBarSelect.TabStop = false;
            this.toolBarSelect.Text = "tb";
            this.icButtons.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icButtons.BeginGroup = true;
            this.icButtons.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icButtons.Name = "icButtons";
            this.icButtons.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelect,
            this.btnUnSelect,
            this.btnInvert});
            this.icButtons.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icButtons.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icButtons.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.btnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSelect.Icon")));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "Select";
            this.btnSelect.Tooltip = "Select";
            this.btnUnSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnSelect.Icon")));
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Text = "btnUnSelect";
            this.btnUnSelect.Tooltip = "btnUnSelect";
            this.btnInvert.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Text = "btnInvert";
            this.btnInvert.Tooltip = "btnInvert";
            this.btnQuantity1.BeginGroup = true;
            this.btnQuantity1.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQuantity1.Icon")));
            this.btnQuantity1.Name = "btnQuantity1";
            this.ilCheckBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBoxImages.ImageStream")));
            this.ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCheckBoxImages.Images.SetKeyName(0, "");
            this.ilCheckBoxImages.Images.SetKeyName(1, "Icons_16.SmallIconSet.CheckboxAlt_Checked_16x16.png");
            this.ilCheckBoxImages.Images.SetKeyName(2, "Icons_16.SmallIconSet.CheckboxAlt_HalfChecked_16x16.png");
            this.ilCheckBoxImages.Images.SetKeyName(3, "Icons_16.SmallIconSet.CheckboxAlt_Unchecked_16x16.png");
            this.ActiveKey2 = false;
            this.MinimumSize = new System.Drawing.Size(0x4ec, 0x212);
            this.Name = "FormStockInternalMovement";
            this.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.Size = new System.Drawing.Size(0x4ec, 0x212);
            this.Title = "TitleForm";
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
            ((System.ComponentModel.ISupportInitialize)(this.dgvInternalMovements)).EndInit();
            this.gpNewLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSelect)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
