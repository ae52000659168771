/*
 * Builds the layout of a picture editor dialog: a list of images on the left, a list of
 * per-language images with check boxes and date inputs in the middle, and a zoomed preview with a
 * path box on the right. Open and Save in the bottom bar each drop down FTP and База entries.
 * Controls bind to two binding sources typed to ImageItem and LanguageImageItem, so other code
 * supplies the instances and attaches handlers once the constructor has run.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    /// <summary>
    /// Designer part of the picture editor dialog. It holds only layout and data bindings. Buttons,
    /// lists and binding sources are internal so other code in the assembly can attach handlers and
    /// data.
    /// </summary>
    public class FormEditSpInfoImage : FormBaseDialog
    {
        public FormEditSpInfoImage()
        {
            // Controls and bindings are created here, so the fields stay null until it returns.
            InitializeComponent();
        }

        #region Handlers
        protected override void Dispose(bool disposing)
        {
            // With disposing false the call comes from finalization, so managed children are
            // skipped. The null check covers a form whose InitializeComponent never ran.
            if (disposing && components != null)
            { 
                components.Dispose(); 
            }
            base.Dispose(disposing);

        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Docked controls are laid out in reverse order of adding. The Fill panels are added first
        /// so they take what the Left and Bottom panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditSpInfoImage));
            this.pnlLeft = new DevComponents.DotNetBar.PanelEx();
            this.ipImage = new DevComponents.DotNetBar.ItemPanel();
            this.pnlLeftTop = new DevComponents.DotNetBar.Bar();
            this.lblImages = new DevComponents.DotNetBar.LabelItem();
            this.btnAddImage = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteImage = new DevComponents.DotNetBar.ButtonItem();
            this.pnlLeftBottom = new DevComponents.DotNetBar.Bar();
            this.lblLanguages = new DevComponents.DotNetBar.LabelItem();
            this.btnAddLanguageImage = new DevComponents.DotNetBar.ButtonItem();
            this.btnLanguageItem = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteLanguageImage = new DevComponents.DotNetBar.ButtonItem();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.btnSave = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveToFtp = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveToBase = new DevComponents.DotNetBar.ButtonItem();
            this.pnlLeftContent = new DevComponents.DotNetBar.PanelEx();
            this.ipLanguageImage = new DevComponents.DotNetBar.ItemPanel();
            this.pnlImageEditor = new DevComponents.DotNetBar.PanelEx();
            this.lblDateMax = new DevComponents.DotNetBar.LabelX();
            this.chbDateMax = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsImageItem = new System.Windows.Forms.BindingSource(this.components);
            this.dtiDateMax = new ElnoRa.SpDateTimeInput();
            this.lblSmall = new DevComponents.DotNetBar.LabelX();
            this.lblLarge = new DevComponents.DotNetBar.LabelX();
            this.chbDateMin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dtiDateMin = new ElnoRa.SpDateTimeInput();
            this.chbLarge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.pnlContent = new DevComponents.DotNetBar.PanelEx();
            this.btnOpen = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenFromFtp = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenFromBase = new DevComponents.DotNetBar.ButtonItem();
            this.tbLink = new ElnoRa.SPTextBox();
            this.bsLanguageImageItem = new System.Windows.Forms.BindingSource(this.components);
            this.pnlContentBottom = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftBottom)).BeginInit();
            this.pnlLeftContent.SuspendLayout();
            this.pnlImageEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsImageItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsLanguageImageItem)).BeginInit();
            this.pnlContentBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOpen,
            this.btnSave,
            this.btnClose});
            this.stateBar.Location = new System.Drawing.Point(0, 282);
            this.stateBar.Size = new System.Drawing.Size(779, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlContent);
            this.pnlPrincipal.Controls.Add(this.pnlContentBottom);
            this.pnlPrincipal.Controls.Add(this.pnlLeftContent);
            this.pnlPrincipal.Controls.Add(this.pnlLeft);
            this.pnlPrincipal.Size = new System.Drawing.Size(779, 282);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pnlLeft
            // 
            this.pnlLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLeft.Controls.Add(this.ipImage);
            this.pnlLeft.Controls.Add(this.pnlLeftTop);
            this.pnlLeft.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.pnlLeft.Size = new System.Drawing.Size(251, 282);
            this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLeft.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLeft.Style.GradientAngle = 90;
            this.pnlLeft.TabIndex = 0;
            // 
            // ipImage
            // 
            // 
            // 
            // 
            this.ipImage.BackgroundStyle.Class = "ItemsListBackground";
            this.ipImage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipImage.ContainerControlProcessDialogKey = true;
            this.ipImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipImage.DragDropSupport = true;
            this.ipImage.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ipImage.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ipImage.Location = new System.Drawing.Point(0, 28);
            this.ipImage.Name = "ipImage";
            this.ipImage.ReserveLeftSpace = false;
            this.ipImage.Size = new System.Drawing.Size(250, 254);
            this.ipImage.TabIndex = 2;
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.AntiAlias = true;
            this.pnlLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLeftTop.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.pnlLeftTop.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pnlLeftTop.IsMaximized = false;
            this.pnlLeftTop.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblImages,
            this.btnAddImage,
            this.btnDeleteImage});
            this.pnlLeftTop.ItemSpacing = 2;
            this.pnlLeftTop.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftTop.PaddingBottom = 2;
            this.pnlLeftTop.PaddingLeft = 5;
            this.pnlLeftTop.RoundCorners = false;
            this.pnlLeftTop.Size = new System.Drawing.Size(250, 28);
            this.pnlLeftTop.Stretch = true;
            this.pnlLeftTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLeftTop.TabIndex = 0;
            this.pnlLeftTop.TabStop = false;
            this.pnlLeftTop.Text = "pnlLeftTop";
            // 
            // lblImages
            // 
            this.lblImages.Name = "lblImages";
            this.lblImages.Text = "Изображения";
            // 
            // btnAddImage
            // 
            this.btnAddImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OfficeSkyBlue;
            this.btnAddImage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAddImage.Icon")));
            this.btnAddImage.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Tooltip = "Добавить";
            // 
            // btnDeleteImage
            // 
            this.btnDeleteImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OfficeSkyBlue;
            this.btnDeleteImage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDeleteImage.Icon")));
            this.btnDeleteImage.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnDeleteImage.Name = "btnDeleteImage";
            this.btnDeleteImage.Tooltip = "Удалить";
            // 
            // pnlLeftBottom
            // 
            this.pnlLeftBottom.AntiAlias = true;
            this.pnlLeftBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLeftBottom.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.pnlLeftBottom.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pnlLeftBottom.IsMaximized = false;
            this.pnlLeftBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblLanguages,
            this.btnAddLanguageImage,
            this.btnDeleteLanguageImage});
            this.pnlLeftBottom.ItemSpacing = 2;
            this.pnlLeftBottom.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeftBottom.PaddingBottom = 2;
            this.pnlLeftBottom.PaddingLeft = 5;
            this.pnlLeftBottom.RoundCorners = false;
            this.pnlLeftBottom.Size = new System.Drawing.Size(199, 28);
            this.pnlLeftBottom.Stretch = true;
            this.pnlLeftBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLeftBottom.TabIndex = 1;
            this.pnlLeftBottom.TabStop = false;
            this.pnlLeftBottom.Text = "pnlLeftBottom";
            // 
            // lblLanguages
            // 
            this.lblLanguages.Name = "lblLanguages";
            this.lblLanguages.Text = "Языки";
            // 
            // btnAddLanguageImage
            // 
            this.btnAddLanguageImage.AutoExpandOnClick = true;
            this.btnAddLanguageImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OfficeSkyBlue;
            this.btnAddLanguageImage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAddLanguageImage.Icon")));
            this.btnAddLanguageImage.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAddLanguageImage.Name = "btnAddLanguageImage";
            this.btnAddLanguageImage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLanguageItem});
            this.btnAddLanguageImage.Text = "Добавить";
            // 
            // btnLanguageItem
            // 
            this.btnLanguageItem.Name = "btnLanguageItem";
            // 
            // btnDeleteLanguageImage
            // 
            this.btnDeleteLanguageImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OfficeSkyBlue;
            this.btnDeleteLanguageImage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDeleteLanguageImage.Icon")));
            this.btnDeleteLanguageImage.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnDeleteLanguageImage.Name = "btnDeleteLanguageImage";
            this.btnDeleteLanguageImage.Text = "Удалить";
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Закрыть";
            // 
            // btnSave
            // 
            this.btnSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSave.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSave.Icon")));
            this.btnSave.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnSave.Name = "btnSave";
            this.btnSave.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSaveToFtp,
            this.btnSaveToBase});
            this.btnSave.Text = "Сохранить";
            // 
            // btnSaveToFtp
            // 
            this.btnSaveToFtp.Name = "btnSaveToFtp";
            this.btnSaveToFtp.Text = "FTP";
            // 
            // btnSaveToBase
            // 
            this.btnSaveToBase.Name = "btnSaveToBase";
            this.btnSaveToBase.Text = "База";
            // 
            // pnlLeftContent
            // 
            this.pnlLeftContent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLeftContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLeftContent.Controls.Add(this.ipLanguageImage);
            this.pnlLeftContent.Controls.Add(this.pnlImageEditor);
            this.pnlLeftContent.Controls.Add(this.pnlLeftBottom);
            this.pnlLeftContent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLeftContent.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftContent.Location = new System.Drawing.Point(251, 0);
            this.pnlLeftContent.Name = "pnlLeftContent";
            this.pnlLeftContent.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.pnlLeftContent.Size = new System.Drawing.Size(200, 282);
            this.pnlLeftContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLeftContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLeftContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLeftContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLeftContent.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlLeftContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLeftContent.Style.GradientAngle = 90;
            this.pnlLeftContent.TabIndex = 2;
            // 
            // ipLanguageImage
            // 
            // 
            // 
            // 
            this.ipLanguageImage.BackgroundStyle.Class = "ItemsListBackground";
            this.ipLanguageImage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipLanguageImage.ContainerControlProcessDialogKey = true;
            this.ipLanguageImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipLanguageImage.DragDropSupport = true;
            this.ipLanguageImage.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ipLanguageImage.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ipLanguageImage.Location = new System.Drawing.Point(0, 28);
            this.ipLanguageImage.Name = "ipLanguageImage";
            this.ipLanguageImage.ReserveLeftSpace = false;
            this.ipLanguageImage.Size = new System.Drawing.Size(199, 127);
            this.ipLanguageImage.TabIndex = 3;
            // 
            // pnlImageEditor
            // 
            this.pnlImageEditor.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlImageEditor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlImageEditor.Controls.Add(this.lblDateMax);
            this.pnlImageEditor.Controls.Add(this.chbDateMax);
            this.pnlImageEditor.Controls.Add(this.dtiDateMax);
            this.pnlImageEditor.Controls.Add(this.lblSmall);
            this.pnlImageEditor.Controls.Add(this.lblLarge);
            this.pnlImageEditor.Controls.Add(this.chbDateMin);
            this.pnlImageEditor.Controls.Add(this.dtiDateMin);
            this.pnlImageEditor.Controls.Add(this.chbLarge);
            this.pnlImageEditor.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlImageEditor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlImageEditor.Location = new System.Drawing.Point(0, 155);
            this.pnlImageEditor.Name = "pnlImageEditor";
            this.pnlImageEditor.Size = new System.Drawing.Size(199, 127);
            this.pnlImageEditor.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlImageEditor.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlImageEditor.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlImageEditor.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlImageEditor.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlImageEditor.Style.GradientAngle = 90;
            this.pnlImageEditor.TabIndex = 5;
            // 
            // lblDateMax
            // 
            // 
            // 
            // 
            this.lblDateMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDateMax.Location = new System.Drawing.Point(5, 76);
            this.lblDateMax.Name = "lblDateMax";
            this.lblDateMax.Size = new System.Drawing.Size(49, 23);
            this.lblDateMax.TabIndex = 11;
            this.lblDateMax.Text = "Показ до:";
            // 
            // chbDateMax
            // 
            // 
            // 
            // 
            this.chbDateMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDateMax.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsImageItem, "IsEndTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbDateMax.Location = new System.Drawing.Point(57, 76);
            this.chbDateMax.Name = "chbDateMax";
            this.chbDateMax.Size = new System.Drawing.Size(13, 23);
            this.chbDateMax.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDateMax.TabIndex = 10;
            // 
            // bsImageItem
            // 
            this.bsImageItem.DataSource = typeof(ElnoRa.SpInfo.ImageItem);
            // 
            // dtiDateMax
            // 
            // 
            // 
            // 
            this.dtiDateMax.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDateMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiDateMax.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDateMax.ButtonDropDown.Visible = true;
            this.dtiDateMax.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtiDateMax.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.bsImageItem, "SortDateTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiDateMax.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsImageItem, "IsEndTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiDateMax.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dtiDateMax.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDateMax.IsPopupCalendarOpen = false;
            this.dtiDateMax.Location = new System.Drawing.Point(57, 100);
            // 
            // 
            // 
            this.dtiDateMax.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateMax.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDateMax.MonthCalendar.ClearButtonVisible = true;
            this.dtiDateMax.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDateMax.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateMax.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDateMax.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDateMax.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDateMax.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDateMax.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateMax.MonthCalendar.DayClickAutoClosePopup = false;
            this.dtiDateMax.MonthCalendar.DisplayMonth = new System.DateTime(2021, 5, 1, 0, 0, 0, 0);
            this.dtiDateMax.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiDateMax.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDateMax.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateMax.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDateMax.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateMax.MonthCalendar.TodayButtonVisible = true;
            this.dtiDateMax.Name = "dtiDateMax";
            this.dtiDateMax.Size = new System.Drawing.Size(135, 20);
            this.dtiDateMax.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDateMax.TabIndex = 9;
            // 
            // lblSmall
            // 
            // 
            // 
            // 
            this.lblSmall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSmall.Location = new System.Drawing.Point(5, 28);
            this.lblSmall.Name = "lblSmall";
            this.lblSmall.Size = new System.Drawing.Size(49, 23);
            this.lblSmall.TabIndex = 8;
            this.lblSmall.Text = "Компакт.:";
            // 
            // lblLarge
            // 
            // 
            // 
            // 
            this.lblLarge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLarge.Location = new System.Drawing.Point(5, 3);
            this.lblLarge.Name = "lblLarge";
            this.lblLarge.Size = new System.Drawing.Size(49, 23);
            this.lblLarge.TabIndex = 7;
            this.lblLarge.Text = "По умол.:";
            // 
            // chbDateMin
            // 
            // 
            // 
            // 
            this.chbDateMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDateMin.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsImageItem, "IsEndTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbDateMin.Location = new System.Drawing.Point(57, 28);
            this.chbDateMin.Name = "chbDateMin";
            this.chbDateMin.Size = new System.Drawing.Size(13, 23);
            this.chbDateMin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDateMin.TabIndex = 6;
            // 
            // dtiDateMin
            // 
            // 
            // 
            // 
            this.dtiDateMin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDateMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiDateMin.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDateMin.ButtonDropDown.Visible = true;
            this.dtiDateMin.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtiDateMin.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.bsImageItem, "SortSmallDateTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiDateMin.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsImageItem, "IsEndTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiDateMin.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dtiDateMin.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDateMin.IsPopupCalendarOpen = false;
            this.dtiDateMin.Location = new System.Drawing.Point(57, 52);
            // 
            // 
            // 
            this.dtiDateMin.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateMin.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDateMin.MonthCalendar.ClearButtonVisible = true;
            this.dtiDateMin.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDateMin.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateMin.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDateMin.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDateMin.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDateMin.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDateMin.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateMin.MonthCalendar.DayClickAutoClosePopup = false;
            this.dtiDateMin.MonthCalendar.DisplayMonth = new System.DateTime(2021, 5, 1, 0, 0, 0, 0);
            this.dtiDateMin.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiDateMin.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDateMin.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateMin.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDateMin.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateMin.MonthCalendar.TodayButtonVisible = true;
            this.dtiDateMin.Name = "dtiDateMin";
            this.dtiDateMin.Size = new System.Drawing.Size(135, 20);
            this.dtiDateMin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDateMin.TabIndex = 5;
            // 
            // chbLarge
            // 
            // 
            // 
            // 
            this.chbLarge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLarge.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsImageItem, "IsEndTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbLarge.Location = new System.Drawing.Point(57, 3);
            this.chbLarge.Name = "chbLarge";
            this.chbLarge.Size = new System.Drawing.Size(13, 23);
            this.chbLarge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbLarge.TabIndex = 4;
            // 
            // pbImage
            // 
            this.pbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImage.Location = new System.Drawing.Point(5, 5);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(318, 242);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 3;
            this.pbImage.TabStop = false;
            // 
            // pnlContent
            // 
            this.pnlContent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContent.Controls.Add(this.pbImage);
            this.pnlContent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(451, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(5);
            this.pnlContent.Size = new System.Drawing.Size(328, 252);
            this.pnlContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContent.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlContent.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContent.Style.GradientAngle = 90;
            this.pnlContent.TabIndex = 4;
            // 
            // btnOpen
            // 
            this.btnOpen.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOpen.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOpen.Icon")));
            this.btnOpen.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOpenFromFtp,
            this.btnOpenFromBase});
            this.btnOpen.Text = "Открыть";
            // 
            // btnOpenFromFtp
            // 
            this.btnOpenFromFtp.Name = "btnOpenFromFtp";
            this.btnOpenFromFtp.Text = "FTP";
            // 
            // btnOpenFromBase
            // 
            this.btnOpenFromBase.Name = "btnOpenFromBase";
            this.btnOpenFromBase.Text = "База";
            // 
            // tbLink
            // 
            // 
            // 
            // 
            this.tbLink.Border.Class = "ItemsListBackground";
            this.tbLink.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLink.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsLanguageImageItem, "APath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLink.DisabledBackColor = System.Drawing.Color.White;
            this.tbLink.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbLink.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLink.FocusHighlightEnabled = true;
            this.tbLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLink.Location = new System.Drawing.Point(5, 5);
            this.tbLink.Name = "tbLink";
            this.tbLink.Size = new System.Drawing.Size(318, 20);
            this.tbLink.TabIndex = 4;
            // 
            // bsLanguageImageItem
            // 
            this.bsLanguageImageItem.DataSource = typeof(ElnoRa.SpInfo.LanguageImageItem);
            // 
            // pnlContentBottom
            // 
            this.pnlContentBottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlContentBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContentBottom.Controls.Add(this.tbLink);
            this.pnlContentBottom.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlContentBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlContentBottom.Location = new System.Drawing.Point(451, 252);
            this.pnlContentBottom.Name = "pnlContentBottom";
            this.pnlContentBottom.Padding = new System.Windows.Forms.Padding(5);
            this.pnlContentBottom.Size = new System.Drawing.Size(328, 30);
            this.pnlContentBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContentBottom.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlContentBottom.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlContentBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContentBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContentBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContentBottom.Style.GradientAngle = 90;
            this.pnlContentBottom.TabIndex = 5;
            // 
            // FormEditSpInfoImage
            // 
            this.ClientSize = new System.Drawing.Size(779, 324);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEditSpInfoImage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редактор картинки";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftBottom)).EndInit();
            this.pnlLeftContent.ResumeLayout(false);
            this.pnlImageEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsImageItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsLanguageImageItem)).EndInit();
            this.pnlContentBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The binding sources are created with this container, so disposing it in Dispose also
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelEx pnlLeftContent;
        private Bar pnlLeftBottom;
        private ButtonItem btnLanguageItem;
        private PanelEx pnlLeft;
        private Bar pnlLeftTop;
        internal ButtonItem btnAddLanguageImage;
        internal ButtonItem btnDeleteLanguageImage;
        internal ButtonItem btnAddImage;
        internal ButtonItem btnDeleteImage;
        internal ButtonItem btnSave;
        internal ButtonItem btnClose;
        internal ItemPanel ipLanguageImage;
        internal ItemPanel ipImage;
        private LabelItem lblLanguages;
        private LabelItem lblImages;
        private PanelEx pnlContent;
        /// <summary>
        /// Zoom mode scales the picture to fit the panel while keeping its aspect ratio.
        /// </summary>
        internal PictureBox pbImage;
        internal ButtonItem btnOpen;
        private PanelEx pnlContentBottom;
        /// <summary>
        /// The DataSource is a type here, so bindings carry only the schema until code assigns an
        /// item instance.
        /// </summary>
        internal BindingSource bsLanguageImageItem;
        /// <summary>
        /// Text is bound to APath of the current language image item, and each keystroke is written
        /// back at once.
        /// </summary>
        internal SPTextBox tbLink;
        internal ButtonItem btnOpenFromFtp;
        internal ButtonItem btnSaveToFtp;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbLarge;
        /// <summary>
        /// With OnPropertyChanged, each edit in the check boxes and date inputs reaches the item
        /// immediately rather than when focus leaves the control.
        /// </summary>
        internal BindingSource bsImageItem;
        internal PanelEx pnlImageEditor;
        private LabelX lblSmall;
        private LabelX lblLarge;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDateMin;
        private SpDateTimeInput dtiDateMin;
        private LabelX lblDateMax;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDateMax;
        private SpDateTimeInput dtiDateMax;
        internal ButtonItem btnOpenFromBase;
        internal ButtonItem btnSaveToBase;
    }
}
