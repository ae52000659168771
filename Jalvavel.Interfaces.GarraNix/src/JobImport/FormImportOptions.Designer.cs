namespace Jalvavel.Interfaces.GarraNix.JobImport
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ValvoNia.Base.Enums;
    using Jalvavel.Forms.Data.Link;

    public class FormImportOptions : FormBaseImportOptions
    {
        #region Methods

        public FormImportOptions()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Fields

        private IContainer components;
        private LabelX lblFirstRowIndex;
        private LabelX lblNesting;
        private LabelX lblBarNumber;
        private LabelX lblProfile;
        private LabelX lblMaterial;
        private LabelX lblBarLength;
        public BindingSource bsOptions;
        private LabelX lblScrap;
        internal SpIntegerInput iiLigne;
        internal UnitPicker upImportUnit;
        internal GroupPanel grpBarColumnIndex;
        private SpIntegerInput iiNesting;
        private SpIntegerInput iiBarNumber;
        private SpIntegerInput iiProfile;
        private SpIntegerInput iiMaterial;
        private SpIntegerInput iiBarLength;
        private SpIntegerInput iiScrap;
        private LabelX lblFormat;
        private LabelX lblCSVSeparator;
        internal SpComboBox cbFormat;
        internal SPTextBox tbCSVSeparator;
        private SpIntegerInput iiRotation;
        private LabelX lblRotation;
        private SpIntegerInput iiBarQuantity;
        private LabelX lblBarQuantity;
        private SpIntegerInput iiWorkstation;
        private LabelX lblWorkstation;
        private PanelEx pnlTabControl;
        internal TabStrip tsPrincipal;
        internal TabItem tiBar;
        internal TabItem tiBackup;
        private PanelEx pnlBar;
        private PanelEx pnlBackup;
        internal PathTextBox tbBackupPath;
        internal LabelX lblBackupPath;
        private PanelEx pnlPart;
        internal GroupPanel grpPartColumnIndex;
        private LabelX lblPartRotation;
        private SpIntegerInput iiPartRotation;
        private LabelX lblPartQuantity;
        private LabelX lblPartLength;
        private SpIntegerInput iiProject;
        private LabelX lblPartName;
        private SpIntegerInput iiPartName;
        private LabelX lblProject;
        private SpIntegerInput iiPartLength;
        private SpIntegerInput iiPartQuantity;
        internal TabItem tiPart;
        private LabelX lblSC;
        private SpIntegerInput iiSC;
        private LabelX lblSRS;
        private LabelX lblSP;
        private SpIntegerInput iiSRS;
        private SpIntegerInput iiSP;
        private LabelX lblSL;
        private SpIntegerInput iiSL;

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.components = new Container();

            this.lblScrap = new LabelX();
            this.iiLigne = new SpIntegerInput();
            this.upImportUnit = new UnitPicker();
            this.bsOptions = new BindingSource(this.components);
            this.grpBarColumnIndex = new GroupPanel();
            this.iiNesting = new SpIntegerInput();
            this.iiBarNumber = new SpIntegerInput();
            this.iiProfile = new SpIntegerInput();
            this.iiMaterial = new SpIntegerInput();
            this.lblFirstRowIndex = new LabelX();
            this.lblNesting = new LabelX();
            this.lblBarNumber = new LabelX();
            this.lblProfile = new LabelX();
            this.lblMaterial = new LabelX();
            this.iiWorkstation = new SpIntegerInput();
            this.lblWorkstation = new LabelX();
            this.iiRotation = new SpIntegerInput();
            this.lblRotation = new LabelX();
            this.iiBarQuantity = new SpIntegerInput();
            this.lblBarQuantity = new LabelX();
            this.iiScrap = new SpIntegerInput();
            this.lblBarLength = new LabelX();
            this.iiBarLength = new SpIntegerInput();
            this.lblFormat = new LabelX();
            this.lblCSVSeparator = new LabelX();
            this.cbFormat = new SpComboBox();
            this.tbCSVSeparator = new SPTextBox();
            this.pnlTabControl = new PanelEx();
            this.pnlBackup = new PanelEx();
            this.tbBackupPath = new PathTextBox();
            this.lblBackupPath = new LabelX();
            this.pnlBar = new PanelEx();
            this.pnlPart = new PanelEx();
            this.grpPartColumnIndex = new GroupPanel();
            this.lblPartRotation = new LabelX();
            this.iiPartRotation = new SpIntegerInput();
            this.lblPartQuantity = new LabelX();
            this.lblPartLength = new LabelX();
            this.iiProject = new SpIntegerInput();
            this.lblPartName = new LabelX();
            this.iiPartName = new SpIntegerInput();
            this.lblProject = new LabelX();
            this.iiPartLength = new SpIntegerInput();
            this.iiPartQuantity = new SpIntegerInput();
            this.tsPrincipal = new TabStrip();
            this.tiBar = new TabItem(this.components);
            this.tiPart = new TabItem(this.components);
            this.tiBackup = new TabItem(this.components);
            this.iiSRS = new SpIntegerInput();
            this.iiSP = new SpIntegerInput();
            this.lblSL = new LabelX();
            this.iiSL = new SpIntegerInput();
            this.lblSRS = new LabelX();
            this.lblSP = new LabelX();
            this.lblSC = new LabelX();
            this.iiSC = new SpIntegerInput();
            ((ISupportInitialize)this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)this.iiLigne).BeginInit();
            ((ISupportInitialize)this.bsOptions).BeginInit();
            ((ISupportInitialize)this.iiNesting).BeginInit();
            ((ISupportInitialize)this.iiBarNumber).BeginInit();
            ((ISupportInitialize)this.iiProfile).BeginInit();
            ((ISupportInitialize)this.iiMaterial).BeginInit();
            this.grpBarColumnIndex.SuspendLayout();
            ((ISupportInitialize)this.iiWorkstation).BeginInit();
            ((ISupportInitialize)this.iiRotation).BeginInit();
            ((ISupportInitialize)this.iiBarQuantity).BeginInit();
            ((ISupportInitialize)this.iiScrap).BeginInit();
            ((ISupportInitialize)this.iiBarLength).BeginInit();
            this.pnlTabControl.SuspendLayout();
            this.pnlPart.SuspendLayout();
            this.grpPartColumnIndex.SuspendLayout();
            ((ISupportInitialize)this.iiPartRotation).BeginInit();
            ((ISupportInitialize)this.iiProject).BeginInit();
            ((ISupportInitialize)this.iiPartName).BeginInit();
            ((ISupportInitialize)this.iiPartLength).BeginInit();
            ((ISupportInitialize)this.iiPartQuantity).BeginInit();
            this.pnlBar.SuspendLayout();
            this.pnlBackup.SuspendLayout();
            ((ISupportInitialize)this.iiSRS).BeginInit();
            ((ISupportInitialize)this.iiSP).BeginInit();
            ((ISupportInitialize)this.iiSL).BeginInit();
            ((ISupportInitialize)this.iiSC).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new Point(0, 343);
            this.stateBar.Size = new Size(712, 42);
            // 
            // lblScrap
            // 
            //
            // 
            // 
            this.lblScrap.BackColor = Color.Transparent;
            this.lblScrap.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblScrap.Location = new Point(190, 70);
            this.lblScrap.Name = "lblScrap";
            this.lblScrap.Size = new Size(90, 18);
            this.lblScrap.TabIndex = 10;
            this.lblScrap.Text = "Criterium_RemainingLength";
            // 
            // iiLigne
            // 
            //
            // 
            // 
            this.iiLigne.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLigne.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiLigne.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiLigne.DataBindings.Add(new Binding("Value", this.bsOptions, "FirstRowIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiLigne.Location = new Point(160, 14);
            this.iiLigne.MinValue = 0;
            this.iiLigne.Name = "iiLigne";
            this.iiLigne.ShowUpDown = true;
            this.iiLigne.Size = new Size(56, 20);
            this.iiLigne.TabIndex = 1;
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new Binding("SP_Unite", this.bsOptions, "Unit", true, DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(348, 14);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = MeasurementType.None;
            this.upImportUnit.SP_Unite = Unite.Unitary;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 6;
            this.upImportUnit.Visible = false;
            // 
            // grpBarColumnIndex
            // 
            this.grpBarColumnIndex.CanvasColor = SystemColors.Control;
            this.grpBarColumnIndex.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.grpBarColumnIndex.Controls.Add(this.lblSC);
            this.grpBarColumnIndex.Controls.Add(this.iiSC);
            this.grpBarColumnIndex.Controls.Add(this.lblSRS);
            this.grpBarColumnIndex.Controls.Add(this.lblSP);
            this.grpBarColumnIndex.Controls.Add(this.iiSRS);
            this.grpBarColumnIndex.Controls.Add(this.iiSP);
            this.grpBarColumnIndex.Controls.Add(this.lblSL);
            this.grpBarColumnIndex.Controls.Add(this.iiSL);
            this.grpBarColumnIndex.Controls.Add(this.iiWorkstation);
            this.grpBarColumnIndex.Controls.Add(this.lblWorkstation);
            this.grpBarColumnIndex.Controls.Add(this.iiRotation);
            this.grpBarColumnIndex.Controls.Add(this.lblRotation);
            this.grpBarColumnIndex.Controls.Add(this.iiBarQuantity);
            this.grpBarColumnIndex.Controls.Add(this.lblBarQuantity);
            this.grpBarColumnIndex.Controls.Add(this.iiScrap);
            this.grpBarColumnIndex.Controls.Add(this.lblScrap);
            this.grpBarColumnIndex.Controls.Add(this.lblBarLength);
            this.grpBarColumnIndex.Controls.Add(this.iiBarLength);
            this.grpBarColumnIndex.Controls.Add(this.lblMaterial);
            this.grpBarColumnIndex.Controls.Add(this.lblProfile);
            this.grpBarColumnIndex.Controls.Add(this.iiNesting);
            this.grpBarColumnIndex.Controls.Add(this.lblBarNumber);
            this.grpBarColumnIndex.Controls.Add(this.iiBarNumber);
            this.grpBarColumnIndex.Controls.Add(this.lblNesting);
            this.grpBarColumnIndex.Controls.Add(this.iiProfile);
            this.grpBarColumnIndex.Controls.Add(this.iiMaterial);
            this.grpBarColumnIndex.DisabledBackColor = Color.Empty;
            this.grpBarColumnIndex.Dock = DockStyle.Fill;
            this.grpBarColumnIndex.Location = new Point(20, 20);
            this.grpBarColumnIndex.Name = "grpBarColumnIndex";
            this.grpBarColumnIndex.Size = new System.Drawing.Size(609, 186);
            // 
            // 
            // 
            this.grpBarColumnIndex.Style.BackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            this.grpBarColumnIndex.Style.BackColorGradientAngle = 90;
            this.grpBarColumnIndex.Style.BackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.grpBarColumnIndex.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderBottomWidth = 1;
            this.grpBarColumnIndex.Style.BorderColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.grpBarColumnIndex.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderLeftWidth = 1;
            this.grpBarColumnIndex.Style.BorderRight = eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderRightWidth = 1;
            this.grpBarColumnIndex.Style.BorderTop = eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderTopWidth = 1;
            this.grpBarColumnIndex.Style.CornerDiameter = 4;
            this.grpBarColumnIndex.Style.CornerType = eCornerType.Rounded;
            this.grpBarColumnIndex.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpBarColumnIndex.Style.TextColorSchemePart = eColorSchemePart.ItemText;
            this.grpBarColumnIndex.Style.TextLineAlignment = eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpBarColumnIndex.StyleMouseDown.CornerType = eCornerType.Square;
            // 
            // 
            // 
            this.grpBarColumnIndex.StyleMouseOver.CornerType = eCornerType.Square;
            this.grpBarColumnIndex.TabIndex = 0;
            this.grpBarColumnIndex.Text = "HeadMainPanel";
            // 
            // iiNesting
            // 
            //
            // 
            // 
            this.iiNesting.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiNesting.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiNesting.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiNesting.DataBindings.Add(new Binding("Value", this.bsOptions, "NestingIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiNesting.Location = new Point(122, 13);
            this.iiNesting.MinValue = -1;
            this.iiNesting.Name = "iiNesting";
            this.iiNesting.ShowUpDown = true;
            this.iiNesting.Size = new Size(56, 20);
            this.iiNesting.TabIndex = 1;
            // 
            // iiBarNumber
            // 
            //
            // 
            // 
            this.iiBarNumber.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiBarNumber.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiBarNumber.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiBarNumber.DataBindings.Add(new Binding("Value", this.bsOptions, "BarNumberIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarNumber.Location = new Point(122, 41);
            this.iiBarNumber.MinValue = -1;
            this.iiBarNumber.Name = "iiBarNumber";
            this.iiBarNumber.ShowUpDown = true;
            this.iiBarNumber.Size = new Size(56, 20);
            this.iiBarNumber.TabIndex = 3;
            // 
            // iiProfile
            // 
            //
            // 
            // 
            this.iiProfile.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiProfile.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiProfile.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiProfile.DataBindings.Add(new Binding("Value", this.bsOptions, "ProfileIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiProfile.Location = new Point(122, 69);
            this.iiProfile.MinValue = -1;
            this.iiProfile.Name = "iiProfile";
            this.iiProfile.ShowUpDown = true;
            this.iiProfile.Size = new Size(56, 20);
            this.iiProfile.TabIndex = 5;
            // 
            // iiMaterial
            // 
            //
            // 
            // 
            this.iiMaterial.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiMaterial.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiMaterial.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiMaterial.DataBindings.Add(new Binding("Value", this.bsOptions, "MaterialIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiMaterial.Location = new Point(286, 13);
            this.iiMaterial.MinValue = -1;
            this.iiMaterial.Name = "iiMaterial";
            this.iiMaterial.ShowUpDown = true;
            this.iiMaterial.Size = new Size(56, 20);
            this.iiMaterial.TabIndex = 7;
            // 
            // lblFirstRowIndex
            // 
            //
            // 
            this.lblFirstRowIndex.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblFirstRowIndex.Location = new Point(30, 11);
            this.lblFirstRowIndex.Name = "lblFirstRowIndex";
            this.lblFirstRowIndex.Size = new Size(100, 23);
            this.lblFirstRowIndex.TabIndex = 0;
            this.lblFirstRowIndex.Text = "Criterium_FirstRow";
            // 
            // lblNesting
            // 
            //
            // 
            // 
            this.lblNesting.BackColor = Color.Transparent;
            this.lblNesting.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblNesting.Location = new Point(15, 14);
            this.lblNesting.Name = "lblNesting";
            this.lblNesting.Size = new Size(90, 18);
            this.lblNesting.TabIndex = 0;
            this.lblNesting.Text = "ImportJobColumnNesting";
            // 
            // lblBarNumber
            // 
            //
            // 
            // 
            this.lblBarNumber.BackColor = Color.Transparent;
            this.lblBarNumber.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblBarNumber.Location = new Point(15, 42);
            this.lblBarNumber.Name = "lblBarNumber";
            this.lblBarNumber.Size = new Size(90, 18);
            this.lblBarNumber.TabIndex = 2;
            this.lblBarNumber.Text = "ImportJobColumnBarNumber";
            // 
            // lblProfile
            // 
            //
            // 
            // 
            this.lblProfile.BackColor = Color.Transparent;
            this.lblProfile.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblProfile.Location = new Point(15, 70);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new Size(90, 18);
            this.lblProfile.TabIndex = 4;
            this.lblProfile.Text = "ImportJobColumnProfile";
            // 
            // lblMaterial
            // 
            //
            // 
            // 
            this.lblMaterial.BackColor = Color.Transparent;
            this.lblMaterial.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMaterial.Location = new Point(190, 14);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new Size(90, 18);
            this.lblMaterial.TabIndex = 6;
            this.lblMaterial.Text = "ImportJobColumnMaterial";
            // 
            // iiWorkstation
            // 
            //
            // 
            // 
            this.iiWorkstation.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiWorkstation.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiWorkstation.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiWorkstation.DataBindings.Add(new Binding("Value", this.bsOptions, "WorkstationIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiWorkstation.Location = new Point(474, 69);
            this.iiWorkstation.MinValue = -1;
            this.iiWorkstation.Name = "iiWorkstation";
            this.iiWorkstation.ShowUpDown = true;
            this.iiWorkstation.Size = new Size(56, 20);
            this.iiWorkstation.TabIndex = 17;
            // 
            // lblWorkstation
            // 
            //
            // 
            // 
            this.lblWorkstation.BackColor = Color.Transparent;
            this.lblWorkstation.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblWorkstation.Location = new Point(363, 70);
            this.lblWorkstation.Name = "lblWorkstation";
            this.lblWorkstation.Size = new Size(100, 18);
            this.lblWorkstation.TabIndex = 16;
            this.lblWorkstation.Text = "Machine";
            // 
            // iiRotation
            // 
            //
            // 
            // 
            this.iiRotation.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiRotation.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiRotation.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiRotation.DataBindings.Add(new Binding("Value", this.bsOptions, "RotationIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiRotation.Location = new Point(474, 41);
            this.iiRotation.MinValue = -1;
            this.iiRotation.Name = "iiRotation";
            this.iiRotation.ShowUpDown = true;
            this.iiRotation.Size = new Size(56, 20);
            this.iiRotation.TabIndex = 15;
            // 
            // lblRotation
            // 
            //
            // 
            // 
            this.lblRotation.BackColor = Color.Transparent;
            this.lblRotation.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblRotation.Location = new Point(363, 42);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new Size(100, 18);
            this.lblRotation.TabIndex = 14;
            this.lblRotation.Text = "Criterium_Rotation";
            // 
            // iiBarQuantity
            // 
            //
            // 
            // 
            this.iiBarQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiBarQuantity.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiBarQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiBarQuantity.DataBindings.Add(new Binding("Value", this.bsOptions, "QuantityIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarQuantity.Location = new Point(474, 13);
            this.iiBarQuantity.MinValue = -1;
            this.iiBarQuantity.Name = "iiBarQuantity";
            this.iiBarQuantity.ShowUpDown = true;
            this.iiBarQuantity.Size = new Size(56, 20);
            this.iiBarQuantity.TabIndex = 13;
            // 
            // lblBarQuantity
            // 
            //
            // 
            // 
            this.lblBarQuantity.BackColor = Color.Transparent;
            this.lblBarQuantity.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblBarQuantity.Location = new Point(363, 14);
            this.lblBarQuantity.Name = "lblBarQuantity";
            this.lblBarQuantity.Size = new Size(90, 18);
            this.lblBarQuantity.TabIndex = 12;
            this.lblBarQuantity.Text = "Criterium_Quantity";
            // 
            // iiScrap
            // 
            //
            // 
            // 
            this.iiScrap.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiScrap.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiScrap.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiScrap.DataBindings.Add(new Binding("Value", this.bsOptions, "ScrapLengthIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiScrap.Location = new Point(286, 69);
            this.iiScrap.MinValue = -1;
            this.iiScrap.Name = "iiScrap";
            this.iiScrap.ShowUpDown = true;
            this.iiScrap.Size = new Size(56, 20);
            this.iiScrap.TabIndex = 11;
            // 
            // lblBarLength
            // 
            //
            // 
            // 
            this.lblBarLength.BackColor = Color.Transparent;
            this.lblBarLength.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblBarLength.Location = new Point(190, 42);
            this.lblBarLength.Name = "lblBarLength";
            this.lblBarLength.Size = new Size(90, 18);
            this.lblBarLength.TabIndex = 8;
            this.lblBarLength.Text = "Criterium_Length";
            // 
            // iiBarLength
            // 
            //
            // 
            // 
            this.iiBarLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiBarLength.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiBarLength.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiBarLength.DataBindings.Add(new Binding("Value", this.bsOptions, "BarLengthIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarLength.Location = new Point(286, 41);
            this.iiBarLength.MinValue = -1;
            this.iiBarLength.Name = "iiBarLength";
            this.iiBarLength.ShowUpDown = true;
            this.iiBarLength.Size = new Size(56, 20);
            this.iiBarLength.TabIndex = 9;
            // 
            // lblFormat
            // 
            //
            // 
            this.lblFormat.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblFormat.Location = new Point(30, 39);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new Size(100, 23);
            this.lblFormat.TabIndex = 2;
            this.lblFormat.Text = "ImportJobOptionsFormat";
            // 
            // lblCSVSeparator
            // 
            //
            // 
            // 
            this.lblCSVSeparator.BackColor = Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCSVSeparator.Location = new Point(353, 41);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new Size(90, 18);
            this.lblCSVSeparator.TabIndex = 7;
            this.lblCSVSeparator.Text = "ImportJobOptionsCSVSeparator";
            // 
            // cbFormat
            // 
            this.cbFormat.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new Point(160, 40);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new Size(130, 20);
            this.cbFormat.Style = eDotNetBarStyle.Office2007;
            this.cbFormat.TabIndex = 3;
            // 
            // tbCSVSeparator
            // 
            // 
            // 
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new Binding("Text", this.bsOptions, "CSVSeparator", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 8;
            this.tbCSVSeparator.TextAlign = HorizontalAlignment.Center;
            // 
            // pnlTabControl
            // 
            this.pnlTabControl.CanvasColor = SystemColors.Control;
            this.pnlTabControl.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.pnlTabControl.Controls.Add(this.pnlPart);
            this.pnlTabControl.Controls.Add(this.pnlBar);
            this.pnlTabControl.Controls.Add(this.pnlBackup);
            this.pnlTabControl.Controls.Add(this.tsPrincipal);
            this.pnlTabControl.DisabledBackColor = Color.Empty;
            this.pnlTabControl.Location = new Point(30, 79);
            this.pnlTabControl.Name = "pnlTabControl";
            this.pnlTabControl.Size = new Size(649, 248);
            // 
            // 
            // 
            this.pnlTabControl.Style.Alignment = StringAlignment.Center;
            this.pnlTabControl.Style.BackColor1.ColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.pnlTabControl.Style.BackColor2.ColorSchemePart = eColorSchemePart.ItemPressedBackground2;
            this.pnlTabControl.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.pnlTabControl.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.pnlTabControl.Style.GradientAngle = 90;
            this.pnlTabControl.TabIndex = 10;
            // 
            // pnlPart
            // 
            this.pnlPart.CanvasColor = SystemColors.Control;
            this.pnlPart.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.pnlPart.Controls.Add(this.grpPartColumnIndex);
            this.pnlPart.DisabledBackColor = Color.Empty;
            this.pnlPart.Dock = DockStyle.Fill;
            this.pnlPart.Location = new Point(0, 22);
            this.pnlPart.Name = "pnlPart";
            this.pnlPart.Padding = new Padding(20);
            this.pnlPart.Size = new Size(649, 226);
            // 
            // 
            // 
            this.pnlPart.Style.Alignment = StringAlignment.Center;
            this.pnlPart.Style.BackColor1.ColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.pnlPart.Style.BackColor2.ColorSchemePart = eColorSchemePart.ItemPressedBackground2;
            this.pnlPart.Style.Border = eBorderType.SingleLine;
            this.pnlPart.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.pnlPart.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.pnlPart.Style.GradientAngle = 90;
            this.pnlPart.TabIndex = 32;
            // 
            // grpPartColumnIndex
            // 
            this.grpPartColumnIndex.CanvasColor = SystemColors.Control;
            this.grpPartColumnIndex.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.grpPartColumnIndex.Controls.Add(this.lblPartRotation);
            this.grpPartColumnIndex.Controls.Add(this.iiPartRotation);
            this.grpPartColumnIndex.Controls.Add(this.lblPartQuantity);
            this.grpPartColumnIndex.Controls.Add(this.lblPartLength);
            this.grpPartColumnIndex.Controls.Add(this.iiProject);
            this.grpPartColumnIndex.Controls.Add(this.lblPartName);
            this.grpPartColumnIndex.Controls.Add(this.iiPartName);
            this.grpPartColumnIndex.Controls.Add(this.lblProject);
            this.grpPartColumnIndex.Controls.Add(this.iiPartLength);
            this.grpPartColumnIndex.Controls.Add(this.iiPartQuantity);
            this.grpPartColumnIndex.DisabledBackColor = Color.Empty;
            this.grpPartColumnIndex.Dock = DockStyle.Fill;
            this.grpPartColumnIndex.Location = new Point(20, 20);
            this.grpPartColumnIndex.Name = "grpPartColumnIndex";
            this.grpPartColumnIndex.Size = new Size(609, 186);
            // 
            // 
            // 
            this.grpPartColumnIndex.Style.BackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            this.grpPartColumnIndex.Style.BackColorGradientAngle = 90;
            this.grpPartColumnIndex.Style.BackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.grpPartColumnIndex.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpPartColumnIndex.Style.BorderBottomWidth = 1;
            this.grpPartColumnIndex.Style.BorderColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.grpPartColumnIndex.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpPartColumnIndex.Style.BorderLeftWidth = 1;
            this.grpPartColumnIndex.Style.BorderRight = eStyleBorderType.Solid;
            this.grpPartColumnIndex.Style.BorderRightWidth = 1;
            this.grpPartColumnIndex.Style.BorderTop = eStyleBorderType.Solid;
            this.grpPartColumnIndex.Style.BorderTopWidth = 1;
            this.grpPartColumnIndex.Style.CornerDiameter = 4;
            this.grpPartColumnIndex.Style.CornerType = eCornerType.Rounded;
            this.grpPartColumnIndex.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpPartColumnIndex.Style.TextColorSchemePart = eColorSchemePart.ItemText;
            this.grpPartColumnIndex.Style.TextLineAlignment = eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPartColumnIndex.StyleMouseDown.CornerType = eCornerType.Square;
            // 
            // 
            // 
            this.grpPartColumnIndex.StyleMouseOver.CornerType = eCornerType.Square;
            this.grpPartColumnIndex.TabIndex = 0;
            this.grpPartColumnIndex.Text = "HeadMainPanel";
            // 
            // lblPartRotation
            // 
            this.lblPartRotation.BackColor = Color.Transparent;
            this.lblPartRotation.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPartRotation.Location = new Point(190, 42);
            this.lblPartRotation.Name = "lblPartRotation";
            this.lblPartRotation.Size = new Size(90, 18);
            this.lblPartRotation.TabIndex = 8;
            this.lblPartRotation.Text = "Criterium_Rotation";
            // 
            // iiPartRotation
            // 
            //
            // 
            // 
            this.iiPartRotation.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPartRotation.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiPartRotation.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiPartRotation.DataBindings.Add(new Binding("Value", this.bsOptions, "RotationIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiPartRotation.Location = new Point(290, 41);
            this.iiPartRotation.MinValue = -1;
            this.iiPartRotation.Name = "iiPartRotation";
            this.iiPartRotation.ShowUpDown = true;
            this.iiPartRotation.Size = new Size(56, 20);
            this.iiPartRotation.TabIndex = 9;
            // 
            // lblPartQuantity
            // 
            //
            // 
            // 
            this.lblPartQuantity.BackColor = Color.Transparent;
            this.lblPartQuantity.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPartQuantity.Location = new Point(190, 14);
            this.lblPartQuantity.Name = "lblPartQuantity";
            this.lblPartQuantity.Size = new Size(90, 18);
            this.lblPartQuantity.TabIndex = 6;
            this.lblPartQuantity.Text = "Criterium_Quantity";
            // 
            // lblPartLength
            // 
            //
            // 
            // 
            this.lblPartLength.BackColor = Color.Transparent;
            this.lblPartLength.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPartLength.Location = new Point(15, 70);
            this.lblPartLength.Name = "lblPartLength";
            this.lblPartLength.Size = new Size(90, 18);
            this.lblPartLength.TabIndex = 4;
            this.lblPartLength.Text = "Criterium_Length";
            // 
            // iiProject
            // 
            //
            // 
            // 
            this.iiProject.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiProject.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiProject.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiProject.DataBindings.Add(new Binding("Value", this.bsOptions, "ProjectIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiProject.Location = new Point(122, 13);
            this.iiProject.MinValue = -1;
            this.iiProject.Name = "iiProject";
            this.iiProject.ShowUpDown = true;
            this.iiProject.Size = new Size(56, 20);
            this.iiProject.TabIndex = 1;
            // 
            // lblPartName
            // 
            //
            // 
            // 
            this.lblPartName.BackColor = Color.Transparent;
            this.lblPartName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPartName.Location = new Point(15, 42);
            this.lblPartName.Name = "lblPartName";
            this.lblPartName.Size = new Size(90, 18);
            this.lblPartName.TabIndex = 2;
            this.lblPartName.Text = "ImportJobColumnPartName";
            // 
            // iiPartName
            // 
            //
            // 
            // 
            this.iiPartName.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPartName.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiPartName.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiPartName.DataBindings.Add(new Binding("Value", this.bsOptions, "PartNameIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiPartName.Location = new Point(122, 41);
            this.iiPartName.MinValue = -1;
            this.iiPartName.Name = "iiPartName";
            this.iiPartName.ShowUpDown = true;
            this.iiPartName.Size = new Size(56, 20);
            this.iiPartName.TabIndex = 3;
            // 
            // lblProject
            // 
            //
            // 
            // 
            this.lblProject.BackColor = Color.Transparent;
            this.lblProject.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblProject.Location = new Point(15, 14);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new Size(90, 18);
            this.lblProject.TabIndex = 0;
            this.lblProject.Text = "ImportJobColumnProject";
            // 
            // iiPartLength
            // 
            //
            // 
            // 
            this.iiPartLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPartLength.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiPartLength.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiPartLength.DataBindings.Add(new Binding("Value", this.bsOptions, "PartLengthIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiPartLength.Location = new Point(122, 69);
            this.iiPartLength.MinValue = -1;
            this.iiPartLength.Name = "iiPartLength";
            this.iiPartLength.ShowUpDown = true;
            this.iiPartLength.Size = new Size(56, 20);
            this.iiPartLength.TabIndex = 5;
            // 
            // iiPartQuantity
            // 
            //
            // 
            // 
            this.iiPartQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPartQuantity.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiPartQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiPartQuantity.DataBindings.Add(new Binding("Value", this.bsOptions, "PartQuantityIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiPartQuantity.Location = new Point(290, 13);
            this.iiPartQuantity.MinValue = -1;
            this.iiPartQuantity.Name = "iiPartQuantity";
            this.iiPartQuantity.ShowUpDown = true;
            this.iiPartQuantity.Size = new Size(56, 20);
            this.iiPartQuantity.TabIndex = 7;
            // 
            // pnlBar
            // 
            this.pnlBar.CanvasColor = SystemColors.Control;
            this.pnlBar.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.pnlBar.Controls.Add(this.grpBarColumnIndex);
            this.pnlBar.DisabledBackColor = Color.Empty;
            this.pnlBar.Dock = DockStyle.Fill;
            this.pnlBar.Location = new Point(0, 22);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Padding = new Padding(20);
            this.pnlBar.Size = new Size(649, 226);
            // 
            // 
            // 
            this.pnlBar.Style.Alignment = StringAlignment.Center;
            this.pnlBar.Style.BackColor1.ColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.pnlBar.Style.BackColor2.ColorSchemePart = eColorSchemePart.ItemPressedBackground2;
            this.pnlBar.Style.Border = eBorderType.SingleLine;
            this.pnlBar.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.pnlBar.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.pnlBar.Style.GradientAngle = 90;
            this.pnlBar.TabIndex = 31;
            // 
            // pnlBackup
            // 
            this.pnlBackup.CanvasColor = SystemColors.Control;
            this.pnlBackup.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.pnlBackup.Controls.Add(this.tbBackupPath);
            this.pnlBackup.Controls.Add(this.lblBackupPath);
            this.pnlBackup.DisabledBackColor = Color.Empty;
            this.pnlBackup.Dock = DockStyle.Fill;
            this.pnlBackup.Location = new Point(0, 22);
            this.pnlBackup.Name = "pnlBackup";
            this.pnlBackup.Size = new Size(649, 226);
            // 
            // 
            // 
            this.pnlBackup.Style.Alignment = StringAlignment.Center;
            this.pnlBackup.Style.BackColor1.ColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.pnlBackup.Style.BackColor2.ColorSchemePart = eColorSchemePart.ItemPressedBackground2;
            this.pnlBackup.Style.Border = eBorderType.SingleLine;
            this.pnlBackup.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.pnlBackup.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.pnlBackup.Style.GradientAngle = 90;
            this.pnlBackup.TabIndex = 30;
            // 
            // tbBackupPath
            // 
            // 
            // 
            // 
            this.tbBackupPath.BackgroundStyle.Class = "TextBoxBorder";
            this.tbBackupPath.BackgroundStyle.CornerType = eCornerType.Square;
            this.tbBackupPath.DataBindings.Add(new Binding("Text", this.bsOptions, "BackupPath", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbBackupPath.Location = new Point(21, 40);
            this.tbBackupPath.Name = "tbBackupPath";
            this.tbBackupPath.Size = new Size(514, 20);
            this.tbBackupPath.TabIndex = 0;
            this.tbBackupPath.Text = "";
            this.tbBackupPath.ValidateOnValidPath = true;
            // 
            // lblBackupPath
            // 
            //
            // 
            // 
            this.lblBackupPath.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblBackupPath.Location = new Point(21, 19);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new Size(200, 15);
            this.lblBackupPath.TabIndex = 9;
            this.lblBackupPath.Text = "ImportJobOptionsBackupPath";
            // 
            // tsPrincipal
            // 
            this.tsPrincipal.AutoSelectAttachedControl = true;
            this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
            {
                new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0f),
                new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45f),
                new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45f),
                new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1f)
            });
            this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
            {
                new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0f),
                new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45f),
                new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45f),
                new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1f)
            });
            this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
            {
                new BackgroundColorBlend(Color.White, 0f),
                new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
                new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
                new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1f)
            });
            this.tsPrincipal.ColorScheme.TabBackground = Color.Transparent;
            this.tsPrincipal.ColorScheme.TabBackground2 = Color.Transparent;
            this.tsPrincipal.CanReorderTabs = false;
            this.tsPrincipal.CloseButtonVisible = false;
            this.tsPrincipal.Cursor = Cursors.Default;
            this.tsPrincipal.Dock = DockStyle.Top;
            this.tsPrincipal.Location = new Point(0, 0);
            this.tsPrincipal.Name = "tsPrincipal";
            this.tsPrincipal.SelectedTab = this.tiBar;
            this.tsPrincipal.SelectedTabFont = new Font("孩子", 8.25f, FontStyle.Bold);
            this.tsPrincipal.Size = new Size(649, 22);
            this.tsPrincipal.Style = eTabStripStyle.Office2007Dock;
            this.tsPrincipal.TabAlignment = eTabStripAlignment.Left;
            this.tsPrincipal.TabIndex = 8;
            this.tsPrincipal.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
            this.tsPrincipal.Tabs.Add(this.tiBar);
            this.tsPrincipal.Tabs.Add(this.tiPart);
            this.tsPrincipal.Tabs.Add(this.tiBackup);
            // 
            // tiBar
            // 
            this.tiBar.AttachedControl = this.pnlBar;
            this.tiBar.Name = "tiBar";
            this.tiBar.Text = "Criterium_Bar";
            // 
            // tiPart
            // 
            this.tiPart.AttachedControl = this.pnlPart;
            this.tiPart.Name = "tiPart";
            this.tiPart.Text = "Criterium_Part";
            // 
            // tiBackup
            // 
            this.tiBackup.AttachedControl = this.pnlBackup;
            this.tiBackup.Name = "tiBackup";
            this.tiBackup.Text = "ImportJobOptionsBackup";
            this.tiBackup.Visible = false;
            // 
            // lblSC
            // 
            //
            // 
            // 
            this.lblSC.BackColor = Color.Transparent;
            this.lblSC.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSC.Location = new Point(363, 97);
            this.lblSC.Name = "lblSC";
            this.lblSC.Size = new Size(100, 18);
            this.lblSC.TabIndex = 22;
            this.lblSC.Text = "Criterium_SC";
            // 
            // iiSC
            // 
            //
            // 
            // 
            this.iiSC.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSC.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiSC.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiSC.DataBindings.Add(new Binding("Value", this.bsOptions, "SCIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiSC.Location = new Point(474, 96);
            this.iiSC.MinValue = -1;
            this.iiSC.Name = "iiSC";
            this.iiSC.ShowUpDown = true;
            this.iiSC.Size = new Size(56, 20);
            this.iiSC.TabIndex = 23;
            // 
            // lblSRS
            // 
            //
            // 
            // 
            this.lblSRS.BackColor = Color.Transparent;
            this.lblSRS.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSRS.Location = new Point(15, 122);
            this.lblSRS.Name = "lblSRS";
            this.lblSRS.Size = new Size(100, 18);
            this.lblSRS.TabIndex = 24;
            this.lblSRS.Text = "Criterium_SRS";
            // 
            // lblSP
            // 
            //
            // 
            // 
            this.lblSP.BackColor = Color.Transparent;
            this.lblSP.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSP.Location = new Point(190, 96);
            this.lblSP.Name = "lblSP";
            this.lblSP.Size = new Size(90, 18);
            this.lblSP.TabIndex = 20;
            this.lblSP.Text = "Criterium_SP";
            // 
            // iiSRS
            // 
            //
            // 
            // 
            this.iiSRS.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSRS.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiSRS.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiSRS.DataBindings.Add(new Binding("Value", this.bsOptions, "SRSIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiSRS.Location = new Point(122, 121);
            this.iiSRS.MinValue = -1;
            this.iiSRS.Name = "iiSRS";
            this.iiSRS.ShowUpDown = true;
            this.iiSRS.Size = new Size(56, 20);
            this.iiSRS.TabIndex = 25;
            // 
            // iiSP
            // 
            //
            // 
            // 
            this.iiSP.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSP.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiSP.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiSP.DataBindings.Add(new Binding("Value", this.bsOptions, "SPIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiSP.Location = new Point(286, 95);
            this.iiSP.MinValue = -1;
            this.iiSP.Name = "iiSP";
            this.iiSP.ShowUpDown = true;
            this.iiSP.Size = new Size(56, 20);
            this.iiSP.TabIndex = 21;
            // 
            // lblSL
            // 
            //
            // 
            // 
            this.lblSL.BackColor = Color.Transparent;
            this.lblSL.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSL.Location = new Point(15, 96);
            this.lblSL.Name = "lblSL";
            this.lblSL.Size = new Size(90, 18);
            this.lblSL.TabIndex = 18;
            this.lblSL.Text = "Criterium_SL";
            // 
            // iiSL
            // 
            //
            // 
            // 
            this.iiSL.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSL.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiSL.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiSL.DataBindings.Add(new Binding("Value", this.bsOptions, "SLIndex", true, DataSourceUpdateMode.OnPropertyChanged));
            this.iiSL.Location = new Point(122, 95);
            this.iiSL.MinValue = -1;
            this.iiSL.Name = "iiSL";
            this.iiSL.ShowUpDown = true;
            this.iiSL.Size = new Size(56, 20);
            this.iiSL.TabIndex = 19;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(712, 385);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.pnlPrincipal.Controls.Add(this.pnlTabControl);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Controls.Add(this.lblFirstRowIndex);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.iiLigne);
            this.pnlPrincipal.Size = new Size(712, 343);
            this.pnlPrincipal.TabIndex = 0;
            this.pnlPrincipal.Controls.Add(this.lblFormat);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left |
                                                 eBorderSide.Right |
                                                 eBorderSide.Top;
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.ItemPressedBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            ((ISupportInitialize)this.stateBar).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)this.iiLigne).EndInit();
            ((ISupportInitialize)this.bsOptions).EndInit();
            ((ISupportInitialize)this.iiNesting).EndInit();
            ((ISupportInitialize)this.iiBarNumber).EndInit();
            ((ISupportInitialize)this.iiProfile).EndInit();
            ((ISupportInitialize)this.iiMaterial).EndInit();
            this.grpBarColumnIndex.ResumeLayout(false);
            ((ISupportInitialize)this.iiWorkstation).EndInit();
            ((ISupportInitialize)this.iiRotation).EndInit();
            ((ISupportInitialize)this.iiBarQuantity).EndInit();
            ((ISupportInitialize)this.iiScrap).EndInit();
            ((ISupportInitialize)this.iiBarLength).EndInit();
            this.pnlTabControl.ResumeLayout(false);
            this.pnlPart.ResumeLayout(false);
            this.grpPartColumnIndex.ResumeLayout(false);
            ((ISupportInitialize)this.iiPartRotation).EndInit();
            ((ISupportInitialize)this.iiProject).EndInit();
            ((ISupportInitialize)this.iiPartName).EndInit();
            ((ISupportInitialize)this.iiPartLength).EndInit();
            ((ISupportInitialize)this.iiPartQuantity).EndInit();
            this.pnlBar.ResumeLayout(false);
            this.pnlBackup.ResumeLayout(false);
            ((ISupportInitialize)this.iiSRS).EndInit();
            ((ISupportInitialize)this.iiSP).EndInit();
            ((ISupportInitialize)this.iiSL).EndInit();
            ((ISupportInitialize)this.iiSC).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
