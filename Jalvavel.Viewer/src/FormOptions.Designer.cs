namespace Jalvavel.Viewer {
    public class FormOptions : Jalvavel.Forms.FormBaseDialog {

        //Form remplace la méthode Dispose pour nettoyer la liste des composants.
        protected override void Dispose( bool disposing)
        {
            if( disposing)
            {
                if( components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing);
        }
        public FormOptions()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal System.Windows.Forms.BindingSource bsViewerOptions;
        private DevComponents.DotNetBar.PanelEx pnlCotations;
        private DevComponents.DotNetBar.LabelX LabelX1;
        internal ElnoRa.SpComboBox cboStyle2D;
        internal System.Windows.Forms.BindingSource bsGraphicStyle2DCollection;
        internal System.Windows.Forms.BindingSource bsKeyServer;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkTopFlangeClockwiseRadius;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkScribing;
        internal System.Windows.Forms.BindingSource bsDstvOptions;
        internal DevComponents.DotNetBar.TabItem tabDisplay;
        internal DevComponents.DotNetBar.TabItem tabDstv;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.LabelX lblKeyServer;
        internal ElnoRa.SpComboBox cboKeyServer;
        internal ElnoRa.UnitPicker unitPicker;
        private DevComponents.DotNetBar.LabelX LabelX2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkAntialiasing;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkForceHA;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkEnableHA;
        internal ElnoRa.TexteBoxMesure tbxTolerance;
        private DevComponents.DotNetBar.LabelX lblTolerance;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rdbScribingKO;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rdbScribingPU;
        private ElnoRa.RadioButtonPanel RadioButtonPanel1;
        internal DevComponents.DotNetBar.TabItem tabGeneral;
        internal DevComponents.DotNetBar.TabStrip tsOptions;
        private DevComponents.DotNetBar.LabelX LabelX9;
        private DevComponents.DotNetBar.LabelX lblStyle2D;
        internal ElnoRa.SpComboBox cboStyle3D;
        internal System.Windows.Forms.BindingSource bsGraphicStyle3DCollection;
        internal DevComponents.DotNetBar.PanelEx pnlDisplay;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormOptions));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.bsViewerOptions = new System.Windows.Forms.BindingSource( this.components);
            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tabDstv = new DevComponents.DotNetBar.TabItem( this.components);
            this.pnlCotations = new DevComponents.DotNetBar.PanelEx();
            this.RadioButtonPanel1 = new ElnoRa.RadioButtonPanel();
            this.rdbScribingPU = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvOptions = new System.Windows.Forms.BindingSource( this.components);
            this.rdbScribingKO = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkTopFlangeClockwiseRadius = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkScribing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabGeneral = new DevComponents.DotNetBar.TabItem( this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.lblKeyServer = new DevComponents.DotNetBar.LabelX();
            this.cboKeyServer = new ElnoRa.SpComboBox();
            this.bsKeyServer = new System.Windows.Forms.BindingSource( this.components);
            this.unitPicker = new ElnoRa.UnitPicker();
            this.LabelX2 = new DevComponents.DotNetBar.LabelX();
            this.tabDisplay = new DevComponents.DotNetBar.TabItem( this.components);
            this.pnlDisplay = new DevComponents.DotNetBar.PanelEx();
            this.LabelX9 = new DevComponents.DotNetBar.LabelX();
            this.lblStyle2D = new DevComponents.DotNetBar.LabelX();
            this.cboStyle3D = new ElnoRa.SpComboBox();
            this.bsGraphicStyle3DCollection = new System.Windows.Forms.BindingSource( this.components);
            this.tbxTolerance = new ElnoRa.TexteBoxMesure();
            this.lblTolerance = new DevComponents.DotNetBar.LabelX();
            this.chkAntialiasing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkForceHA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkEnableHA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboStyle2D = new ElnoRa.SpComboBox();
            this.bsGraphicStyle2DCollection = new System.Windows.Forms.BindingSource( this.components);
            this.LabelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewerOptions)).BeginInit();
            this.pnlCotations.SuspendLayout();
            this.RadioButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvOptions)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsKeyServer)).BeginInit();
            this.pnlDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsGraphicStyle3DCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGraphicStyle2DCollection)).BeginInit();
            this.SuspendLayout();
            //
            //stateBar
            //
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnOk,
			this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 425);
            this.stateBar.Size = new System.Drawing.Size(585, 42);
            //
            //pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.pnlDisplay);
            this.pnlPrincipal.Controls.Add(this.pnlCotations);
            this.pnlPrincipal.Controls.Add(this.tsOptions);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(585, 425);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            //btnOk
            //
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            //
            //btnCancel
            //
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            //
            //bsViewerOptions
            //
            this.bsViewerOptions.DataSource = typeof(ViewerOptions);
            //
            //tsOptions
            //
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = true;
            this.tsOptions.CloseButtonVisible = true;
            this.tsOptions.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsOptions.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsOptions.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1.0F)});
            this.tsOptions.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1.0F)});
            this.tsOptions.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1.0F)});
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            this.tsOptions.Location = new System.Drawing.Point(10, 10);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.SelectedTab = this.tabDstv;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(565, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsOptions.TabIndex = 2;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsOptions.Tabs.Add(this.tabGeneral);
            this.tsOptions.Tabs.Add(this.tabDisplay);
            this.tsOptions.Tabs.Add(this.tabDstv);
            this.tsOptions.Text = "tsOptions";
            //
            //tabDstv
            //
            this.tabDstv.AttachedControl = this.pnlCotations;
            this.tabDstv.Name = "tabDstv";
            this.tabDstv.Text = "DSTV";
            //
            //pnlCotations
            //
            this.pnlCotations.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCotations.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlCotations.Controls.Add(this.RadioButtonPanel1);
            this.pnlCotations.Controls.Add(this.chkTopFlangeClockwiseRadius);
            this.pnlCotations.Controls.Add(this.chkScribing);
            this.pnlCotations.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCotations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCotations.Location = new System.Drawing.Point(10, 37);
            this.pnlCotations.Name = "pnlCotations";
            this.pnlCotations.Size = new System.Drawing.Size(565, 378);
            this.pnlCotations.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCotations.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCotations.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCotations.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCotations.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlCotations.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCotations.Style.GradientAngle = 90;
            this.pnlCotations.TabIndex = 0;
            //
            //RadioButtonPanel1
            //
            this.RadioButtonPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.RadioButtonPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.RadioButtonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.RadioButtonPanel1.Controls.Add(this.rdbScribingPU);
            this.RadioButtonPanel1.Controls.Add(this.rdbScribingKO);
            this.RadioButtonPanel1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDstvOptions, "ScribingType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.RadioButtonPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.RadioButtonPanel1.Location = new System.Drawing.Point(15, 52);
            this.RadioButtonPanel1.Name = "RadioButtonPanel1";
            this.RadioButtonPanel1.Size = new System.Drawing.Size(129, 31);
            this.RadioButtonPanel1.Style.BackColor = System.Drawing.Color.Transparent;
            this.RadioButtonPanel1.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.RadioButtonPanel1.Style.BackColorGradientAngle = 90;
            this.RadioButtonPanel1.Style.BorderBottomWidth = 1;
            this.RadioButtonPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.RadioButtonPanel1.Style.BorderLeftWidth = 1;
            this.RadioButtonPanel1.Style.BorderRightWidth = 1;
            this.RadioButtonPanel1.Style.BorderTopWidth = 1;
            this.RadioButtonPanel1.Style.CornerDiameter = 4;
            this.RadioButtonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.RadioButtonPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.RadioButtonPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.RadioButtonPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.RadioButtonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RadioButtonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RadioButtonPanel1.TabIndex = 1;
            this.RadioButtonPanel1.Value = 1;
            this.RadioButtonPanel1.ValueObject = 1;
            //
            //rdbScribingPU
            //
            this.rdbScribingPU.BackColor = System.Drawing.Color.Transparent;
            this.rdbScribingPU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbScribingPU.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbScribingPU.Location = new System.Drawing.Point(3, 3);
            this.rdbScribingPU.Name = "rdbScribingPU";
            this.rdbScribingPU.Size = new System.Drawing.Size(54, 22);
            this.rdbScribingPU.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rdbScribingPU.TabIndex = 0;
            this.rdbScribingPU.TabStop = false;
            this.rdbScribingPU.Text = "PU";
            //
            //bsDstvOptions
            //
            this.bsDstvOptions.DataMember = "DstvOptions";
            this.bsDstvOptions.DataSource = this.bsViewerOptions;
            //
            //rdbScribingKO
            //
            this.rdbScribingKO.BackColor = System.Drawing.Color.Transparent;
            this.rdbScribingKO.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbScribingKO.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbScribingKO.Checked = true;
            this.rdbScribingKO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbScribingKO.CheckValue = false;
            this.rdbScribingKO.Location = new System.Drawing.Point(63, 3);
            this.rdbScribingKO.Name = "rdbScribingKO";
            this.rdbScribingKO.Size = new System.Drawing.Size(54, 22);
            this.rdbScribingKO.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rdbScribingKO.TabIndex = 1;
            this.rdbScribingKO.Text = "KO";
            //
            //chkTopFlangeClockwiseRadius
            //
            this.chkTopFlangeClockwiseRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkTopFlangeClockwiseRadius.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsDstvOptions, "TopFlange_Clockwise", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkTopFlangeClockwiseRadius.Location = new System.Drawing.Point(15, 89);
            this.chkTopFlangeClockwiseRadius.Name = "chkTopFlangeClockwiseRadius";
            this.chkTopFlangeClockwiseRadius.Size = new System.Drawing.Size(251, 22);
            this.chkTopFlangeClockwiseRadius.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chkTopFlangeClockwiseRadius.TabIndex = 2;
            this.chkTopFlangeClockwiseRadius.Text = "Lire les rayons de gauche à droite sur le H";
            //
            //chkScribing
            //
            this.chkScribing.BackColor = System.Drawing.Color.Transparent;
            this.chkScribing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkScribing.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsDstvOptions, "Scribing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkScribing.Location = new System.Drawing.Point(15, 24);
            this.chkScribing.Name = "chkScribing";
            this.chkScribing.Size = new System.Drawing.Size(251, 22);
            this.chkScribing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chkScribing.TabIndex = 0;
            this.chkScribing.TabStop = false;
            this.chkScribing.Text = "Scribing";
            //
            //tabGeneral
            //
            this.tabGeneral.AttachedControl = this.pnlGeneral;
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Text = "Général";
            //
            //pnlGeneral
            //
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlGeneral.Controls.Add(this.lblKeyServer);
            this.pnlGeneral.Controls.Add(this.cboKeyServer);
            this.pnlGeneral.Controls.Add(this.unitPicker);
            this.pnlGeneral.Controls.Add(this.LabelX2);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(10, 37);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(565, 378);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 0;
            //
            //lblKeyServer
            //
            this.lblKeyServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblKeyServer.Location = new System.Drawing.Point(14, 49);
            this.lblKeyServer.Name = "lblKeyServer";
            this.lblKeyServer.Size = new System.Drawing.Size(125, 23);
            this.lblKeyServer.TabIndex = 2;
            this.lblKeyServer.Text = "X_Server : ";
            //
            //cboKeyServer
            //
            this.cboKeyServer.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsViewerOptions, "KeyServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboKeyServer.DataSource = this.bsKeyServer;
            this.cboKeyServer.DisplayMember = "DisplayMember";
            this.cboKeyServer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboKeyServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKeyServer.ForeColor = System.Drawing.Color.Black;
            this.cboKeyServer.FormattingEnabled = true;
            this.cboKeyServer.ItemHeight = 14;
            this.cboKeyServer.Location = new System.Drawing.Point(145, 52);
            this.cboKeyServer.Name = "cboKeyServer";
            this.cboKeyServer.Size = new System.Drawing.Size(194, 20);
            this.cboKeyServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cboKeyServer.TabIndex = 3;
            this.cboKeyServer.ValueMember = "Value";
            //
            //bsKeyServer
            //
            this.bsKeyServer.DataSource = typeof(DevComponents.Editors.ComboItem);
            //
            //unitPicker
            //
            this.unitPicker.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsViewerOptions, "ProjectUnit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.unitPicker.Location = new System.Drawing.Point(145, 23);
            this.unitPicker.MaximumSize = new System.Drawing.Size(250, 20);
            this.unitPicker.MinimumSize = new System.Drawing.Size(250, 20);
            this.unitPicker.Name = "unitPicker";
            this.unitPicker.Size = new System.Drawing.Size(250, 20);
            this.unitPicker.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.unitPicker.SP_Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.unitPicker.SP_UniteObject = 0;
            this.unitPicker.TabIndex = 1;
            //
            //LabelX2
            //
            this.LabelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX2.Location = new System.Drawing.Point(14, 20);
            this.LabelX2.Name = "LabelX2";
            this.LabelX2.Size = new System.Drawing.Size(97, 23);
            this.LabelX2.TabIndex = 0;
            this.LabelX2.Text = "Mode :";
            //
            //tabDisplay
            //
            this.tabDisplay.AttachedControl = this.pnlDisplay;
            this.tabDisplay.Name = "tabDisplay";
            this.tabDisplay.Text = "Affichage";
            //
            //pnlDisplay
            //
            this.pnlDisplay.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDisplay.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlDisplay.Controls.Add(this.LabelX9);
            this.pnlDisplay.Controls.Add(this.lblStyle2D);
            this.pnlDisplay.Controls.Add(this.cboStyle3D);
            this.pnlDisplay.Controls.Add(this.tbxTolerance);
            this.pnlDisplay.Controls.Add(this.lblTolerance);
            this.pnlDisplay.Controls.Add(this.chkAntialiasing);
            this.pnlDisplay.Controls.Add(this.chkForceHA);
            this.pnlDisplay.Controls.Add(this.chkEnableHA);
            this.pnlDisplay.Controls.Add(this.cboStyle2D);
            this.pnlDisplay.Controls.Add(this.LabelX1);
            this.pnlDisplay.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDisplay.Location = new System.Drawing.Point(10, 37);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new System.Drawing.Size(565, 378);
            this.pnlDisplay.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDisplay.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDisplay.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDisplay.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDisplay.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlDisplay.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDisplay.Style.GradientAngle = 90;
            this.pnlDisplay.TabIndex = 3;
            //
            //LabelX9
            //
            this.LabelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX9.Location = new System.Drawing.Point(146, 135);
            this.LabelX9.Name = "LabelX9";
            this.LabelX9.Size = new System.Drawing.Size(35, 23);
            this.LabelX9.TabIndex = 6;
            this.LabelX9.Text = "3D :";
            this.LabelX9.TextAlignment = System.Drawing.StringAlignment.Far;
            //
            //lblStyle2D
            //
            this.lblStyle2D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStyle2D.Location = new System.Drawing.Point(145, 106);
            this.lblStyle2D.Name = "lblStyle2D";
            this.lblStyle2D.Size = new System.Drawing.Size(35, 23);
            this.lblStyle2D.TabIndex = 4;
            this.lblStyle2D.Text = "2D :";
            this.lblStyle2D.TextAlignment = System.Drawing.StringAlignment.Far;
            //
            //cboStyle3D
            //
            this.cboStyle3D.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsViewerOptions, "GraphicStyle3DName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboStyle3D.DataSource = this.bsGraphicStyle3DCollection;
            this.cboStyle3D.DisplayMember = "DisplayMember";
            this.cboStyle3D.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStyle3D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyle3D.ForeColor = System.Drawing.Color.Black;
            this.cboStyle3D.FormattingEnabled = true;
            this.cboStyle3D.ItemHeight = 14;
            this.cboStyle3D.Location = new System.Drawing.Point(187, 138);
            this.cboStyle3D.Name = "cboStyle3D";
            this.cboStyle3D.Size = new System.Drawing.Size(194, 20);
            this.cboStyle3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cboStyle3D.TabIndex = 7;
            this.cboStyle3D.ValueMember = "Value";
            //
            //bsGraphicStyle3DCollection
            //
            this.bsGraphicStyle3DCollection.DataSource = typeof(ValvoNia.Cad.Graphics.TradComboList.GraphicStyleCollection);
            //
            //tbxTolerance
            //
            this.tbxTolerance.BackColor = System.Drawing.Color.Transparent;
            this.tbxTolerance.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsViewerOptions, "Tolerance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxTolerance.Location = new System.Drawing.Point(187, 175);
            this.tbxTolerance.Margin = new System.Windows.Forms.Padding(0);
            this.tbxTolerance.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxTolerance.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxTolerance.Name = "tbxTolerance";
            this.tbxTolerance.Size = new System.Drawing.Size(97, 20);
            this.tbxTolerance.TabIndex = 9;
            this.tbxTolerance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxTolerance.TextBoxForeColor = System.Drawing.Color.Black;
            //
            //lblTolerance
            //
            this.lblTolerance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTolerance.Location = new System.Drawing.Point(15, 172);
            this.lblTolerance.Name = "lblTolerance";
            this.lblTolerance.Size = new System.Drawing.Size(191, 23);
            this.lblTolerance.TabIndex = 8;
            this.lblTolerance.Text = "Tolérance de scribe en 1/10em :";
            //
            //chkAntialiasing
            //
            this.chkAntialiasing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAntialiasing.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsViewerOptions, "ForceAntialiasing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAntialiasing.Location = new System.Drawing.Point(15, 62);
            this.chkAntialiasing.Name = "chkAntialiasing";
            this.chkAntialiasing.Size = new System.Drawing.Size(251, 22);
            this.chkAntialiasing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chkAntialiasing.TabIndex = 2;
            this.chkAntialiasing.Text = "ForceAntialiasing";
            //
            //chkForceHA
            //
            this.chkForceHA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkForceHA.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsViewerOptions, "ForceHardwareAcceleration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkForceHA.Location = new System.Drawing.Point(15, 34);
            this.chkForceHA.Name = "chkForceHA";
            this.chkForceHA.Size = new System.Drawing.Size(251, 22);
            this.chkForceHA.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chkForceHA.TabIndex = 1;
            this.chkForceHA.Text = "ForceHardwareAcceleration";
            //
            //chkEnableHA
            //
            this.chkEnableHA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkEnableHA.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsViewerOptions, "EnableHardwareAcceleration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEnableHA.Location = new System.Drawing.Point(15, 6);
            this.chkEnableHA.Name = "chkEnableHA";
            this.chkEnableHA.Size = new System.Drawing.Size(251, 22);
            this.chkEnableHA.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chkEnableHA.TabIndex = 0;
            this.chkEnableHA.Text = "EnableHardwareAcceleration";
            //
            //cboStyle2D
            //
            this.cboStyle2D.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsViewerOptions, "GraphicStyle2DName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboStyle2D.DataSource = this.bsGraphicStyle2DCollection;
            this.cboStyle2D.DisplayMember = "DisplayMember";
            this.cboStyle2D.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStyle2D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyle2D.ForeColor = System.Drawing.Color.Black;
            this.cboStyle2D.FormattingEnabled = true;
            this.cboStyle2D.ItemHeight = 14;
            this.cboStyle2D.Location = new System.Drawing.Point(186, 109);
            this.cboStyle2D.Name = "cboStyle2D";
            this.cboStyle2D.Size = new System.Drawing.Size(194, 20);
            this.cboStyle2D.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cboStyle2D.TabIndex = 5;
            this.cboStyle2D.ValueMember = "Value";
            //
            //bsGraphicStyle2DCollection
            //
            this.bsGraphicStyle2DCollection.DataSource = typeof(ValvoNia.Cad.Graphics.TradComboList.GraphicStyleCollection);
            //
            //LabelX1
            //
            this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX1.Location = new System.Drawing.Point(15, 106);
            this.LabelX1.Name = "LabelX1";
            this.LabelX1.Size = new System.Drawing.Size(125, 23);
            this.LabelX1.TabIndex = 3;
            this.LabelX1.Text = "Style d\'affichage 2D :";
            //
            //FormOptions
            //
            this.ClientSize = new System.Drawing.Size(585, 467);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsViewerOptions)).EndInit();
            this.pnlCotations.ResumeLayout(false);
            this.RadioButtonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvOptions)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsKeyServer)).EndInit();
            this.pnlDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsGraphicStyle3DCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGraphicStyle2DCollection)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
