using Jalvavel.Forms.Plm.Stock;
using ElnoRa.SelectTextBox;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Stock
{
    [System.ComponentModel.DesignTimeVisible(false)]

    public class FormStockOption : Jalvavel.Forms.Data.FormStandardForApi
    {
        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.Controls.GroupPanel gpCommon;
        internal ElnoRa.TexteBoxMesure tbmWidth;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal DevComponents.DotNetBar.LabelX lblProject;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal DevComponents.DotNetBar.LabelX lblContract;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcTreatment;
        internal DevComponents.DotNetBar.LabelX lblTreatment;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcMaterial;
        internal DevComponents.DotNetBar.LabelX lblMaterial;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProfile;
        internal DevComponents.DotNetBar.LabelX lblProfile;
        internal ValvoNia.UI.SpDateTimeInput dtiDate;
        internal DevComponents.DotNetBar.LabelX lblDate;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcLocation;
        internal DevComponents.DotNetBar.LabelX lblLocation;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcStorage;
        internal DevComponents.DotNetBar.LabelX lblStorage;
        internal StockArticleSelector stockArticleSelector;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProduct;
        internal DevComponents.DotNetBar.LabelX lblProduct;
        internal ElnoRa.SpIntegerInput iiOptionQuantity;
        internal DevComponents.DotNetBar.LabelX lblOptionQuantity;
        internal DevComponents.DotNetBar.TabItem tiInformation;
        internal DevComponents.DotNetBar.PanelEx pnlInfo;
        internal ElnoRa.CommentControl commentControl1;

        public FormStockOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockOption));
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpCommon = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProduct = new DevComponents.DotNetBar.LabelX();
            this.stockArticleSelector = new StockArticleSelector();
            this.dtiDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblDate = new DevComponents.DotNetBar.LabelX();
            this.stbcLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.stbcStorage = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblStorage = new DevComponents.DotNetBar.LabelX();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.iiOptionQuantity = new ElnoRa.SpIntegerInput();
            this.lblOptionQuantity = new DevComponents.DotNetBar.LabelX();
            this.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.tiInformation = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.commentControl1 = new ElnoRa.CommentControl();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiOptionQuantity)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // tsButtonBar
            this.tsButtonBar.Size = new System.Drawing.Size(940, 43);
            // pnlRecherche
            this.pnlRecherche.Size = new System.Drawing.Size(940, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlInfo);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(940, 457);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "StockMouvementTab.Article";
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // dockSiteTop
            this.dockSiteTop.Size = new System.Drawing.Size(940, 0);
            // dockSiteBottom
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 530);
            this.dockSiteBottom.Size = new System.Drawing.Size(940, 0);
            // dockSiteLeft
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 530);
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(940, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 530);
            // toolBarDockSiteLeft
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 530);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(940, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 530);
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(940, 0);
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 530);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(940, 0);
            // ecCle0
            this.ecCle0.ManageCompany = true;
            // tsGeneral
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("PT Sans", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(900, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 7;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInformation);
            this.tsGeneral.Text = "Principal";
            // tiGeneral
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Principal";
            // pnlGeneral
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlGeneral.Controls.Add(this.gpCommon);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(900, 390);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 12;
            // gpCommon
            this.gpCommon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpCommon.BackColor = System.Drawing.Color.Transparent;
            this.gpCommon.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCommon.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gpCommon.Controls.Add(this.stbcProduct);
            this.gpCommon.Controls.Add(this.lblProduct);
            this.gpCommon.Controls.Add(this.stockArticleSelector);
            this.gpCommon.Controls.Add(this.dtiDate);
            this.gpCommon.Controls.Add(this.lblDate);
            this.gpCommon.Controls.Add(this.stbcLocation);
            this.gpCommon.Controls.Add(this.lblLocation);
            this.gpCommon.Controls.Add(this.stbcStorage);
            this.gpCommon.Controls.Add(this.lblStorage);
            this.gpCommon.Controls.Add(this.tbmWidth);
            this.gpCommon.Controls.Add(this.lblWidth);
            this.gpCommon.Controls.Add(this.lblLength);
            this.gpCommon.Controls.Add(this.tbmLength);
            this.gpCommon.Controls.Add(this.stbcProject);
            this.gpCommon.Controls.Add(this.lblProject);
            this.gpCommon.Controls.Add(this.stbcContract);
            this.gpCommon.Controls.Add(this.lblContract);
            this.gpCommon.Controls.Add(this.iiOptionQuantity);
            this.gpCommon.Controls.Add(this.lblOptionQuantity);
            this.gpCommon.Controls.Add(this.stbcTreatment);
            this.gpCommon.Controls.Add(this.lblTreatment);
            this.gpCommon.Controls.Add(this.stbcMaterial);
            this.gpCommon.Controls.Add(this.lblMaterial);
            this.gpCommon.Controls.Add(this.stbcProfile);
            this.gpCommon.Controls.Add(this.lblProfile);
            this.gpCommon.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpCommon.Location = new System.Drawing.Point(15, 15);
            this.gpCommon.Name = "gpCommon";
            this.gpCommon.Size = new System.Drawing.Size(864, 354);
            this.gpCommon.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpCommon.Style.BackColorGradientAngle = 90;
            this.gpCommon.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpCommon.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCommon.Style.BorderBottomWidth = 1;
            this.gpCommon.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpCommon.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCommon.Style.BorderLeftWidth = 1;
            this.gpCommon.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCommon.Style.BorderRightWidth = 1;
            this.gpCommon.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCommon.Style.BorderTopWidth = 1;
            this.gpCommon.Style.CornerDiameter = 4;
            this.gpCommon.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpCommon.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpCommon.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpCommon.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpCommon.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCommon.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCommon.TabIndex = 0;
            // stbcProduct
            this.stbcProduct.BackColor = System.Drawing.Color.Transparent;
            this.stbcProduct.DisplayButton = true;
            this.stbcProduct.EnableButton = true;
            this.stbcProduct.ForbiddenChars = null;
            this.stbcProduct.Location = new System.Drawing.Point(147, 289);
            this.stbcProduct.ManageCompany = false;
            this.stbcProduct.MandatoryField = false;
            this.stbcProduct.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProduct.MaxLength = 32767;
            this.stbcProduct.Name = "stbcProduct";
            this.stbcProduct.ReadOnly = false;
            this.stbcProduct.Size = new System.Drawing.Size(207, 22);
            this.stbcProduct.TabIndex = 2;
            this.stbcProduct.TitleTradKey = "Generic.Product";
            // lblProduct
            this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProduct.Location = new System.Drawing.Point(25, 289);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(118, 23);
            this.lblProduct.TabIndex = 59;
            this.lblProduct.Text = "Generic.Product";
            // stockArticleSelector
            this.stockArticleSelector.Location = new System.Drawing.Point(15, 55);
            this.stockArticleSelector.Name = "stockArticleSelector";
            this.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
            this.stockArticleSelector.Size = new System.Drawing.Size(380, 30);
            this.stockArticleSelector.TabIndex = 1;
            // dtiDate
            this.dtiDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDate.ButtonDropDown.Visible = true;
            this.dtiDate.CustomFormat = "dd/MM/yyyy";
            this.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dtiDate.IsPopupCalendarOpen = false;
            this.dtiDate.Location = new System.Drawing.Point(147, 20);
            this.dtiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.ClearButtonVisible = true;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiDate.Name = "dtiDate";
            this.dtiDate.Size = new System.Drawing.Size(207, 20);
            this.dtiDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtiDate.TabIndex = 0;
            this.dtiDate.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
            // lblDate
            this.lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDate.Location = new System.Drawing.Point(25, 19);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(116, 23);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Entrée dépot";
            // stbcLocation
            this.stbcLocation.BackColor = System.Drawing.Color.Transparent;
            this.stbcLocation.DisplayButton = true;
            this.stbcLocation.EnableButton = true;
            this.stbcLocation.ForbiddenChars = null;
            this.stbcLocation.Location = new System.Drawing.Point(527, 90);
            this.stbcLocation.ManageCompany = false;
            this.stbcLocation.MandatoryField = false;
            this.stbcLocation.Margin = new System.Windows.Forms.Padding(0);
            this.stbcLocation.MaxLength = 32767;
            this.stbcLocation.Name = "stbcLocation";
            this.stbcLocation.ReadOnly = false;
            this.stbcLocation.Size = new System.Drawing.Size(207, 22);
            this.stbcLocation.TabIndex = 12;
            this.stbcLocation.TitleTradKey = "Document.Location";
            // lblLocation
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new System.Drawing.Point(405, 90);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(118, 23);
            this.lblLocation.TabIndex = 22;
            this.lblLocation.Text = "Document.Location";
            // stbcStorage
            this.stbcStorage.BackColor = System.Drawing.Color.Transparent;
            this.stbcStorage.DisplayButton = true;
            this.stbcStorage.EnableButton = true;
            this.stbcStorage.ForbiddenChars = null;
            this.stbcStorage.Location = new System.Drawing.Point(527, 55);
            this.stbcStorage.ManageCompany = false;
            this.stbcStorage.MandatoryField = false;
            this.stbcStorage.Margin = new System.Windows.Forms.Padding(0);
            this.stbcStorage.MaxLength = 32767;
            this.stbcStorage.Name = "stbcStorage";
            this.stbcStorage.ReadOnly = false;
            this.stbcStorage.Size = new System.Drawing.Size(207, 22);
            this.stbcStorage.TabIndex = 11;
            this.stbcStorage.TitleTradKey = "StorageTab.Storage";
            // lblStorage
            this.lblStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStorage.Location = new System.Drawing.Point(405, 55);
            this.lblStorage.Name = "lblStorage";
            this.lblStorage.Size = new System.Drawing.Size(118, 23);
            this.lblStorage.TabIndex = 20;
            this.lblStorage.Text = "StorageTab.Storage";
            // tbmWidth
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(147, 230);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999D;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.Size = new System.Drawing.Size(133, 20);
            this.tbmWidth.TabIndex = 7;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // lblWidth
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(25, 229);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(75, 23);
            this.lblWidth.TabIndex = 10;
            this.lblWidth.Text = "Largeur ";
            // lblLength
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(25, 194);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(75, 23);
            this.lblLength.TabIndex = 8;
            this.lblLength.Text = "Longueur";
            // tbmLength
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(147, 195);
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MandatoryField = true;
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MaximumValue = 99999D;
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 6;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // stbcProject
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(527, 244);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 10;
            this.stbcProject.TitleTradKey = "Project.Name";
            // lblProject
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(405, 244);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(118, 23);
            this.lblProject.TabIndex = 16;
            this.lblProject.Text = "Projet";
            // stbcContract
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(527, 20);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 9;
            this.stbcContract.TitleTradKey = "Contract.Name";
            // lblContract
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(405, 20);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 14;
            this.lblContract.Text = "Marché";
            // iiOptionQuantity
            this.iiOptionQuantity.AllowEmptyState = false;
            this.iiOptionQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiOptionQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiOptionQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiOptionQuantity.Location = new System.Drawing.Point(147, 265);
            this.iiOptionQuantity.LockUpdateCheckedObject = true;
            this.iiOptionQuantity.MaxValue = 99999;
            this.iiOptionQuantity.MinValue = 0;
            this.iiOptionQuantity.Name = "iiOptionQuantity";
            this.iiOptionQuantity.ShowUpDown = true;
            this.iiOptionQuantity.Size = new System.Drawing.Size(93, 20);
            this.iiOptionQuantity.TabIndex = 8;
            // lblOptionQuantity
            this.lblOptionQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOptionQuantity.Location = new System.Drawing.Point(25, 264);
            this.lblOptionQuantity.Name = "lblOptionQuantity";
            this.lblOptionQuantity.Size = new System.Drawing.Size(116, 23);
            this.lblOptionQuantity.TabIndex = 24;
            this.lblOptionQuantity.Text = "Quantité";
            // stbcTreatment
            this.stbcTreatment.BackColor = System.Drawing.Color.Transparent;
            this.stbcTreatment.DisplayButton = true;
            this.stbcTreatment.EnableButton = true;
            this.stbcTreatment.ForbiddenChars = null;
            this.stbcTreatment.Location = new System.Drawing.Point(147, 160);
            this.stbcTreatment.ManageCompany = false;
            this.stbcTreatment.MandatoryField = false;
            this.stbcTreatment.Margin = new System.Windows.Forms.Padding(0);
            this.stbcTreatment.MaxLength = 32767;
            this.stbcTreatment.Name = "stbcTreatment";
            this.stbcTreatment.ReadOnly = false;
            this.stbcTreatment.Size = new System.Drawing.Size(207, 22);
            this.stbcTreatment.TabIndex = 5;
            this.stbcTreatment.TitleTradKey = "Traitement";
            // lblTreatment
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(25, 160);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(118, 23);
            this.lblTreatment.TabIndex = 6;
            this.lblTreatment.Text = "Traitement";
            // stbcMaterial
            this.stbcMaterial.BackColor = System.Drawing.Color.Transparent;
            this.stbcMaterial.DisplayButton = true;
            this.stbcMaterial.EnableButton = true;
            this.stbcMaterial.ForbiddenChars = null;
            this.stbcMaterial.Location = new System.Drawing.Point(147, 125);
            this.stbcMaterial.ManageCompany = false;
            this.stbcMaterial.MandatoryField = false;
            this.stbcMaterial.Margin = new System.Windows.Forms.Padding(0);
            this.stbcMaterial.MaxLength = 32767;
            this.stbcMaterial.Name = "stbcMaterial";
            this.stbcMaterial.ReadOnly = false;
            this.stbcMaterial.Size = new System.Drawing.Size(207, 22);
            this.stbcMaterial.TabIndex = 4;
            this.stbcMaterial.TitleTradKey = "Material.Material";
            // lblMaterial
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(25, 125);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(118, 23);
            this.lblMaterial.TabIndex = 4;
            this.lblMaterial.Text = "Material.Material";
            // stbcProfile
            this.stbcProfile.BackColor = System.Drawing.Color.Transparent;
            this.stbcProfile.DisplayButton = true;
            this.stbcProfile.EnableButton = true;
            this.stbcProfile.ForbiddenChars = null;
            this.stbcProfile.Location = new System.Drawing.Point(147, 90);
            this.stbcProfile.ManageCompany = false;
            this.stbcProfile.MandatoryField = false;
            this.stbcProfile.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProfile.MaxLength = 32767;
            this.stbcProfile.Name = "stbcProfile";
            this.stbcProfile.ReadOnly = false;
            this.stbcProfile.Size = new System.Drawing.Size(207, 22);
            this.stbcProfile.TabIndex = 3;
            this.stbcProfile.TitleTradKey = "Profile.Profile";
            // lblProfile
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(25, 90);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(118, 23);
            this.lblProfile.TabIndex = 2;
            this.lblProfile.Text = "Profile.Profile";
            // tiInformation
            this.tiInformation.AttachedControl = this.pnlInfo;
            this.tiInformation.Name = "tiInformation";
            this.tiInformation.Text = "Information";
            // pnlInfo
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlInfo.Controls.Add(this.commentControl1);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(20, 47);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(900, 390);
            this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 24;
            // commentControl1
            this.commentControl1.BackColor = System.Drawing.Color.White;
            this.commentControl1.Comment4Visible = false;
            this.commentControl1.Location = new System.Drawing.Point(13, 13);
            this.commentControl1.MinimumSize = new System.Drawing.Size(100, 52);
            this.commentControl1.Name = "commentControl1";
            this.commentControl1.Size = new System.Drawing.Size(672, 101);
            this.commentControl1.TabIndex = 3;
            // FormStockOption
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "StockMouvementTab.Article";
            this.MinimumSize = new System.Drawing.Size(940, 530);
            this.Name = "FormStockOption";
            this.Size = new System.Drawing.Size(940, 530);
            this.Title = "Gestion option de stock";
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
            this.pnlGeneral.ResumeLayout(false);
            this.gpCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiOptionQuantity)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
