using DevComponents.DotNetBar;
using ElnoRa;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    partial class AutoMarkTypeOptionsControl
    {
        private System.ComponentModel.IContainer components;
        private LabelX lblSeparator;
        private SPTextBox lblPrefix;
        internal ButtonItem btnUp;
        internal ButtonItem btnDown;
        private PanelEx mainPanel;
        private System.Windows.Forms.BindingSource bsAutoMarkTypeOptions;
        private AutoMarkNameControl gpAutoMarkName;
        private DevComponents.DotNetBar.LabelX lblReadingDirection;
        private RadioButtonPanel mainDisplayPanel;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkMainDistance;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkQtyByDistance;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkMainNumber;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkOffsetEnabled;
        private DevComponents.DotNetBar.Controls.GroupPanel gpAutoMarkSettings;
        private DevComponents.DotNetBar.LabelX cbxDisplaySocket;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkHomePerpendicular;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkHomeSide;
        private SPTextBox txtFreeText;
        private DevComponents.DotNetBar.LabelX lblFreeText;
        private System.Windows.Forms.BindingSource bsColumnSheet1;
        private System.Windows.Forms.BindingSource bsColumnSheet2;
        private System.Windows.Forms.BindingSource bsColumnSheet4;
        private System.Windows.Forms.BindingSource bsColumnSheet5;
        private ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl ampscPlateLocation;
        private DevComponents.DotNetBar.Controls.GroupPanel gpOptionsPlateLocation;
        private DevComponents.DotNetBar.LabelX lblPlateLocation;
        internal TexteBoxMesure tbmEdgeGap;
        private DevComponents.DotNetBar.LabelX lblEdgeGap;
        private DevComponents.DotNetBar.LabelX lblHanchLocation;
        private ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl ampscHanchPosition;
        private DevComponents.DotNetBar.Controls.GroupPanel gpOptionsHanchLocation;
        private DevComponents.DotNetBar.LabelX lblHanchPosition;
        private DevComponents.DotNetBar.Controls.GroupPanel gpHanchPosition;
        private SpComboBox cmbHanchSelectionMode;
        internal System.Windows.Forms.BindingSource bsHanchLevelTypeCollection;
        private DevComponents.DotNetBar.Controls.CheckBoxX scribingNone;
        internal TexteBoxMesure tbmHanchEdgeGap;
        private DevComponents.DotNetBar.LabelX lblHanchEdgeGap;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.TabStrip tabOptions;
        private DevComponents.DotNetBar.TabItem tabOptionsCustom;
        private DevComponents.DotNetBar.TabItem tabOptionsPrefix;
        private DevComponents.DotNetBar.Controls.GroupPanel gpOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLeftBorderLevel;
        private DevComponents.DotNetBar.Controls.CheckBoxX unitaryHoleDepOr;
        private DevComponents.DotNetBar.LabelX lblHole;
        private DevComponents.DotNetBar.LabelX lblFolding;
        private DevComponents.DotNetBar.Controls.CheckBoxX foldingWithSpace;
        private DevComponents.DotNetBar.LabelX labelX2;
        internal TexteBoxMesure tbmHeight;
        private DevComponents.DotNetBar.Controls.CheckBoxX scribing;
        private DevComponents.DotNetBar.LabelX lblScribing;
        private SpComboBox cmbScribeAngleMode;
        private DevComponents.DotNetBar.LabelX lblAngle;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoMarkTypeOptionsControl));
            this.lblSeparator = new DevComponents.DotNetBar.LabelX();
            this.lblPrefix = new ElnoRa.SPTextBox();
            this.bsAutoMarkTypeOptions = new System.Windows.Forms.BindingSource(this.components);
            this.btnUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnDown = new DevComponents.DotNetBar.ButtonItem();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.gpOptionsPlateLocation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.scribing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblScribing = new DevComponents.DotNetBar.LabelX();
            this.foldingWithSpace = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblFolding = new DevComponents.DotNetBar.LabelX();
            this.unitaryHoleDepOr = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblHole = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpHanchPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cmbScribeAngleMode = new ElnoRa.SpComboBox();
            this.bsHanchLevelTypeCollection = new System.Windows.Forms.BindingSource(this.components);
            this.lblAngle = new DevComponents.DotNetBar.LabelX();
            this.lblPlateLocation = new DevComponents.DotNetBar.LabelX();
            this.ampscPlateLocation = new ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl();
            this.tbmEdgeGap = new ElnoRa.TexteBoxMesure();
            this.lblEdgeGap = new DevComponents.DotNetBar.LabelX();
            this.gpOptionsHanchLocation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmHanchEdgeGap = new ElnoRa.TexteBoxMesure();
            this.lblHanchEdgeGap = new DevComponents.DotNetBar.LabelX();
            this.cmbHanchSelectionMode = new ElnoRa.SpComboBox();
            this.lblHanchLocation = new DevComponents.DotNetBar.LabelX();
            this.ampscHanchPosition = new ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl();
            this.lblHanchPosition = new DevComponents.DotNetBar.LabelX();
            this.tabOptions = new DevComponents.DotNetBar.TabStrip();
            this.tabOptionsPrefix = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabOptionsCustom = new DevComponents.DotNetBar.TabItem(this.components);
            this.gpAutoMarkSettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmHeight = new ElnoRa.TexteBoxMesure();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtFreeText = new ElnoRa.SPTextBox();
            this.lblFreeText = new DevComponents.DotNetBar.LabelX();
            this.chkHomeSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxDisplaySocket = new DevComponents.DotNetBar.LabelX();
            this.lblReadingDirection = new DevComponents.DotNetBar.LabelX();
            this.gpAutoMarkName = new AutoMarkNameControl();
            this.bsColumnSheet1 = new System.Windows.Forms.BindingSource(this.components);
            this.bsColumnSheet5 = new System.Windows.Forms.BindingSource(this.components);
            this.bsColumnSheet4 = new System.Windows.Forms.BindingSource(this.components);
            this.bsColumnSheet2 = new System.Windows.Forms.BindingSource(this.components);
            this.gpLeftBorderLevel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.mainDisplayPanel = new ElnoRa.RadioButtonPanel();
            this.scribingNone = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOffsetEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkMainDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkMainNumber = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkHomePerpendicular = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkQtyByDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.bsAutoMarkTypeOptions)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.gpOptionsPlateLocation.SuspendLayout();
            this.gpOptions.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.gpHanchPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsHanchLevelTypeCollection)).BeginInit();
            this.gpOptionsHanchLocation.SuspendLayout();
            this.gpAutoMarkSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet2)).BeginInit();
            this.gpLeftBorderLevel.SuspendLayout();
            this.mainDisplayPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSeparator
            // 
            this.lblSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSeparator.Location = new System.Drawing.Point(5, 8);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(82, 23);
            this.lblSeparator.TabIndex = 0;
            this.lblSeparator.Text = "SEPARATEUR";
            // 
            // lblPrefix
            // 
            this.lblPrefix.Border.Class = "TextBoxBorder";
            this.lblPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsAutoMarkTypeOptions, "Prefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblPrefix.DisabledBackColor = System.Drawing.Color.White;
            this.lblPrefix.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.lblPrefix.FocusHighlightEnabled = true;
            this.lblPrefix.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrefix.Location = new System.Drawing.Point(91, 10);
            this.lblPrefix.MaxLength = 3;
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(48, 20);
            this.lblPrefix.TabIndex = 1;
            // 
            // bsAutoMarkTypeOptions
            // 
            this.bsAutoMarkTypeOptions.DataSource = typeof(Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkTypeOptions);
            // 
            // btnUp
            // 
            this.btnUp.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUp.Icon")));
            this.btnUp.Name = "btnUp";
            // 
            // btnDown
            // 
            this.btnDown.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDown.Icon")));
            this.btnDown.Name = "btnDown";
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.gpOptionsPlateLocation);
            this.mainPanel.Controls.Add(this.gpAutoMarkSettings);
            this.mainPanel.Controls.Add(this.mainDisplayPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(737, 571);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 0;
            // 
            // gpOptionsPlateLocation
            // 
            this.gpOptionsPlateLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOptionsPlateLocation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOptionsPlateLocation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOptionsPlateLocation.Controls.Add(this.gpOptions);
            this.gpOptionsPlateLocation.Controls.Add(this.panelEx1);
            this.gpOptionsPlateLocation.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOptionsPlateLocation.Location = new System.Drawing.Point(20, 411);
            this.gpOptionsPlateLocation.Name = "gpOptionsPlateLocation";
            this.gpOptionsPlateLocation.Size = new System.Drawing.Size(696, 141);
            // 
            // 
            // 
            this.gpOptionsPlateLocation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOptionsPlateLocation.Style.BackColorGradientAngle = 90;
            this.gpOptionsPlateLocation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOptionsPlateLocation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptionsPlateLocation.Style.BorderBottomWidth = 1;
            this.gpOptionsPlateLocation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOptionsPlateLocation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptionsPlateLocation.Style.BorderLeftWidth = 1;
            this.gpOptionsPlateLocation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptionsPlateLocation.Style.BorderRightWidth = 1;
            this.gpOptionsPlateLocation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptionsPlateLocation.Style.BorderTopWidth = 1;
            this.gpOptionsPlateLocation.Style.CornerDiameter = 4;
            this.gpOptionsPlateLocation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOptionsPlateLocation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOptionsPlateLocation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOptionsPlateLocation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpOptionsPlateLocation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpOptionsPlateLocation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOptionsPlateLocation.TabIndex = 9;
            this.gpOptionsPlateLocation.Text = "Emplacement courant";
            // 
            // gpOptions
            // 
            this.gpOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOptions.Controls.Add(this.scribing);
            this.gpOptions.Controls.Add(this.lblScribing);
            this.gpOptions.Controls.Add(this.foldingWithSpace);
            this.gpOptions.Controls.Add(this.lblFolding);
            this.gpOptions.Controls.Add(this.unitaryHoleDepOr);
            this.gpOptions.Controls.Add(this.lblHole);
            this.gpOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOptions.Location = new System.Drawing.Point(358, 3);
            this.gpOptions.Name = "gpOptions";
            this.gpOptions.Size = new System.Drawing.Size(312, 99);
            // 
            // 
            // 
            this.gpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOptions.Style.BackColorGradientAngle = 90;
            this.gpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderBottomWidth = 1;
            this.gpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderLeftWidth = 1;
            this.gpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderRightWidth = 1;
            this.gpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderTopWidth = 1;
            this.gpOptions.Style.CornerDiameter = 4;
            this.gpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOptions.TabIndex = 2;
            this.gpOptions.Text = "Options";
            // 
            // scribing
            // 
            // 
            // 
            // 
            this.scribing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.scribing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsAutoMarkTypeOptions, "ShowScribingNone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.scribing.Location = new System.Drawing.Point(102, 53);
            this.scribing.Name = "scribing";
            this.scribing.Size = new System.Drawing.Size(15, 23);
            this.scribing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.scribing.TabIndex = 6;
            // 
            // lblScribing
            // 
            this.lblScribing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblScribing.Location = new System.Drawing.Point(5, 53);
            this.lblScribing.Name = "lblScribing";
            this.lblScribing.Size = new System.Drawing.Size(75, 23);
            this.lblScribing.TabIndex = 5;
            this.lblScribing.Text = "Traçage";
            // 
            // foldingWithSpace
            // 
            // 
            // 
            // 
            this.foldingWithSpace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.foldingWithSpace.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsAutoMarkTypeOptions, "FoldingWithSpace", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.foldingWithSpace.Location = new System.Drawing.Point(102, 27);
            this.foldingWithSpace.Name = "foldingWithSpace";
            this.foldingWithSpace.Size = new System.Drawing.Size(15, 23);
            this.foldingWithSpace.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.foldingWithSpace.TabIndex = 4;
            // 
            // lblFolding
            // 
            this.lblFolding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFolding.Location = new System.Drawing.Point(5, 27);
            this.lblFolding.Name = "lblFolding";
            this.lblFolding.Size = new System.Drawing.Size(75, 23);
            this.lblFolding.TabIndex = 3;
            this.lblFolding.Text = "Avec pliage";
            // 
            // unitaryHoleDepOr
            // 
            // 
            // 
            // 
            this.unitaryHoleDepOr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.unitaryHoleDepOr.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsAutoMarkTypeOptions, "ShowWithHole", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.unitaryHoleDepOr.Location = new System.Drawing.Point(102, 1);
            this.unitaryHoleDepOr.Name = "unitaryHoleDepOr";
            this.unitaryHoleDepOr.Size = new System.Drawing.Size(15, 23);
            this.unitaryHoleDepOr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.unitaryHoleDepOr.TabIndex = 2;
            // 
            // lblHole
            // 
            this.lblHole.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHole.Location = new System.Drawing.Point(5, 1);
            this.lblHole.Name = "lblHole";
            this.lblHole.Size = new System.Drawing.Size(75, 23);
            this.lblHole.TabIndex = 1;
            this.lblHole.Text = "Avec trou";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Controls.Add(this.tabOptions);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(22, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(313, 102);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.gpHanchPosition);
            this.groupPanel2.Controls.Add(this.gpOptionsHanchLocation);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel2.Location = new System.Drawing.Point(0, 25);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Padding = new System.Windows.Forms.Padding(2);
            this.groupPanel2.Size = new System.Drawing.Size(313, 77);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.Style.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 6;
            // 
            // gpHanchPosition
            // 
            this.gpHanchPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpHanchPosition.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpHanchPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpHanchPosition.Controls.Add(this.cmbScribeAngleMode);
            this.gpHanchPosition.Controls.Add(this.lblAngle);
            this.gpHanchPosition.Controls.Add(this.lblPlateLocation);
            this.gpHanchPosition.Controls.Add(this.ampscPlateLocation);
            this.gpHanchPosition.Controls.Add(this.tbmEdgeGap);
            this.gpHanchPosition.Controls.Add(this.lblEdgeGap);
            this.gpHanchPosition.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpHanchPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpHanchPosition.Location = new System.Drawing.Point(2, 2);
            this.gpHanchPosition.Name = "gpHanchPosition";
            this.gpHanchPosition.Size = new System.Drawing.Size(303, 70);
            // 
            // 
            // 
            this.gpHanchPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpHanchPosition.Style.BackColorGradientAngle = 90;
            this.gpHanchPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpHanchPosition.Style.BorderBottomWidth = 1;
            this.gpHanchPosition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpHanchPosition.Style.BorderLeftWidth = 1;
            this.gpHanchPosition.Style.BorderRightWidth = 1;
            this.gpHanchPosition.Style.BorderTopWidth = 1;
            this.gpHanchPosition.Style.CornerDiameter = 4;
            this.gpHanchPosition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpHanchPosition.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpHanchPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpHanchPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpHanchPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpHanchPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpHanchPosition.TabIndex = 16;
            // 
            // cmbScribeAngleMode
            // 
            this.cmbScribeAngleMode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsAutoMarkTypeOptions, "ScribeAngleMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbScribeAngleMode.DataSource = this.bsHanchLevelTypeCollection;
            this.cmbScribeAngleMode.DisplayMember = "TradDescription";
            this.cmbScribeAngleMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbScribeAngleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScribeAngleMode.ForeColor = System.Drawing.Color.Black;
            this.cmbScribeAngleMode.FormattingEnabled = true;
            this.cmbScribeAngleMode.ItemHeight = 15;
            this.cmbScribeAngleMode.Location = new System.Drawing.Point(193, 39);
            this.cmbScribeAngleMode.Name = "cmbScribeAngleMode";
            this.cmbScribeAngleMode.Size = new System.Drawing.Size(100, 21);
            this.cmbScribeAngleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbScribeAngleMode.TabIndex = 8;
            this.cmbScribeAngleMode.ValueMember = "TradId";
            // 
            // bsHanchLevelTypeCollection
            // 
            this.bsHanchLevelTypeCollection.DataSource = typeof(Jalvavel.Forms.Plm.ProjectManager.PartAction.HanchLevelTypeCollection);
            // 
            // lblAngle
            // 
            this.lblAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAngle.Location = new System.Drawing.Point(149, 37);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(38, 23);
            this.lblAngle.TabIndex = 7;
            this.lblAngle.Text = "Angle";
            // 
            // lblPlateLocation
            // 
            this.lblPlateLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlateLocation.Location = new System.Drawing.Point(5, 37);
            this.lblPlateLocation.Name = "lblPlateLocation";
            this.lblPlateLocation.Size = new System.Drawing.Size(75, 23);
            this.lblPlateLocation.TabIndex = 3;
            this.lblPlateLocation.Text = "Emplacement";
            // 
            // ampscPlateLocation
            // 
            this.ampscPlateLocation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // 
            // 
            // 
            this.ampscPlateLocation.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ampscPlateLocation.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsAutoMarkTypeOptions, "PlateLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ampscPlateLocation.Image = ((System.Drawing.Image)(resources.GetObject("ampscPlateLocation.Image")));
            this.ampscPlateLocation.Location = new System.Drawing.Point(85, 31);
            this.ampscPlateLocation.Name = "ampscPlateLocation";
            this.ampscPlateLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ampscPlateLocation.TabIndex = 4;
            // 
            // tbmEdgeGap
            // 
            this.tbmEdgeGap.BackColor = System.Drawing.Color.Transparent;
            this.tbmEdgeGap.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsAutoMarkTypeOptions, "PlateLocationGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmEdgeGap.Location = new System.Drawing.Point(85, 1);
            this.tbmEdgeGap.Margin = new System.Windows.Forms.Padding(0);
            this.tbmEdgeGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmEdgeGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmEdgeGap.Name = "tbmEdgeGap";
            this.tbmEdgeGap.Size = new System.Drawing.Size(117, 20);
            this.tbmEdgeGap.TabIndex = 2;
            this.tbmEdgeGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmEdgeGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblEdgeGap
            // 
            this.lblEdgeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEdgeGap.Location = new System.Drawing.Point(5, 0);
            this.lblEdgeGap.Name = "lblEdgeGap";
            this.lblEdgeGap.Size = new System.Drawing.Size(75, 23);
            this.lblEdgeGap.TabIndex = 1;
            this.lblEdgeGap.Text = "Taille / Angle";
            // 
            // gpOptionsHanchLocation
            // 
            this.gpOptionsHanchLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOptionsHanchLocation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOptionsHanchLocation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOptionsHanchLocation.Controls.Add(this.tbmHanchEdgeGap);
            this.gpOptionsHanchLocation.Controls.Add(this.lblHanchEdgeGap);
            this.gpOptionsHanchLocation.Controls.Add(this.cmbHanchSelectionMode);
            this.gpOptionsHanchLocation.Controls.Add(this.lblHanchLocation);
            this.gpOptionsHanchLocation.Controls.Add(this.ampscHanchPosition);
            this.gpOptionsHanchLocation.Controls.Add(this.lblHanchPosition);
            this.gpOptionsHanchLocation.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOptionsHanchLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpOptionsHanchLocation.Location = new System.Drawing.Point(2, 2);
            this.gpOptionsHanchLocation.Name = "gpOptionsHanchLocation";
            this.gpOptionsHanchLocation.Size = new System.Drawing.Size(303, 70);
            // 
            // 
            // 
            this.gpOptionsHanchLocation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOptionsHanchLocation.Style.BackColorGradientAngle = 90;
            this.gpOptionsHanchLocation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOptionsHanchLocation.Style.BorderBottomWidth = 1;
            this.gpOptionsHanchLocation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOptionsHanchLocation.Style.BorderLeftWidth = 1;
            this.gpOptionsHanchLocation.Style.BorderRightWidth = 1;
            this.gpOptionsHanchLocation.Style.BorderTopWidth = 1;
            this.gpOptionsHanchLocation.Style.CornerDiameter = 4;
            this.gpOptionsHanchLocation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOptionsHanchLocation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOptionsHanchLocation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOptionsHanchLocation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpOptionsHanchLocation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpOptionsHanchLocation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOptionsHanchLocation.TabIndex = 17;
            // 
            // tbmHanchEdgeGap
            // 
            this.tbmHanchEdgeGap.BackColor = System.Drawing.Color.Transparent;
            this.tbmHanchEdgeGap.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsAutoMarkTypeOptions, "HanchPositionGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmHanchEdgeGap.Location = new System.Drawing.Point(85, 1);
            this.tbmHanchEdgeGap.Margin = new System.Windows.Forms.Padding(0);
            this.tbmHanchEdgeGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmHanchEdgeGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmHanchEdgeGap.Name = "tbmHanchEdgeGap";
            this.tbmHanchEdgeGap.Size = new System.Drawing.Size(117, 20);
            this.tbmHanchEdgeGap.TabIndex = 2;
            this.tbmHanchEdgeGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmHanchEdgeGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblHanchEdgeGap
            // 
            this.lblHanchEdgeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHanchEdgeGap.Location = new System.Drawing.Point(5, 0);
            this.lblHanchEdgeGap.Name = "lblHanchEdgeGap";
            this.lblHanchEdgeGap.Size = new System.Drawing.Size(75, 23);
            this.lblHanchEdgeGap.TabIndex = 1;
            this.lblHanchEdgeGap.Text = "Taille / Angle";
            // 
            // cmbHanchSelectionMode
            // 
            this.cmbHanchSelectionMode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsAutoMarkTypeOptions, "HanchSelectionMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbHanchSelectionMode.DataSource = this.bsHanchLevelTypeCollection;
            this.cmbHanchSelectionMode.DisplayMember = "TradDescription";
            this.cmbHanchSelectionMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHanchSelectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHanchSelectionMode.ForeColor = System.Drawing.Color.Black;
            this.cmbHanchSelectionMode.FormattingEnabled = true;
            this.cmbHanchSelectionMode.ItemHeight = 15;
            this.cmbHanchSelectionMode.Location = new System.Drawing.Point(193, 39);
            this.cmbHanchSelectionMode.Name = "cmbHanchSelectionMode";
            this.cmbHanchSelectionMode.Size = new System.Drawing.Size(100, 21);
            this.cmbHanchSelectionMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbHanchSelectionMode.TabIndex = 6;
            this.cmbHanchSelectionMode.ValueMember = "TradId";
            // 
            // lblHanchLocation
            // 
            this.lblHanchLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHanchLocation.Location = new System.Drawing.Point(5, 37);
            this.lblHanchLocation.Name = "lblHanchLocation";
            this.lblHanchLocation.Size = new System.Drawing.Size(75, 23);
            this.lblHanchLocation.TabIndex = 3;
            this.lblHanchLocation.Text = "Emplacement";
            // 
            // ampscHanchPosition
            // 
            this.ampscHanchPosition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ampscHanchPosition.BottomCenterEnabled = false;
            this.ampscHanchPosition.BottomLeftEnabled = false;
            this.ampscHanchPosition.BottomRightEnabled = false;
            // 
            // 
            // 
            this.ampscHanchPosition.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ampscHanchPosition.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsAutoMarkTypeOptions, "HanchPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ampscHanchPosition.Image = ((System.Drawing.Image)(resources.GetObject("ampscHanchPosition.Image")));
            this.ampscHanchPosition.Location = new System.Drawing.Point(85, 31);
            this.ampscHanchPosition.Name = "ampscHanchPosition";
            this.ampscHanchPosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ampscHanchPosition.TabIndex = 4;
            this.ampscHanchPosition.TopCenterEnabled = false;
            this.ampscHanchPosition.TopLeftEnabled = false;
            this.ampscHanchPosition.TopRightEnabled = false;
            // 
            // lblHanchPosition
            // 
            this.lblHanchPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHanchPosition.Location = new System.Drawing.Point(149, 37);
            this.lblHanchPosition.Name = "lblHanchPosition";
            this.lblHanchPosition.Size = new System.Drawing.Size(38, 23);
            this.lblHanchPosition.TabIndex = 5;
            this.lblHanchPosition.Text = "Angle";
            // 
            // tabOptions
            // 
            this.tabOptions.AutoSelectAttachedControl = true;
            this.tabOptions.CanReorderTabs = false;
            this.tabOptions.CloseButtonVisible = true;
            // 
            // 
            // 
            this.tabOptions.ColorScheme.TabBorder = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            // 
            // 
            // 
            this.tabOptions.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 1F)});
            this.tabOptions.ColorScheme.TabItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            // 
            // 
            // 
            this.tabOptions.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(102)))), ((int)(((byte)(181))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 1F)});
            // 
            // 
            // 
            this.tabOptions.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 1F)});
            this.tabOptions.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabOptions.ColorScheme.TabPanelBorder = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabOptions.ForeColor = System.Drawing.Color.Black;
            this.tabOptions.Location = new System.Drawing.Point(0, 0);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedTab = this.tabOptionsPrefix;
            this.tabOptions.Size = new System.Drawing.Size(313, 25);
            this.tabOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabOptions.TabIndex = 2;
            this.tabOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabOptions.Tabs.Add(this.tabOptionsPrefix);
            this.tabOptions.Tabs.Add(this.tabOptionsCustom);
            // 
            // tabOptionsPrefix
            // 
            this.tabOptionsPrefix.AttachedControl = this.gpHanchPosition;
            this.tabOptionsPrefix.Name = "tabOptionsPrefix";
            this.tabOptionsPrefix.Text = "Règle de préfixe";
            // 
            // tabOptionsCustom
            // 
            this.tabOptionsCustom.AttachedControl = this.gpOptionsHanchLocation;
            this.tabOptionsCustom.Name = "tabOptionsCustom";
            this.tabOptionsCustom.Text = "Personnalisé";
            // 
            // gpAutoMarkSettings
            // 
            this.gpAutoMarkSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpAutoMarkSettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpAutoMarkSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpAutoMarkSettings.Controls.Add(this.tbmHeight);
            this.gpAutoMarkSettings.Controls.Add(this.checkBoxX1);
            this.gpAutoMarkSettings.Controls.Add(this.labelX1);
            this.gpAutoMarkSettings.Controls.Add(this.txtFreeText);
            this.gpAutoMarkSettings.Controls.Add(this.lblFreeText);
            this.gpAutoMarkSettings.Controls.Add(this.chkHomeSide);
            this.gpAutoMarkSettings.Controls.Add(this.cbxDisplaySocket);
            this.gpAutoMarkSettings.Controls.Add(this.lblReadingDirection);
            this.gpAutoMarkSettings.Controls.Add(this.gpAutoMarkName);
            this.gpAutoMarkSettings.Controls.Add(this.lblSeparator);
            this.gpAutoMarkSettings.Controls.Add(this.gpLeftBorderLevel);
            this.gpAutoMarkSettings.Controls.Add(this.lblPrefix);
            this.gpAutoMarkSettings.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpAutoMarkSettings.Location = new System.Drawing.Point(20, 86);
            this.gpAutoMarkSettings.Name = "gpAutoMarkSettings";
            this.gpAutoMarkSettings.Size = new System.Drawing.Size(696, 321);
            // 
            // 
            // 
            this.gpAutoMarkSettings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpAutoMarkSettings.Style.BackColorGradientAngle = 90;
            this.gpAutoMarkSettings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpAutoMarkSettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAutoMarkSettings.Style.BorderBottomWidth = 1;
            this.gpAutoMarkSettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpAutoMarkSettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAutoMarkSettings.Style.BorderLeftWidth = 1;
            this.gpAutoMarkSettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAutoMarkSettings.Style.BorderRightWidth = 1;
            this.gpAutoMarkSettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAutoMarkSettings.Style.BorderTopWidth = 1;
            this.gpAutoMarkSettings.Style.CornerDiameter = 4;
            this.gpAutoMarkSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAutoMarkSettings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpAutoMarkSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpAutoMarkSettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpAutoMarkSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpAutoMarkSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAutoMarkSettings.TabIndex = 1;
            this.gpAutoMarkSettings.Text = "Réglages de l\'emplacement courant";
            // 
            // tbmHeight
            // 
            this.tbmHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmHeight.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsAutoMarkTypeOptions, "HeightValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmHeight.DataBindings.Add(new System.Windows.Forms.Binding("WithText", this.bsAutoMarkTypeOptions, "ShowWithHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmHeight.Location = new System.Drawing.Point(501, 10);
            this.tbmHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmHeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmHeight.Name = "tbmHeight";
            this.tbmHeight.Size = new System.Drawing.Size(99, 20);
            this.tbmHeight.TabIndex = 12;
            this.tbmHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmHeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // checkBoxX1
            // 
            // 
            // 
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsAutoMarkTypeOptions, "ShowWithHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxX1.Location = new System.Drawing.Point(482, 9);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(13, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 11;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(416, 8);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(64, 23);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "Taraudage";
            // 
            // txtFreeText
            // 
            // 
            // 
            // 
            this.txtFreeText.Border.Class = "TextBoxBorder";
            this.txtFreeText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFreeText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsAutoMarkTypeOptions, "FreeText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtFreeText.DisabledBackColor = System.Drawing.Color.White;
            this.txtFreeText.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtFreeText.FocusHighlightEnabled = true;
            this.txtFreeText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFreeText.Location = new System.Drawing.Point(226, 10);
            this.txtFreeText.MaxLength = 32;
            this.txtFreeText.Name = "txtFreeText";
            this.txtFreeText.Size = new System.Drawing.Size(164, 20);
            this.txtFreeText.TabIndex = 3;
            // 
            // lblFreeText
            // 
            this.lblFreeText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFreeText.Location = new System.Drawing.Point(157, 8);
            this.lblFreeText.Name = "lblFreeText";
            this.lblFreeText.Size = new System.Drawing.Size(64, 23);
            this.lblFreeText.TabIndex = 2;
            this.lblFreeText.Text = "Texte libre";
            // 
            // chkHomeSide
            // 
            // 
            // 
            // 
            this.chkHomeSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkHomeSide.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsAutoMarkTypeOptions, "HomeSideDown", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkHomeSide.Location = new System.Drawing.Point(603, 8);
            this.chkHomeSide.Name = "chkHomeSide";
            this.chkHomeSide.Size = new System.Drawing.Size(75, 23);
            this.chkHomeSide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkHomeSide.TabIndex = 4;
            this.chkHomeSide.Text = "Côté bas";
            // 
            // cbxDisplaySocket
            // 
            this.cbxDisplaySocket.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxDisplaySocket.Location = new System.Drawing.Point(5, 37);
            this.cbxDisplaySocket.Name = "cbxDisplaySocket";
            this.cbxDisplaySocket.Size = new System.Drawing.Size(100, 23);
            this.cbxDisplaySocket.TabIndex = 5;
            this.cbxDisplaySocket.Text = "Position de base";
            // 
            // lblReadingDirection
            // 
            this.lblReadingDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReadingDirection.Location = new System.Drawing.Point(5, 205);
            this.lblReadingDirection.Name = "lblReadingDirection";
            this.lblReadingDirection.Size = new System.Drawing.Size(100, 23);
            this.lblReadingDirection.TabIndex = 7;
            this.lblReadingDirection.Text = "Sens de lecture";
            // 
            // gpAutoMarkName
            // 
            this.gpAutoMarkName.BackColor = System.Drawing.Color.Transparent;
            this.gpAutoMarkName.CheckedDataSource = this.bsColumnSheet1;
            this.gpAutoMarkName.DataSource = this.bsColumnSheet5;
            this.gpAutoMarkName.Extended2ColumnTitle = "Sélectionnez un détail de localisation";
            this.gpAutoMarkName.Extended2DataSource = this.bsColumnSheet4;
            this.gpAutoMarkName.ExtendedColumnTitle = "Options de service : ";
            this.gpAutoMarkName.ExtendedDataSource = this.bsColumnSheet2;
            this.gpAutoMarkName.Location = new System.Drawing.Point(22, 63);
            this.gpAutoMarkName.Name = "gpAutoMarkName";
            this.gpAutoMarkName.Size = new System.Drawing.Size(648, 134);
            this.gpAutoMarkName.TabIndex = 6;
            // 
            // bsColumnSheet1
            // 
            this.bsColumnSheet1.DataMember = "ColumnSheet1";
            this.bsColumnSheet1.DataSource = this.bsAutoMarkTypeOptions;
            // 
            // bsColumnSheet5
            // 
            this.bsColumnSheet5.DataMember = "Details";
            this.bsColumnSheet5.DataSource = this.bsAutoMarkTypeOptions;
            // 
            // bsColumnSheet4
            // 
            this.bsColumnSheet4.DataMember = "ColumnSheet3";
            this.bsColumnSheet4.DataSource = this.bsAutoMarkTypeOptions;
            // 
            // bsColumnSheet2
            // 
            this.bsColumnSheet2.DataMember = "ColumnSheet2";
            this.bsColumnSheet2.DataSource = this.bsAutoMarkTypeOptions;
            // 
            // gpLeftBorderLevel
            // 
            this.gpLeftBorderLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpLeftBorderLevel.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLeftBorderLevel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpLeftBorderLevel.Controls.Add(this.labelX2);
            this.gpLeftBorderLevel.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpLeftBorderLevel.Location = new System.Drawing.Point(22, 233);
            this.gpLeftBorderLevel.Name = "gpLeftBorderLevel";
            this.gpLeftBorderLevel.Size = new System.Drawing.Size(648, 53);
            // 
            // 
            // 
            this.gpLeftBorderLevel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLeftBorderLevel.Style.BackColorGradientAngle = 90;
            this.gpLeftBorderLevel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLeftBorderLevel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftBorderLevel.Style.BorderBottomWidth = 1;
            this.gpLeftBorderLevel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLeftBorderLevel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftBorderLevel.Style.BorderLeftWidth = 1;
            this.gpLeftBorderLevel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftBorderLevel.Style.BorderRightWidth = 1;
            this.gpLeftBorderLevel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftBorderLevel.Style.BorderTopWidth = 1;
            this.gpLeftBorderLevel.Style.CornerDiameter = 4;
            this.gpLeftBorderLevel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLeftBorderLevel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpLeftBorderLevel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLeftBorderLevel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpLeftBorderLevel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpLeftBorderLevel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLeftBorderLevel.TabIndex = 8;
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsAutoMarkTypeOptions, "CalculatedPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.labelX2.Location = new System.Drawing.Point(0, 0);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(0, 0);
            this.labelX2.TabIndex = 0;
            this.labelX2.WordWrap = true;
            // 
            // mainDisplayPanel
            // 
            this.mainDisplayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainDisplayPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainDisplayPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mainDisplayPanel.Controls.Add(this.chkQtyByDistance);
            this.mainDisplayPanel.Controls.Add(this.scribingNone);
            this.mainDisplayPanel.Controls.Add(this.chkOffsetEnabled);
            this.mainDisplayPanel.Controls.Add(this.chkMainDistance);
            this.mainDisplayPanel.Controls.Add(this.chkMainNumber);
            this.mainDisplayPanel.Controls.Add(this.chkHomePerpendicular);
            this.mainDisplayPanel.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsAutoMarkTypeOptions, "DisplayMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.mainDisplayPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainDisplayPanel.Location = new System.Drawing.Point(20, 11);
            this.mainDisplayPanel.Name = "mainDisplayPanel";
            this.mainDisplayPanel.Size = new System.Drawing.Size(696, 64);
            // 
            // 
            // 
            this.mainDisplayPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainDisplayPanel.Style.BackColorGradientAngle = 90;
            this.mainDisplayPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainDisplayPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainDisplayPanel.Style.BorderBottomWidth = 1;
            this.mainDisplayPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainDisplayPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainDisplayPanel.Style.BorderLeftWidth = 1;
            this.mainDisplayPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainDisplayPanel.Style.BorderRightWidth = 1;
            this.mainDisplayPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainDisplayPanel.Style.BorderTopWidth = 1;
            this.mainDisplayPanel.Style.CornerDiameter = 4;
            this.mainDisplayPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.mainDisplayPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.mainDisplayPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainDisplayPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.mainDisplayPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.mainDisplayPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainDisplayPanel.TabIndex = 0;
            this.mainDisplayPanel.Text = "Méthode de repérage";
            this.mainDisplayPanel.Value = 0;
            this.mainDisplayPanel.ValueObject = 0;
            // 
            // scribingNone
            // 
            this.scribingNone.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.scribingNone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.scribingNone.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.scribingNone.Location = new System.Drawing.Point(463, 8);
            this.scribingNone.Name = "scribingNone";
            this.scribingNone.Size = new System.Drawing.Size(100, 23);
            this.scribingNone.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.scribingNone.TabIndex = 4;
            this.scribingNone.TabStop = false;
            this.scribingNone.Text = "Aucun";
            // 
            // chkOffsetEnabled
            // 
            this.chkOffsetEnabled.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkOffsetEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkOffsetEnabled.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkOffsetEnabled.Checked = true;
            this.chkOffsetEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOffsetEnabled.CheckValue = "Y";
            this.chkOffsetEnabled.Location = new System.Drawing.Point(7, 8);
            this.chkOffsetEnabled.Name = "chkOffsetEnabled";
            this.chkOffsetEnabled.Size = new System.Drawing.Size(100, 23);
            this.chkOffsetEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkOffsetEnabled.TabIndex = 0;
            this.chkOffsetEnabled.Text = "Décalage";
            // 
            // chkMainDistance
            // 
            this.chkMainDistance.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkMainDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMainDistance.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkMainDistance.Location = new System.Drawing.Point(349, 8);
            this.chkMainDistance.Name = "chkMainDistance";
            this.chkMainDistance.Size = new System.Drawing.Size(100, 23);
            this.chkMainDistance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMainDistance.TabIndex = 3;
            this.chkMainDistance.TabStop = false;
            this.chkMainDistance.Text = "Dist./Repère";
            // 
            // chkMainNumber
            // 
            this.chkMainNumber.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkMainNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMainNumber.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkMainNumber.Location = new System.Drawing.Point(235, 8);
            this.chkMainNumber.Name = "chkMainNumber";
            this.chkMainNumber.Size = new System.Drawing.Size(100, 23);
            this.chkMainNumber.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMainNumber.TabIndex = 2;
            this.chkMainNumber.TabStop = false;
            this.chkMainNumber.Text = "Repère";
            // 
            // chkHomePerpendicular
            // 
            this.chkHomePerpendicular.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkHomePerpendicular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkHomePerpendicular.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkHomePerpendicular.Location = new System.Drawing.Point(121, 8);
            this.chkHomePerpendicular.Name = "chkHomePerpendicular";
            this.chkHomePerpendicular.Size = new System.Drawing.Size(100, 23);
            this.chkHomePerpendicular.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkHomePerpendicular.TabIndex = 1;
            this.chkHomePerpendicular.TabStop = false;
            this.chkHomePerpendicular.Text = "Perpendicular";
            // 
            // chkQtyByDistance
            // 
            this.chkQtyByDistance.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkQtyByDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkQtyByDistance.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkQtyByDistance.Location = new System.Drawing.Point(577, 8);
            this.chkQtyByDistance.Name = "chkQtyByDistance";
            this.chkQtyByDistance.Size = new System.Drawing.Size(100, 23);
            this.chkQtyByDistance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkQtyByDistance.TabIndex = 5;
            this.chkQtyByDistance.TabStop = false;
            this.chkQtyByDistance.Text = "Dist./Qté.";
            // 
            // AutoMarkTypeOptionsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mainPanel);
            this.Name = "AutoMarkTypeOptionsControl";
            this.Size = new System.Drawing.Size(737, 571);
            ((System.ComponentModel.ISupportInitialize)(this.bsAutoMarkTypeOptions)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.gpOptionsPlateLocation.ResumeLayout(false);
            this.gpOptions.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.gpHanchPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsHanchLevelTypeCollection)).EndInit();
            this.gpOptionsHanchLocation.ResumeLayout(false);
            this.gpAutoMarkSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsColumnSheet2)).EndInit();
            this.gpLeftBorderLevel.ResumeLayout(false);
            this.gpLeftBorderLevel.PerformLayout();
            this.mainDisplayPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
