namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.Scribing
{
    partial class ScribingOptionControl
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.BindingSource bsScribingOptions;
        private DevComponents.DotNetBar.SuperTabControl SuperTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel1;
        private DevComponents.DotNetBar.PanelEx PanelGeneral;
        private DevComponents.DotNetBar.Controls.GroupPanel grpEpaisseur;
        internal ElnoRa.TexteBoxMesure tbxEdgeGap;
        private DevComponents.DotNetBar.LabelX lblEdgeGap;
        private DevComponents.DotNetBar.LabelX lblMaximumDistance;
        internal ElnoRa.TexteBoxMesure tbxMaximumDistance;
        private DevComponents.DotNetBar.SuperTabItem TabItem1;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem TabItem2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkVueCotee;
        private DevComponents.DotNetBar.PanelEx pnlProfils;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPlats;
        private ElnoRa.ProfileButton btnPLA;
        private ElnoRa.ProfileButton btnBP;
        private ElnoRa.ProfileButton btnBF;
        private ElnoRa.ProfileButton btnCNL;
        private ElnoRa.ProfileButton btnUPN;
        private ElnoRa.ProfileButton btnHEA;
        private ElnoRa.ProfileButton btnTUB;
        private DevComponents.DotNetBar.Controls.GroupPanel grpSelecteurProfil;
        private ElnoRa.Data.Alridex.Scribing.ScribingSelector scribingSelector1;
        private ElnoRa.ProfileButton btnOtherProfile;
        private DevComponents.DotNetBar.LabelX lblLongueur;
        internal ElnoRa.TexteBoxMesure tbLongueur;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelTension;
        internal ElnoRa.TexteBoxMesure tbxFlangeGap;
        private DevComponents.DotNetBar.LabelX lblFlangeGap;
        private DevComponents.DotNetBar.Controls.GroupPanel grpMarquageTroncons;
        private DevComponents.DotNetBar.LabelX lblMarkingMaxDistance;
        internal ElnoRa.TexteBoxMesure tbxMarkingMaxDistance;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkEnableMarking;
        internal ElnoRa.SpComboBox cboMarkingLocation;
        private DevComponents.DotNetBar.LabelX lblMarkingLocation;
        private DevComponents.DotNetBar.Controls.GroupPanel grpMarquageRepereFini;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkSegmentPositioning;
        internal System.Windows.Forms.BindingSource bsMarkingLocation;
        private DevComponents.DotNetBar.LabelX lblPositioningMarkLength;
        internal ElnoRa.TexteBoxMesure tbxPositioningMarkLength;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkOrientMarking;
        internal System.Windows.Forms.BindingSource bsMarkingSide;
        internal ElnoRa.SpComboBox cboMarkingSide;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkNoWeldingCheck;
        internal ElnoRa.SpComboBox cboWebPartLocation;
        private DevComponents.DotNetBar.LabelX lblWebParts;
        internal System.Windows.Forms.BindingSource bsWebPartLocation;
        internal ElnoRa.SpComboBox cboPositioningMarkMode;
        private DevComponents.DotNetBar.LabelX lblPositioningMarkMode;
        internal System.Windows.Forms.BindingSource bsPositioningMarkMode;
        private System.Windows.Forms.BindingSource bsGlobalOptions;
        private DevComponents.DotNetBar.LabelX lblMultiLength;
        internal ElnoRa.TexteBoxMesure tbLengthAll;
        private DevComponents.DotNetBar.ButtonX btnApplyToAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkMarkedLinesAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkMachinedLinesSimpleAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkMachinedLinesSpecialAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkVisibleLinesAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkHiddenLinesAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAllLines;
        private DevComponents.DotNetBar.ButtonX btnApplyToAllFilter;
        private DevComponents.DotNetBar.ButtonX btnApplyToAllCut;
        internal System.Windows.Forms.BindingSource bsMarkingProcess;
        internal ElnoRa.SpComboBox cboMarkingProcess;
        private DevComponents.DotNetBar.LabelX lblMarkingProcess;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkMarkingMainPartOnly;

        #region Composant Designer

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsScribingOptions = new System.Windows.Forms.BindingSource(this.components);
            this.SuperTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.SuperTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.PanelGeneral = new DevComponents.DotNetBar.PanelEx();
            this.grpMarquageRepereFini = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboPositioningMarkMode = new ElnoRa.SpComboBox();
            this.bsPositioningMarkMode = new System.Windows.Forms.BindingSource(this.components);
            this.lblPositioningMarkMode = new DevComponents.DotNetBar.LabelX();
            this.lblPositioningMarkLength = new DevComponents.DotNetBar.LabelX();
            this.tbxPositioningMarkLength = new ElnoRa.TexteBoxMesure();
            this.chkSegmentPositioning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpMarquageTroncons = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboMarkingProcess = new ElnoRa.SpComboBox();
            this.bsMarkingProcess = new System.Windows.Forms.BindingSource(this.components);
            this.lblMarkingProcess = new DevComponents.DotNetBar.LabelX();
            this.chkMarkingMainPartOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboMarkingSide = new ElnoRa.SpComboBox();
            this.bsMarkingSide = new System.Windows.Forms.BindingSource(this.components);
            this.chkOrientMarking = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboMarkingLocation = new ElnoRa.SpComboBox();
            this.bsMarkingLocation = new System.Windows.Forms.BindingSource(this.components);
            this.lblMarkingLocation = new DevComponents.DotNetBar.LabelX();
            this.lblMarkingMaxDistance = new DevComponents.DotNetBar.LabelX();
            this.tbxMarkingMaxDistance = new ElnoRa.TexteBoxMesure();
            this.chkEnableMarking = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpEpaisseur = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboWebPartLocation = new ElnoRa.SpComboBox();
            this.bsWebPartLocation = new System.Windows.Forms.BindingSource(this.components);
            this.lblWebParts = new DevComponents.DotNetBar.LabelX();
            this.chkNoWeldingCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbxFlangeGap = new ElnoRa.TexteBoxMesure();
            this.lblFlangeGap = new DevComponents.DotNetBar.LabelX();
            this.tbxEdgeGap = new ElnoRa.TexteBoxMesure();
            this.lblEdgeGap = new DevComponents.DotNetBar.LabelX();
            this.lblMaximumDistance = new DevComponents.DotNetBar.LabelX();
            this.tbxMaximumDistance = new ElnoRa.TexteBoxMesure();
            this.chkVueCotee = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuperTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlProfils = new DevComponents.DotNetBar.PanelEx();
            this.grpSelecteurProfil = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.scribingSelector1 = new ElnoRa.Data.Alridex.Scribing.ScribingSelector();
            this.grpPlats = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblLongueur = new DevComponents.DotNetBar.LabelX();
            this.tbLongueur = new ElnoRa.TexteBoxMesure();
            this.bsGlobalOptions = new System.Windows.Forms.BindingSource(this.components);
            this.btnOtherProfile = new ElnoRa.ProfileButton();
            this.btnBP = new ElnoRa.ProfileButton();
            this.btnHEA = new ElnoRa.ProfileButton();
            this.btnCNL = new ElnoRa.ProfileButton();
            this.btnUPN = new ElnoRa.ProfileButton();
            this.btnTUB = new ElnoRa.ProfileButton();
            this.btnBF = new ElnoRa.ProfileButton();
            this.btnPLA = new ElnoRa.ProfileButton();
            this.TabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.groupPanelTension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbLengthAll = new ElnoRa.TexteBoxMesure();
            this.lblMultiLength = new DevComponents.DotNetBar.LabelX();
            this.btnApplyToAll = new DevComponents.DotNetBar.ButtonX();
            this.chkMarkedLinesAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkMachinedLinesSimpleAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkMachinedLinesSpecialAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkVisibleLinesAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkHiddenLinesAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkAllLines = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnApplyToAllFilter = new DevComponents.DotNetBar.ButtonX();
            this.btnApplyToAllCut = new DevComponents.DotNetBar.ButtonX();
            this.TabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.bsScribingOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuperTabControl1)).BeginInit();
            this.SuperTabControl1.SuspendLayout();
            this.SuperTabControlPanel1.SuspendLayout();
            this.PanelGeneral.SuspendLayout();
            this.grpMarquageRepereFini.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPositioningMarkMode)).BeginInit();
            this.grpMarquageTroncons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkingProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkingSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkingLocation)).BeginInit();
            this.grpEpaisseur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsWebPartLocation)).BeginInit();
            this.SuperTabControlPanel2.SuspendLayout();
            this.pnlProfils.SuspendLayout();
            this.grpSelecteurProfil.SuspendLayout();
            this.grpPlats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsGlobalOptions)).BeginInit();
            this.groupPanelTension.SuspendLayout();
            this.SuspendLayout();
            // 
            // bsScribingOptions
            // 
            this.bsScribingOptions.DataSource = typeof(ValvoNia.Services.Cad.Scribing.ScribingComputationOptions);
            // 
            // SuperTabControl1
            // 
            this.SuperTabControl1.BackColor = System.Drawing.Color.White;
            this.SuperTabControl1.ControlBox.CloseBox.Name = "";
            this.SuperTabControl1.ControlBox.MenuBox.Name = "";
            this.SuperTabControl1.ControlBox.Name = "";
            this.SuperTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SuperTabControl1.ControlBox.MenuBox,
            this.SuperTabControl1.ControlBox.CloseBox});
            this.SuperTabControl1.Controls.Add(this.SuperTabControlPanel1);
            this.SuperTabControl1.Controls.Add(this.SuperTabControlPanel2);
            this.SuperTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SuperTabControl1.ForeColor = System.Drawing.Color.Black;
            this.SuperTabControl1.Location = new System.Drawing.Point(0, 0);
            this.SuperTabControl1.Name = "SuperTabControl1";
            this.SuperTabControl1.ReorderTabsEnabled = true;
            this.SuperTabControl1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.SuperTabControl1.SelectedTabIndex = 1;
            this.SuperTabControl1.Size = new System.Drawing.Size(433, 629);
            this.SuperTabControl1.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SuperTabControl1.TabIndex = 0;
            this.SuperTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TabItem1,
            this.TabItem2});
            this.SuperTabControl1.Text = "SuperTabControl1";
            // 
            // SuperTabControlPanel1
            // 
            this.SuperTabControlPanel1.Controls.Add(this.PanelGeneral);
            this.SuperTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SuperTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.SuperTabControlPanel1.Name = "SuperTabControlPanel1";
            this.SuperTabControlPanel1.Size = new System.Drawing.Size(433, 604);
            this.SuperTabControlPanel1.TabIndex = 1;
            this.SuperTabControlPanel1.TabItem = this.TabItem1;
            this.SuperTabControlPanel1.Visible = false;
            // 
            // PanelGeneral
            // 
            this.PanelGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelGeneral.Controls.Add(this.grpMarquageRepereFini);
            this.PanelGeneral.Controls.Add(this.grpMarquageTroncons);
            this.PanelGeneral.Controls.Add(this.grpEpaisseur);
            this.PanelGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.PanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.PanelGeneral.Name = "PanelGeneral";
            this.PanelGeneral.Size = new System.Drawing.Size(433, 604);
            this.PanelGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelGeneral.Style.GradientAngle = 90;
            this.PanelGeneral.TabIndex = 0;
            // 
            // grpMarquageRepereFini
            // 
            this.grpMarquageRepereFini.BackColor = System.Drawing.Color.White;
            this.grpMarquageRepereFini.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMarquageRepereFini.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpMarquageRepereFini.Controls.Add(this.cboPositioningMarkMode);
            this.grpMarquageRepereFini.Controls.Add(this.lblPositioningMarkMode);
            this.grpMarquageRepereFini.Controls.Add(this.lblPositioningMarkLength);
            this.grpMarquageRepereFini.Controls.Add(this.tbxPositioningMarkLength);
            this.grpMarquageRepereFini.Controls.Add(this.chkSegmentPositioning);
            this.grpMarquageRepereFini.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpMarquageRepereFini.Location = new System.Drawing.Point(12, 456);
            this.grpMarquageRepereFini.Name = "grpMarquageRepereFini";
            this.grpMarquageRepereFini.Size = new System.Drawing.Size(410, 133);
            this.grpMarquageRepereFini.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMarquageRepereFini.Style.BackColorGradientAngle = 90;
            this.grpMarquageRepereFini.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMarquageRepereFini.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageRepereFini.Style.BorderBottomWidth = 1;
            this.grpMarquageRepereFini.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMarquageRepereFini.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageRepereFini.Style.BorderLeftWidth = 1;
            this.grpMarquageRepereFini.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageRepereFini.Style.BorderRightWidth = 1;
            this.grpMarquageRepereFini.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageRepereFini.Style.BorderTopWidth = 1;
            this.grpMarquageRepereFini.Style.CornerDiameter = 4;
            this.grpMarquageRepereFini.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMarquageRepereFini.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMarquageRepereFini.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMarquageRepereFini.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMarquageRepereFini.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMarquageRepereFini.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMarquageRepereFini.TabIndex = 0;
            this.grpMarquageRepereFini.Text = "Positioning mark";
            // 
            // cboPositioningMarkMode
            // 
            this.cboPositioningMarkMode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsScribingOptions, "PositioningMarkMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboPositioningMarkMode.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "MarkingLocationState", true));
            this.cboPositioningMarkMode.DataSource = this.bsPositioningMarkMode;
            this.cboPositioningMarkMode.DisplayMember = "ValeurTexte";
            this.cboPositioningMarkMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPositioningMarkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPositioningMarkMode.ForeColor = System.Drawing.Color.Black;
            this.cboPositioningMarkMode.FormattingEnabled = true;
            this.cboPositioningMarkMode.ItemHeight = 15;
            this.cboPositioningMarkMode.Location = new System.Drawing.Point(197, 44);
            this.cboPositioningMarkMode.Name = "cboPositioningMarkMode";
            this.cboPositioningMarkMode.Size = new System.Drawing.Size(159, 21);
            this.cboPositioningMarkMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboPositioningMarkMode.TabIndex = 2;
            this.cboPositioningMarkMode.ValueMember = "Valeur";
            // 
            // bsPositioningMarkMode
            // 
            this.bsPositioningMarkMode.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.PositioningMarkModeCollection);
            // 
            // lblPositioningMarkMode
            // 
            this.lblPositioningMarkMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPositioningMarkMode.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "MarkingLocationState", true));
            this.lblPositioningMarkMode.Location = new System.Drawing.Point(3, 44);
            this.lblPositioningMarkMode.Name = "lblPositioningMarkMode";
            this.lblPositioningMarkMode.Size = new System.Drawing.Size(191, 23);
            this.lblPositioningMarkMode.TabIndex = 1;
            this.lblPositioningMarkMode.Text = "Positioning Mark Mode :";
            // 
            // lblPositioningMarkLength
            // 
            this.lblPositioningMarkLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPositioningMarkLength.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "MarkingLocationState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblPositioningMarkLength.Location = new System.Drawing.Point(3, 73);
            this.lblPositioningMarkLength.Name = "lblPositioningMarkLength";
            this.lblPositioningMarkLength.Size = new System.Drawing.Size(191, 23);
            this.lblPositioningMarkLength.TabIndex = 3;
            this.lblPositioningMarkLength.Text = "Longueur :";
            // 
            // tbxPositioningMarkLength
            // 
            this.tbxPositioningMarkLength.BackColor = System.Drawing.Color.Transparent;
            this.tbxPositioningMarkLength.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsScribingOptions, "PositioningMarkLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPositioningMarkLength.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "MarkingLocationState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPositioningMarkLength.Location = new System.Drawing.Point(197, 76);
            this.tbxPositioningMarkLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPositioningMarkLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxPositioningMarkLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxPositioningMarkLength.Name = "tbxPositioningMarkLength";
            this.tbxPositioningMarkLength.Size = new System.Drawing.Size(97, 20);
            this.tbxPositioningMarkLength.TabIndex = 4;
            this.tbxPositioningMarkLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxPositioningMarkLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // chkSegmentPositioning
            // 
            this.chkSegmentPositioning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSegmentPositioning.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsScribingOptions, "SegmentPositioning", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSegmentPositioning.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "Dimensioned", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSegmentPositioning.Location = new System.Drawing.Point(3, 15);
            this.chkSegmentPositioning.Name = "chkSegmentPositioning";
            this.chkSegmentPositioning.Size = new System.Drawing.Size(191, 23);
            this.chkSegmentPositioning.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkSegmentPositioning.TabIndex = 0;
            this.chkSegmentPositioning.Text = "Positionnement des repères";
            // 
            // grpMarquageTroncons
            // 
            this.grpMarquageTroncons.BackColor = System.Drawing.Color.White;
            this.grpMarquageTroncons.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMarquageTroncons.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpMarquageTroncons.Controls.Add(this.cboMarkingProcess);
            this.grpMarquageTroncons.Controls.Add(this.lblMarkingProcess);
            this.grpMarquageTroncons.Controls.Add(this.chkMarkingMainPartOnly);
            this.grpMarquageTroncons.Controls.Add(this.cboMarkingSide);
            this.grpMarquageTroncons.Controls.Add(this.chkOrientMarking);
            this.grpMarquageTroncons.Controls.Add(this.cboMarkingLocation);
            this.grpMarquageTroncons.Controls.Add(this.lblMarkingLocation);
            this.grpMarquageTroncons.Controls.Add(this.lblMarkingMaxDistance);
            this.grpMarquageTroncons.Controls.Add(this.tbxMarkingMaxDistance);
            this.grpMarquageTroncons.Controls.Add(this.chkEnableMarking);
            this.grpMarquageTroncons.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpMarquageTroncons.Location = new System.Drawing.Point(12, 238);
            this.grpMarquageTroncons.Name = "grpMarquageTroncons";
            this.grpMarquageTroncons.Size = new System.Drawing.Size(410, 212);
            this.grpMarquageTroncons.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMarquageTroncons.Style.BackColorGradientAngle = 90;
            this.grpMarquageTroncons.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMarquageTroncons.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageTroncons.Style.BorderBottomWidth = 1;
            this.grpMarquageTroncons.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMarquageTroncons.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageTroncons.Style.BorderLeftWidth = 1;
            this.grpMarquageTroncons.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageTroncons.Style.BorderRightWidth = 1;
            this.grpMarquageTroncons.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarquageTroncons.Style.BorderTopWidth = 1;
            this.grpMarquageTroncons.Style.CornerDiameter = 4;
            this.grpMarquageTroncons.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMarquageTroncons.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMarquageTroncons.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMarquageTroncons.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMarquageTroncons.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMarquageTroncons.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMarquageTroncons.TabIndex = 2;
            this.grpMarquageTroncons.Text = "Segments marking";
            // 
            // cboMarkingProcess
            // 
            this.cboMarkingProcess.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsScribingOptions, "FilteredMarkingProcess", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMarkingProcess.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMarkingProcess.DataSource = this.bsMarkingProcess;
            this.cboMarkingProcess.DisplayMember = "ValeurTexte";
            this.cboMarkingProcess.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMarkingProcess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarkingProcess.ForeColor = System.Drawing.Color.Black;
            this.cboMarkingProcess.FormattingEnabled = true;
            this.cboMarkingProcess.ItemHeight = 15;
            this.cboMarkingProcess.Location = new System.Drawing.Point(197, 44);
            this.cboMarkingProcess.Name = "cboMarkingProcess";
            this.cboMarkingProcess.Size = new System.Drawing.Size(159, 21);
            this.cboMarkingProcess.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboMarkingProcess.TabIndex = 3;
            this.cboMarkingProcess.ValueMember = "Valeur";
            // 
            // bsMarkingProcess
            // 
            this.bsMarkingProcess.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.MarkingProcessCollection);
            // 
            // lblMarkingProcess
            // 
            this.lblMarkingProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMarkingProcess.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblMarkingProcess.Location = new System.Drawing.Point(3, 44);
            this.lblMarkingProcess.Name = "lblMarkingProcess";
            this.lblMarkingProcess.Size = new System.Drawing.Size(176, 23);
            this.lblMarkingProcess.TabIndex = 2;
            this.lblMarkingProcess.Text = "Marking Process :";
            // 
            // chkMarkingMainPartOnly
            // 
            this.chkMarkingMainPartOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMarkingMainPartOnly.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsScribingOptions, "MarkingMainPartOnly", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMarkingMainPartOnly.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMarkingMainPartOnly.Location = new System.Drawing.Point(197, 70);
            this.chkMarkingMainPartOnly.Name = "chkMarkingMainPartOnly";
            this.chkMarkingMainPartOnly.Size = new System.Drawing.Size(191, 23);
            this.chkMarkingMainPartOnly.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMarkingMainPartOnly.TabIndex = 5;
            this.chkMarkingMainPartOnly.Text = "Main part only";
            // 
            // cboMarkingSide
            // 
            this.cboMarkingSide.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsScribingOptions, "FilteredMarkingSide", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMarkingSide.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMarkingSide.DataSource = this.bsMarkingSide;
            this.cboMarkingSide.DisplayMember = "ValeurTexte";
            this.cboMarkingSide.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMarkingSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarkingSide.ForeColor = System.Drawing.Color.Black;
            this.cboMarkingSide.FormattingEnabled = true;
            this.cboMarkingSide.ItemHeight = 15;
            this.cboMarkingSide.Location = new System.Drawing.Point(197, 99);
            this.cboMarkingSide.Name = "cboMarkingSide";
            this.cboMarkingSide.Size = new System.Drawing.Size(159, 21);
            this.cboMarkingSide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboMarkingSide.TabIndex = 6;
            this.cboMarkingSide.ValueMember = "Valeur";
            // 
            // bsMarkingSide
            // 
            this.bsMarkingSide.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.MarkingSideCollection);
            // 
            // chkOrientMarking
            // 
            this.chkOrientMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkOrientMarking.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsScribingOptions, "OrientMarking", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkOrientMarking.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkOrientMarking.Location = new System.Drawing.Point(3, 157);
            this.chkOrientMarking.Name = "chkOrientMarking";
            this.chkOrientMarking.Size = new System.Drawing.Size(191, 23);
            this.chkOrientMarking.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkOrientMarking.TabIndex = 9;
            this.chkOrientMarking.Text = "Orient segments marking";
            // 
            // cboMarkingLocation
            // 
            this.cboMarkingLocation.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsScribingOptions, "FilteredMarkingLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMarkingLocation.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMarkingLocation.DataSource = this.bsMarkingLocation;
            this.cboMarkingLocation.DisplayMember = "ValeurTexte";
            this.cboMarkingLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMarkingLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarkingLocation.ForeColor = System.Drawing.Color.Black;
            this.cboMarkingLocation.FormattingEnabled = true;
            this.cboMarkingLocation.ItemHeight = 15;
            this.cboMarkingLocation.Location = new System.Drawing.Point(197, 13);
            this.cboMarkingLocation.Name = "cboMarkingLocation";
            this.cboMarkingLocation.Size = new System.Drawing.Size(159, 21);
            this.cboMarkingLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboMarkingLocation.TabIndex = 1;
            this.cboMarkingLocation.ValueMember = "Valeur";
            this.cboMarkingLocation.Visible = false;
            // 
            // bsMarkingLocation
            // 
            this.bsMarkingLocation.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.MarkingLocationCollection);
            // 
            // lblMarkingLocation
            // 
            this.lblMarkingLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMarkingLocation.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblMarkingLocation.Location = new System.Drawing.Point(3, 73);
            this.lblMarkingLocation.Name = "lblMarkingLocation";
            this.lblMarkingLocation.Size = new System.Drawing.Size(191, 23);
            this.lblMarkingLocation.TabIndex = 4;
            this.lblMarkingLocation.Text = "Marking location :";
            // 
            // lblMarkingMaxDistance
            // 
            this.lblMarkingMaxDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMarkingMaxDistance.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblMarkingMaxDistance.Location = new System.Drawing.Point(3, 128);
            this.lblMarkingMaxDistance.Name = "lblMarkingMaxDistance";
            this.lblMarkingMaxDistance.Size = new System.Drawing.Size(191, 23);
            this.lblMarkingMaxDistance.TabIndex = 7;
            this.lblMarkingMaxDistance.Text = "Marking max distance :";
            // 
            // tbxMarkingMaxDistance
            // 
            this.tbxMarkingMaxDistance.BackColor = System.Drawing.Color.Transparent;
            this.tbxMarkingMaxDistance.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsScribingOptions, "MarkingMaxDistance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMarkingMaxDistance.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMarkingMaxDistance.Location = new System.Drawing.Point(197, 131);
            this.tbxMarkingMaxDistance.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMarkingMaxDistance.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMarkingMaxDistance.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMarkingMaxDistance.Name = "tbxMarkingMaxDistance";
            this.tbxMarkingMaxDistance.Size = new System.Drawing.Size(97, 20);
            this.tbxMarkingMaxDistance.TabIndex = 8;
            this.tbxMarkingMaxDistance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMarkingMaxDistance.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // chkEnableMarking
            // 
            this.chkEnableMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkEnableMarking.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsScribingOptions, "FilteredMarkingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEnableMarking.Location = new System.Drawing.Point(3, 13);
            this.chkEnableMarking.Name = "chkEnableMarking";
            this.chkEnableMarking.Size = new System.Drawing.Size(191, 23);
            this.chkEnableMarking.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkEnableMarking.TabIndex = 0;
            this.chkEnableMarking.Text = "Activer le marquage des tronçons";
            // 
            // grpEpaisseur
            // 
            this.grpEpaisseur.BackColor = System.Drawing.Color.White;
            this.grpEpaisseur.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpEpaisseur.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpEpaisseur.Controls.Add(this.cboWebPartLocation);
            this.grpEpaisseur.Controls.Add(this.lblWebParts);
            this.grpEpaisseur.Controls.Add(this.chkNoWeldingCheck);
            this.grpEpaisseur.Controls.Add(this.tbxFlangeGap);
            this.grpEpaisseur.Controls.Add(this.lblFlangeGap);
            this.grpEpaisseur.Controls.Add(this.tbxEdgeGap);
            this.grpEpaisseur.Controls.Add(this.lblEdgeGap);
            this.grpEpaisseur.Controls.Add(this.lblMaximumDistance);
            this.grpEpaisseur.Controls.Add(this.tbxMaximumDistance);
            this.grpEpaisseur.Controls.Add(this.chkVueCotee);
            this.grpEpaisseur.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpEpaisseur.Location = new System.Drawing.Point(12, 12);
            this.grpEpaisseur.Name = "grpEpaisseur";
            this.grpEpaisseur.Size = new System.Drawing.Size(410, 220);
            this.grpEpaisseur.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpEpaisseur.Style.BackColorGradientAngle = 90;
            this.grpEpaisseur.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpEpaisseur.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpEpaisseur.Style.BorderBottomWidth = 1;
            this.grpEpaisseur.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpEpaisseur.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpEpaisseur.Style.BorderLeftWidth = 1;
            this.grpEpaisseur.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpEpaisseur.Style.BorderRightWidth = 1;
            this.grpEpaisseur.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpEpaisseur.Style.BorderTopWidth = 1;
            this.grpEpaisseur.Style.CornerDiameter = 4;
            this.grpEpaisseur.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpEpaisseur.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpEpaisseur.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpEpaisseur.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpEpaisseur.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpEpaisseur.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpEpaisseur.TabIndex = 1;
            this.grpEpaisseur.Text = "Scribing";
            // 
            // cboWebPartLocation
            // 
            this.cboWebPartLocation.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsScribingOptions, "WebPartLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboWebPartLocation.DataSource = this.bsWebPartLocation;
            this.cboWebPartLocation.DisplayMember = "ValeurTexte";
            this.cboWebPartLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboWebPartLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWebPartLocation.ForeColor = System.Drawing.Color.Black;
            this.cboWebPartLocation.FormattingEnabled = true;
            this.cboWebPartLocation.ItemHeight = 15;
            this.cboWebPartLocation.Location = new System.Drawing.Point(197, 162);
            this.cboWebPartLocation.Name = "cboWebPartLocation";
            this.cboWebPartLocation.Size = new System.Drawing.Size(159, 21);
            this.cboWebPartLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboWebPartLocation.TabIndex = 9;
            this.cboWebPartLocation.ValueMember = "Valeur";
            // 
            // bsWebPartLocation
            // 
            this.bsWebPartLocation.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.WebPartLocationCollection);
            // 
            // lblWebParts
            // 
            this.lblWebParts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWebParts.Location = new System.Drawing.Point(3, 160);
            this.lblWebParts.Name = "lblWebParts";
            this.lblWebParts.Size = new System.Drawing.Size(191, 23);
            this.lblWebParts.TabIndex = 8;
            this.lblWebParts.Text = "Location of flat bar on web :";
            // 
            // chkNoWeldingCheck
            // 
            this.chkNoWeldingCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkNoWeldingCheck.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsScribingOptions, "NoWeldingCheck", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNoWeldingCheck.Location = new System.Drawing.Point(3, 44);
            this.chkNoWeldingCheck.Name = "chkNoWeldingCheck";
            this.chkNoWeldingCheck.Size = new System.Drawing.Size(191, 23);
            this.chkNoWeldingCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkNoWeldingCheck.TabIndex = 1;
            this.chkNoWeldingCheck.Text = "Weldings not required";
            // 
            // tbxFlangeGap
            // 
            this.tbxFlangeGap.BackColor = System.Drawing.Color.Transparent;
            this.tbxFlangeGap.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsScribingOptions, "FlangeGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxFlangeGap.Location = new System.Drawing.Point(197, 134);
            this.tbxFlangeGap.Margin = new System.Windows.Forms.Padding(0);
            this.tbxFlangeGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxFlangeGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxFlangeGap.Name = "tbxFlangeGap";
            this.tbxFlangeGap.Size = new System.Drawing.Size(97, 20);
            this.tbxFlangeGap.TabIndex = 7;
            this.tbxFlangeGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxFlangeGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblFlangeGap
            // 
            this.lblFlangeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFlangeGap.Location = new System.Drawing.Point(3, 131);
            this.lblFlangeGap.Name = "lblFlangeGap";
            this.lblFlangeGap.Size = new System.Drawing.Size(191, 23);
            this.lblFlangeGap.TabIndex = 6;
            this.lblFlangeGap.Text = "Flange gap :";
            // 
            // tbxEdgeGap
            // 
            this.tbxEdgeGap.BackColor = System.Drawing.Color.Transparent;
            this.tbxEdgeGap.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsScribingOptions, "EdgeGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxEdgeGap.Location = new System.Drawing.Point(197, 105);
            this.tbxEdgeGap.Margin = new System.Windows.Forms.Padding(0);
            this.tbxEdgeGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxEdgeGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxEdgeGap.Name = "tbxEdgeGap";
            this.tbxEdgeGap.Size = new System.Drawing.Size(97, 20);
            this.tbxEdgeGap.TabIndex = 5;
            this.tbxEdgeGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxEdgeGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblEdgeGap
            // 
            this.lblEdgeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEdgeGap.Location = new System.Drawing.Point(3, 102);
            this.lblEdgeGap.Name = "lblEdgeGap";
            this.lblEdgeGap.Size = new System.Drawing.Size(191, 23);
            this.lblEdgeGap.TabIndex = 4;
            this.lblEdgeGap.Text = "Edge gap :";
            // 
            // lblMaximumDistance
            // 
            this.lblMaximumDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaximumDistance.Location = new System.Drawing.Point(3, 73);
            this.lblMaximumDistance.Name = "lblMaximumDistance";
            this.lblMaximumDistance.Size = new System.Drawing.Size(191, 23);
            this.lblMaximumDistance.TabIndex = 2;
            this.lblMaximumDistance.Text = "Scribing max distance :";
            // 
            // tbxMaximumDistance
            // 
            this.tbxMaximumDistance.BackColor = System.Drawing.Color.Transparent;
            this.tbxMaximumDistance.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsScribingOptions, "MaximumDistance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMaximumDistance.Location = new System.Drawing.Point(197, 76);
            this.tbxMaximumDistance.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMaximumDistance.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMaximumDistance.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMaximumDistance.Name = "tbxMaximumDistance";
            this.tbxMaximumDistance.Size = new System.Drawing.Size(97, 20);
            this.tbxMaximumDistance.TabIndex = 3;
            this.tbxMaximumDistance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMaximumDistance.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // chkVueCotee
            // 
            this.chkVueCotee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVueCotee.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsScribingOptions, "Dimensioned", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkVueCotee.Location = new System.Drawing.Point(3, 15);
            this.chkVueCotee.Name = "chkVueCotee";
            this.chkVueCotee.Size = new System.Drawing.Size(191, 23);
            this.chkVueCotee.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkVueCotee.TabIndex = 0;
            this.chkVueCotee.Text = "Dimensions Enabled";
            // 
            // TabItem1
            // 
            this.TabItem1.AttachedControl = this.SuperTabControlPanel1;
            this.TabItem1.GlobalItem = false;
            this.TabItem1.Name = "TabItem1";
            this.TabItem1.Text = "General";
            // 
            // SuperTabControlPanel2
            // 
            this.SuperTabControlPanel2.Controls.Add(this.pnlProfils);
            this.SuperTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SuperTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.SuperTabControlPanel2.Name = "SuperTabControlPanel2";
            this.SuperTabControlPanel2.Size = new System.Drawing.Size(433, 593);
            this.SuperTabControlPanel2.TabIndex = 0;
            this.SuperTabControlPanel2.TabItem = this.TabItem2;
            // 
            // pnlProfils
            // 
            this.pnlProfils.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProfils.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlProfils.Controls.Add(this.groupPanelTension);
            this.pnlProfils.Controls.Add(this.grpSelecteurProfil);
            this.pnlProfils.Controls.Add(this.grpPlats);
            this.pnlProfils.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProfils.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProfils.Location = new System.Drawing.Point(0, 0);
            this.pnlProfils.Name = "pnlProfils";
            this.pnlProfils.Size = new System.Drawing.Size(433, 593);
            this.pnlProfils.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProfils.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProfils.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProfils.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProfils.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProfils.Style.GradientAngle = 90;
            this.pnlProfils.TabIndex = 0;
            // 
            // grpSelecteurProfil
            // 
            this.grpSelecteurProfil.BackColor = System.Drawing.Color.White;
            this.grpSelecteurProfil.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSelecteurProfil.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSelecteurProfil.Controls.Add(this.scribingSelector1);
            this.grpSelecteurProfil.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpSelecteurProfil.Location = new System.Drawing.Point(12, 115);
            this.grpSelecteurProfil.Name = "grpSelecteurProfil";
            this.grpSelecteurProfil.Size = new System.Drawing.Size(410, 273);
            this.grpSelecteurProfil.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSelecteurProfil.Style.BackColorGradientAngle = 90;
            this.grpSelecteurProfil.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSelecteurProfil.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelecteurProfil.Style.BorderBottomWidth = 1;
            this.grpSelecteurProfil.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSelecteurProfil.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelecteurProfil.Style.BorderLeftWidth = 1;
            this.grpSelecteurProfil.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelecteurProfil.Style.BorderRightWidth = 1;
            this.grpSelecteurProfil.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelecteurProfil.Style.BorderTopWidth = 1;
            this.grpSelecteurProfil.Style.CornerDiameter = 4;
            this.grpSelecteurProfil.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSelecteurProfil.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSelecteurProfil.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSelecteurProfil.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpSelecteurProfil.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSelecteurProfil.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSelecteurProfil.TabIndex = 1;
            // 
            // scribingSelector1
            // 
            this.scribingSelector1.AllowDrop = true;
            this.scribingSelector1.BackColor = System.Drawing.Color.Transparent;
            this.scribingSelector1.DataBindings.Add(new System.Windows.Forms.Binding("ProfilesOptions", this.bsScribingOptions, "ProfileOptions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.scribingSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scribingSelector1.Location = new System.Drawing.Point(0, 0);
            this.scribingSelector1.Name = "scribingSelector1";
            this.scribingSelector1.ProfilesOptions = null;
            this.scribingSelector1.SelectedCategory = ValvoNia.Cad.Cam3D.SectionType.Beam;
            this.scribingSelector1.Size = new System.Drawing.Size(404, 267);
            this.scribingSelector1.TabIndex = 2;
            this.scribingSelector1.TabStop = true;
            // 
            // grpPlats
            // 
            this.grpPlats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPlats.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPlats.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpPlats.Controls.Add(this.lblLongueur);
            this.grpPlats.Controls.Add(this.tbLongueur);
            this.grpPlats.Controls.Add(this.btnOtherProfile);
            this.grpPlats.Controls.Add(this.btnBP);
            this.grpPlats.Controls.Add(this.btnHEA);
            this.grpPlats.Controls.Add(this.btnCNL);
            this.grpPlats.Controls.Add(this.btnUPN);
            this.grpPlats.Controls.Add(this.btnPLA);
            this.grpPlats.Controls.Add(this.btnBF);
            this.grpPlats.Controls.Add(this.btnTUB);
            this.grpPlats.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPlats.Location = new System.Drawing.Point(12, 12);
            this.grpPlats.Name = "grpPlats";
            this.grpPlats.Size = new System.Drawing.Size(410, 97);
            this.grpPlats.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPlats.Style.BackColorGradientAngle = 90;
            this.grpPlats.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPlats.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlats.Style.BorderBottomWidth = 1;
            this.grpPlats.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPlats.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlats.Style.BorderLeftWidth = 1;
            this.grpPlats.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlats.Style.BorderRightWidth = 1;
            this.grpPlats.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlats.Style.BorderTopWidth = 1;
            this.grpPlats.Style.CornerDiameter = 4;
            this.grpPlats.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPlats.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPlats.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPlats.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPlats.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPlats.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPlats.TabIndex = 0;
            this.grpPlats.Text = "Categories";
            // 
            // lblLongueur
            // 
            this.lblLongueur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLongueur.Location = new System.Drawing.Point(142, 51);
            this.lblLongueur.Name = "lblLongueur";
            this.lblLongueur.Size = new System.Drawing.Size(67, 23);
            this.lblLongueur.TabIndex = 9;
            this.lblLongueur.Text = "Longueur :";
            // 
            // tbLongueur
            // 
            this.tbLongueur.BackColor = System.Drawing.Color.Transparent;
            this.tbLongueur.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsGlobalOptions, "BarLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLongueur.Location = new System.Drawing.Point(212, 53);
            this.tbLongueur.Margin = new System.Windows.Forms.Padding(0);
            this.tbLongueur.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbLongueur.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbLongueur.Name = "tbLongueur";
            this.tbLongueur.Size = new System.Drawing.Size(116, 20);
            this.tbLongueur.TabIndex = 10;
            this.tbLongueur.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbLongueur.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bsGlobalOptions
            // 
            this.bsGlobalOptions.DataSource = typeof(ValvoNia.Cad.Scribing.BaseProfileScribingOptions);
            // 
            // btnOtherProfile
            // 
            this.btnOtherProfile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOtherProfile.AntiAlias = true;
            this.btnOtherProfile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOtherProfile.Location = new System.Drawing.Point(359, 5);
            this.btnOtherProfile.Name = "btnOtherProfile";
            this.btnOtherProfile.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Other;
            this.btnOtherProfile.Size = new System.Drawing.Size(40, 40);
            this.btnOtherProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOtherProfile.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.btnOtherProfile.TabIndex = 5;
            this.btnOtherProfile.TabStop = false;
            this.btnOtherProfile.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // btnBP
            // 
            this.btnBP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBP.AntiAlias = true;
            this.btnBP.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBP.Location = new System.Drawing.Point(209, 5);
            this.btnBP.Name = "btnBP";
            this.btnBP.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Platband;
            this.btnBP.Size = new System.Drawing.Size(40, 40);
            this.btnBP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBP.TabIndex = 4;
            this.btnBP.TabStop = false;
            this.btnBP.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // btnHEA
            // 
            this.btnHEA.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHEA.AntiAlias = true;
            this.btnHEA.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHEA.Location = new System.Drawing.Point(159, 5);
            this.btnHEA.Name = "btnHEA";
            this.btnHEA.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.I_Beam;
            this.btnHEA.Size = new System.Drawing.Size(40, 40);
            this.btnHEA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHEA.TabIndex = 3;
            this.btnHEA.TabStop = false;
            this.btnHEA.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // btnCNL
            // 
            this.btnCNL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCNL.AntiAlias = true;
            this.btnCNL.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCNL.Location = new System.Drawing.Point(109, 5);
            this.btnCNL.Name = "btnCNL";
            this.btnCNL.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Channel;
            this.btnCNL.Size = new System.Drawing.Size(40, 40);
            this.btnCNL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCNL.TabIndex = 2;
            this.btnCNL.TabStop = false;
            this.btnCNL.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // btnUPN
            // 
            this.btnUPN.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUPN.AntiAlias = true;
            this.btnUPN.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUPN.Location = new System.Drawing.Point(59, 5);
            this.btnUPN.Name = "btnUPN";
            this.btnUPN.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Rolled_Beam;
            this.btnUPN.Size = new System.Drawing.Size(40, 40);
            this.btnUPN.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnUPN.TabIndex = 1;
            this.btnUPN.TabStop = false;
            this.btnUPN.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // btnTUB
            // 
            this.btnTUB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTUB.AntiAlias = true;
            this.btnTUB.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTUB.Location = new System.Drawing.Point(309, 5);
            this.btnTUB.Name = "btnTUB";
            this.btnTUB.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Tube;
            this.btnTUB.Size = new System.Drawing.Size(40, 40);
            this.btnTUB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTUB.TabIndex = 0;
            this.btnTUB.TabStop = false;
            this.btnTUB.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // btnBF
            // 
            this.btnBF.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBF.AntiAlias = true;
            this.btnBF.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBF.Location = new System.Drawing.Point(259, 5);
            this.btnBF.Name = "btnBF";
            this.btnBF.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.FlatBar;
            this.btnBF.Size = new System.Drawing.Size(40, 40);
            this.btnBF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBF.TabIndex = 0;
            this.btnBF.TabStop = false;
            this.btnBF.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // btnPLA
            // 
            this.btnPLA.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPLA.AntiAlias = true;
            this.btnPLA.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPLA.Location = new System.Drawing.Point(9, 5);
            this.btnPLA.Name = "btnPLA";
            this.btnPLA.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Plate;
            this.btnPLA.Size = new System.Drawing.Size(40, 40);
            this.btnPLA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPLA.TabIndex = 0;
            this.btnPLA.TabStop = false;
            this.btnPLA.Click += new System.EventHandler(this.ProfileButton_Click);
            // 
            // TabItem2
            // 
            this.TabItem2.AttachedControl = this.SuperTabControlPanel2;
            this.TabItem2.GlobalItem = false;
            this.TabItem2.Name = "TabItem2";
            this.TabItem2.Text = "Profils";
            // 
            // groupPanelTension
            // 
            this.groupPanelTension.BackColor = System.Drawing.Color.White;
            this.groupPanelTension.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelTension.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanelTension.Controls.Add(this.lblMultiLength);
            this.groupPanelTension.Controls.Add(this.tbLengthAll);
            this.groupPanelTension.Controls.Add(this.btnApplyToAll);
            this.groupPanelTension.Controls.Add(this.chkMarkedLinesAll);
            this.groupPanelTension.Controls.Add(this.chkMachinedLinesSimpleAll);
            this.groupPanelTension.Controls.Add(this.chkMachinedLinesSpecialAll);
            this.groupPanelTension.Controls.Add(this.chkHiddenLinesAll);
            this.groupPanelTension.Controls.Add(this.chkVisibleLinesAll);
            this.groupPanelTension.Controls.Add(this.chkAllLines);
            this.groupPanelTension.Controls.Add(this.btnApplyToAllFilter);
            this.groupPanelTension.Controls.Add(this.btnApplyToAllCut);
            this.groupPanelTension.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelTension.Location = new System.Drawing.Point(12, 394);
            this.groupPanelTension.Name = "groupPanelTension";
            this.groupPanelTension.Size = new System.Drawing.Size(410, 177);
            this.groupPanelTension.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelTension.Style.BackColorGradientAngle = 90;
            this.groupPanelTension.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelTension.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTension.Style.BorderBottomWidth = 1;
            this.groupPanelTension.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelTension.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTension.Style.BorderLeftWidth = 1;
            this.groupPanelTension.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTension.Style.BorderRightWidth = 1;
            this.groupPanelTension.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTension.Style.BorderTopWidth = 1;
            this.groupPanelTension.Style.CornerDiameter = 4;
            this.groupPanelTension.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelTension.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelTension.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelTension.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelTension.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelTension.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelTension.TabIndex = 2;
            this.groupPanelTension.Text = "Apply to all";
            // 
            // lblMultiLength
            // 
            this.lblMultiLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMultiLength.Location = new System.Drawing.Point(13, 114);
            this.lblMultiLength.Name = "lblMultiLength";
            this.lblMultiLength.Size = new System.Drawing.Size(67, 23);
            this.lblMultiLength.TabIndex = 14;
            this.lblMultiLength.Text = "Longueur :";
            // 
            // tbLengthAll
            // 
            this.tbLengthAll.BackColor = System.Drawing.Color.Transparent;
            this.tbLengthAll.Location = new System.Drawing.Point(140, 117);
            this.tbLengthAll.Margin = new System.Windows.Forms.Padding(0);
            this.tbLengthAll.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbLengthAll.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbLengthAll.Name = "tbLengthAll";
            this.tbLengthAll.ObjectValue = 10D;
            this.tbLengthAll.Size = new System.Drawing.Size(116, 20);
            this.tbLengthAll.SP_Val = 10D;
            this.tbLengthAll.TabIndex = 15;
            this.tbLengthAll.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbLengthAll.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // btnApplyToAll
            // 
            this.btnApplyToAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApplyToAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApplyToAll.Location = new System.Drawing.Point(268, 114);
            this.btnApplyToAll.Name = "btnApplyToAll";
            this.btnApplyToAll.Size = new System.Drawing.Size(131, 25);
            this.btnApplyToAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApplyToAll.TabIndex = 13;
            this.btnApplyToAll.Text = "OK \r\n";
            this.btnApplyToAll.Click += new System.EventHandler(this.btnApplyToAll_Click);
            // 
            // chkMarkedLinesAll
            // 
            this.chkMarkedLinesAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMarkedLinesAll.Checked = true;
            this.chkMarkedLinesAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMarkedLinesAll.CheckValue = "Y";
            this.chkMarkedLinesAll.Location = new System.Drawing.Point(140, 63);
            this.chkMarkedLinesAll.Name = "chkMarkedLinesAll";
            this.chkMarkedLinesAll.Size = new System.Drawing.Size(100, 23);
            this.chkMarkedLinesAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMarkedLinesAll.TabIndex = 7;
            this.chkMarkedLinesAll.Text = "Tracé marqué";
            this.chkMarkedLinesAll.Visible = false;
            // 
            // chkMachinedLinesSimpleAll
            // 
            this.chkMachinedLinesSimpleAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMachinedLinesSimpleAll.Checked = true;
            this.chkMachinedLinesSimpleAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMachinedLinesSimpleAll.CheckValue = "Y";
            this.chkMachinedLinesSimpleAll.Location = new System.Drawing.Point(140, 34);
            this.chkMachinedLinesSimpleAll.Name = "chkMachinedLinesSimpleAll";
            this.chkMachinedLinesSimpleAll.Size = new System.Drawing.Size(100, 23);
            this.chkMachinedLinesSimpleAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMachinedLinesSimpleAll.TabIndex = 6;
            this.chkMachinedLinesSimpleAll.Text = "Tracé usiné simple";
            this.chkMachinedLinesSimpleAll.Visible = false;
            // 
            // chkMachinedLinesSpecialAll
            // 
            this.chkMachinedLinesSpecialAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMachinedLinesSpecialAll.Checked = true;
            this.chkMachinedLinesSpecialAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMachinedLinesSpecialAll.CheckValue = "Y";
            this.chkMachinedLinesSpecialAll.Location = new System.Drawing.Point(140, 5);
            this.chkMachinedLinesSpecialAll.Name = "chkMachinedLinesSpecialAll";
            this.chkMachinedLinesSpecialAll.Size = new System.Drawing.Size(100, 23);
            this.chkMachinedLinesSpecialAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMachinedLinesSpecialAll.TabIndex = 5;
            this.chkMachinedLinesSpecialAll.Text = "Tracé usiné spécifique";
            this.chkMachinedLinesSpecialAll.Visible = false;
            // 
            // chkVisibleLinesAll
            // 
            this.chkVisibleLinesAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVisibleLinesAll.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkVisibleLinesAll.Location = new System.Drawing.Point(9, 34);
            this.chkVisibleLinesAll.Name = "chkVisibleLinesAll";
            this.chkVisibleLinesAll.Size = new System.Drawing.Size(100, 23);
            this.chkVisibleLinesAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkVisibleLinesAll.TabIndex = 3;
            this.chkVisibleLinesAll.Text = "Tracé visible";
            this.chkVisibleLinesAll.CheckedChanged += new System.EventHandler(this._chkMultiAll_Click);
            // 
            // chkHiddenLinesAll
            // 
            this.chkHiddenLinesAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkHiddenLinesAll.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkHiddenLinesAll.Location = new System.Drawing.Point(9, 63);
            this.chkHiddenLinesAll.Name = "chkHiddenLinesAll";
            this.chkHiddenLinesAll.Size = new System.Drawing.Size(100, 23);
            this.chkHiddenLinesAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkHiddenLinesAll.TabIndex = 4;
            this.chkHiddenLinesAll.Text = "Tracé caché";
            this.chkHiddenLinesAll.CheckedChanged += new System.EventHandler(this._chkMultiAll_Click);
            // 
            // chkAllLines
            // 
            this.chkAllLines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAllLines.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkAllLines.Checked = true;
            this.chkAllLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllLines.CheckValue = "Y";
            this.chkAllLines.Location = new System.Drawing.Point(9, 5);
            this.chkAllLines.Name = "chkAllLines";
            this.chkAllLines.Size = new System.Drawing.Size(100, 23);
            this.chkAllLines.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAllLines.TabIndex = 2;
            this.chkAllLines.Text = "Tout les tracés";
            this.chkAllLines.CheckedChanged += new System.EventHandler(this._chkMultiAll_Click);
            // 
            // btnApplyToAllFilter
            // 
            this.btnApplyToAllFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApplyToAllFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApplyToAllFilter.Location = new System.Drawing.Point(268, 51);
            this.btnApplyToAllFilter.Name = "btnApplyToAllFilter";
            this.btnApplyToAllFilter.Size = new System.Drawing.Size(131, 25);
            this.btnApplyToAllFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApplyToAllFilter.TabIndex = 1;
            this.btnApplyToAllFilter.Text = "OK \r\n";
            this.btnApplyToAllFilter.Click += new System.EventHandler(this.btnApplyToAllFilter_Click);
            // 
            // btnApplyToAllCut
            // 
            this.btnApplyToAllCut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApplyToAllCut.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApplyToAllCut.Location = new System.Drawing.Point(268, 20);
            this.btnApplyToAllCut.Name = "btnApplyToAllCut";
            this.btnApplyToAllCut.Size = new System.Drawing.Size(131, 25);
            this.btnApplyToAllCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApplyToAllCut.TabIndex = 0;
            this.btnApplyToAllCut.Text = "OK \r\n";
            this.btnApplyToAllCut.Click += new System.EventHandler(this.btnApplyToAllCut_Click);
            // 
            // ScribingOptionControl
            // 
            this.Controls.Add(this.SuperTabControl1);
            this.Name = "ScribingOptionControl";
            this.Size = new System.Drawing.Size(433, 629);
            ((System.ComponentModel.ISupportInitialize)(this.bsScribingOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuperTabControl1)).EndInit();
            this.SuperTabControl1.ResumeLayout(false);
            this.SuperTabControlPanel1.ResumeLayout(false);
            this.PanelGeneral.ResumeLayout(false);
            this.grpMarquageRepereFini.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsPositioningMarkMode)).EndInit();
            this.grpMarquageTroncons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkingProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkingSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkingLocation)).EndInit();
            this.grpEpaisseur.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsWebPartLocation)).EndInit();
            this.SuperTabControlPanel2.ResumeLayout(false);
            this.pnlProfils.ResumeLayout(false);
            this.grpSelecteurProfil.ResumeLayout(false);
            this.grpPlats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsGlobalOptions)).EndInit();
            this.groupPanelTension.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
