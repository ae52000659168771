using System;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Job.Standard.Import
{
    public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        #region property

        internal SpIntegerInput iiLigne;
        internal SpIntegerInput iiMefName;
        internal SpIntegerInput iiProject;
        internal SpIntegerInput iiDrawing;
        internal SpIntegerInput iiAssembly;
        internal SpIntegerInput iiPart;
        internal SpIntegerInput iiPartQuantity;

        internal SpIntegerInput iiMaterial;
        internal SpIntegerInput iiBarQuantity;
        internal SpIntegerInput iiTreatment;
        internal SpIntegerInput iiWorkstation;
        internal SpIntegerInput iiNestedQuantity;
        internal SpIntegerInput iiProfile;
        internal SpIntegerInput iiWidth;
        internal SpIntegerInput iiBarLength;
        internal SpIntegerInput iiBarType;
        internal SpIntegerInput iiBarNumber;
        internal SpIntegerInput iiNestingNumber;
        internal SpIntegerInput iiLineType;

        internal UnitPicker upImportUnit;

        internal DevComponents.DotNetBar.Controls.GroupPanel grpBarColumnIndex;

        internal SpComboBox cbFormat;
        internal SPTextBox tbCSVSeparator;
        internal SPTextBox tbComposition;
        internal SPTextBox tbBar;

        internal ElnoRa.PathTextBox tbBackupPath;
        internal DevComponents.DotNetBar.LabelX lblBackupPath;

        internal ErrorProvider errorProvider;
        internal SpIntegerInput iiComment2;
        internal SpIntegerInput iiComment1;
        internal System.Windows.Forms.ToolTip toolTipMgr;
        internal SpIntegerInput iiDescription;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkIncreaseProjectQty;
        public System.Windows.Forms.BindingSource bsOptions;

        #endregion

        #region variable

        private System.ComponentModel.IContainer components = null;

        private LabelX aa;
        private DevComponents.DotNetBar.LabelX lblMefName;
        private DevComponents.DotNetBar.LabelX lblProject;
        private DevComponents.DotNetBar.LabelX lblDrawing;
        private DevComponents.DotNetBar.LabelX lblAssembly;
        private DevComponents.DotNetBar.LabelX lblPart;
        private DevComponents.DotNetBar.LabelX ab;
        private DevComponents.DotNetBar.LabelX ac;
        private DevComponents.DotNetBar.LabelX lblCSVSeparator;
        private DevComponents.DotNetBar.LabelX lblMaterial;
        private DevComponents.DotNetBar.LabelX lblBarQuantity;
        private DevComponents.DotNetBar.LabelX lblTreatment;
        private DevComponents.DotNetBar.PanelEx ad;
        internal DevComponents.DotNetBar.TabStrip tsPrincipal;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiBackup;
        private DevComponents.DotNetBar.PanelEx ae;
        private DevComponents.DotNetBar.PanelEx af;
        private DevComponents.DotNetBar.LabelX lblWorkstation;
        private DevComponents.DotNetBar.LabelX lblPartQuantity;
        private DevComponents.DotNetBar.LabelX lblProfile;
        private DevComponents.DotNetBar.LabelX lblWidth;
        private DevComponents.DotNetBar.LabelX lblBarLength;
        private DevComponents.DotNetBar.LabelX lblBarType;
        private DevComponents.DotNetBar.LabelX lblBarNumber;
        private DevComponents.DotNetBar.LabelX lblNestingNumber;
        private DevComponents.DotNetBar.LabelX lblLineType;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpType;
        private DevComponents.DotNetBar.LabelX lblComposition;
        private DevComponents.DotNetBar.LabelX lblBarLineType;
        private DevComponents.DotNetBar.LabelX lblComment2;
        private DevComponents.DotNetBar.LabelX lblComment1;
        private DevComponents.DotNetBar.LabelX labelX1;

        #endregion

        public FormImportOptions()
            : base()
        {
            this.InitializeComponent();
        }

        #region methods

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
            this.iiLigne = new SpIntegerInput();
            this.iiMefName = new SpIntegerInput();
            this.iiProject = new SpIntegerInput();
            this.iiDrawing = new SpIntegerInput();
            this.iiAssembly = new SpIntegerInput();
            this.aa = new DevComponents.DotNetBar.LabelX();
            this.lblMefName = new DevComponents.DotNetBar.LabelX();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.lblDrawing = new DevComponents.DotNetBar.LabelX();
            this.lblAssembly = new DevComponents.DotNetBar.LabelX();
            this.grpBarColumnIndex = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.iiDescription = new SpIntegerInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.iiComment2 = new SpIntegerInput();
            this.lblComment2 = new DevComponents.DotNetBar.LabelX();
            this.lblComment1 = new DevComponents.DotNetBar.LabelX();
            this.iiComment1 = new SpIntegerInput();
            this.iiWorkstation = new SpIntegerInput();
            this.lblWorkstation = new DevComponents.DotNetBar.LabelX();
            this.iiNestedQuantity = new SpIntegerInput();
            this.lblPartQuantity = new DevComponents.DotNetBar.LabelX();
            this.iiProfile = new SpIntegerInput();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.iiWidth = new SpIntegerInput();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.iiBarLength = new SpIntegerInput();
            this.lblBarLength = new DevComponents.DotNetBar.LabelX();
            this.iiBarType = new SpIntegerInput();
            this.lblBarType = new DevComponents.DotNetBar.LabelX();
            this.iiBarNumber = new SpIntegerInput();
            this.lblBarNumber = new DevComponents.DotNetBar.LabelX();
            this.iiNestingNumber = new SpIntegerInput();
            this.lblNestingNumber = new DevComponents.DotNetBar.LabelX();
            this.iiLineType = new SpIntegerInput();
            this.lblLineType = new DevComponents.DotNetBar.LabelX();
            this.iiTreatment = new SpIntegerInput();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.iiMaterial = new SpIntegerInput();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.iiBarQuantity = new SpIntegerInput();
            this.lblBarQuantity = new DevComponents.DotNetBar.LabelX();
            this.iiPartQuantity = new SpIntegerInput();
            this.ab = new DevComponents.DotNetBar.LabelX();
            this.lblPart = new DevComponents.DotNetBar.LabelX();
            this.iiPart = new SpIntegerInput();
            this.ad = new DevComponents.DotNetBar.PanelEx();
            this.ae = new DevComponents.DotNetBar.PanelEx();
            this.grpType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblComposition = new DevComponents.DotNetBar.LabelX();
            this.tbComposition = new ElnoRa.SPTextBox();
            this.lblBarLineType = new DevComponents.DotNetBar.LabelX();
            this.tbBar = new ElnoRa.SPTextBox();
            this.af = new DevComponents.DotNetBar.PanelEx();
            this.tbBackupPath = new ElnoRa.PathTextBox();
            this.lblBackupPath = new DevComponents.DotNetBar.LabelX();
            this.tsPrincipal = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiBackup = new DevComponents.DotNetBar.TabItem(this.components);
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            this.ac = new DevComponents.DotNetBar.LabelX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.errorProvider = new ElnoRa.ErrorProvider(this.components);
            this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
            this.chkIncreaseProjectQty = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLigne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMefName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).BeginInit();
            this.grpBarColumnIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWorkstation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNestedQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNestingNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLineType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiTreatment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPart)).BeginInit();
            this.ad.SuspendLayout();
            this.ae.SuspendLayout();
            this.grpType.SuspendLayout();
            this.af.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();

            // 
            // pnlPrincipal
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 534);
            this.stateBar.Size = new System.Drawing.Size(714, 42);
            this.pnlPrincipal.Controls.Add(this.chkIncreaseProjectQty);
            this.pnlPrincipal.Controls.Add(this.ad);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.ac);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Controls.Add(this.aa);
            this.pnlPrincipal.Controls.Add(this.iiLigne);
            this.pnlPrincipal.Size = new System.Drawing.Size(714, 534);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            // 
            // iiLigne
            // 
            // 
            // 
            // 
            this.iiLigne.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLigne.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLigne.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVLaunchLine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLigne.Location = new System.Drawing.Point(160, 14);
            this.iiLigne.LockUpdateCheckedObject = true;
            this.iiLigne.MinValue = 0;
            this.iiLigne.Name = "iiLigne";
            this.iiLigne.ShowUpDown = true;
            this.iiLigne.Size = new System.Drawing.Size(56, 20);
            this.iiLigne.TabIndex = 0;


            // 
            // iiMefName
            // 
            // 
            // 
            // 
            this.iiMefName.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiMefName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiMefName.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiMefName.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnMEFName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiMefName.Location = new System.Drawing.Point(122, 26);
            this.iiMefName.LockUpdateCheckedObject = true;
            this.iiMefName.MinValue = -1;
            this.iiMefName.Name = "iiMefName";
            this.iiMefName.ShowUpDown = true;
            this.iiMefName.Size = new System.Drawing.Size(56, 20);
            this.iiMefName.TabIndex = 1;


            // 
            // iiProject
            // 
            // 
            // 
            // 
            this.iiProject.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiProject.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiProject.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnProject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiProject.Location = new System.Drawing.Point(122, 53);
            this.iiProject.LockUpdateCheckedObject = true;
            this.iiProject.MinValue = -1;
            this.iiProject.Name = "iiProject";
            this.iiProject.ShowUpDown = true;
            this.iiProject.Size = new System.Drawing.Size(56, 20);
            this.iiProject.TabIndex = 3;


            // 
            // iiDrawing
            // 
            // 
            // 
            // 
            this.iiDrawing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDrawing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDrawing.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnDrawing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiDrawing.Location = new System.Drawing.Point(122, 80);
            this.iiDrawing.LockUpdateCheckedObject = true;
            this.iiDrawing.MinValue = -1;
            this.iiDrawing.Name = "iiDrawing";
            this.iiDrawing.ShowUpDown = true;
            this.iiDrawing.Size = new System.Drawing.Size(56, 20);
            this.iiDrawing.TabIndex = 5;


            // 
            // iiAssembly
            // 
            // 
            // 
            // 
            this.iiAssembly.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAssembly.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAssembly.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnAssembly", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiAssembly.Location = new System.Drawing.Point(122, 107);
            this.iiAssembly.LockUpdateCheckedObject = true;
            this.iiAssembly.MinValue = -1;
            this.iiAssembly.Name = "iiAssembly";
            this.iiAssembly.ShowUpDown = true;
            this.iiAssembly.Size = new System.Drawing.Size(56, 20);
            this.iiAssembly.TabIndex = 7;


            // 
            // aa
            // 
            this.aa.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aa.Location = new System.Drawing.Point(30, 11);
            this.aa.Name = "aa";
            this.aa.Size = new System.Drawing.Size(100, 23);
            this.aa.TabIndex = 0;
            this.aa.Text = "<b><u>Fichier CSV</u></b>";


            // 
            // lblMefName
            // 
            this.lblMefName.BackColor = System.Drawing.Color.Transparent;
            this.lblMefName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMefName.Location = new System.Drawing.Point(15, 27);
            this.lblMefName.Name = "lblMefName";
            this.lblMefName.Size = new System.Drawing.Size(100, 18);
            this.lblMefName.TabIndex = 0;
            this.lblMefName.Text = "<b>Mef name</b>";


            // 
            // lblProject
            // 
            this.lblProject.BackColor = System.Drawing.Color.Transparent;
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(15, 54);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(90, 18);
            this.lblProject.TabIndex = 2;
            this.lblProject.Text = "<b>Projet</b>";


            // 
            // lblDrawing
            // 
            this.lblDrawing.BackColor = System.Drawing.Color.Transparent;
            this.lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawing.Location = new System.Drawing.Point(15, 81);
            this.lblDrawing.Name = "lblDrawing";
            this.lblDrawing.Size = new System.Drawing.Size(90, 18);
            this.lblDrawing.TabIndex = 4;
            this.lblDrawing.Text = "<b>Plan</b>";


            // 
            // lblAssembly
            // 
            this.lblAssembly.BackColor = System.Drawing.Color.Transparent;
            this.lblAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAssembly.Location = new System.Drawing.Point(15, 108);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.Size = new System.Drawing.Size(90, 18);
            this.lblAssembly.TabIndex = 6;
            this.lblAssembly.Text = "<b>Ensemble</b>";


            // 
            // grpBarColumnIndex
            // 
            this.grpBarColumnIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpBarColumnIndex.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpBarColumnIndex.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpBarColumnIndex.Controls.Add(this.iiDescription);
            this.grpBarColumnIndex.Controls.Add(this.labelX1);
            this.grpBarColumnIndex.Controls.Add(this.iiComment2);
            this.grpBarColumnIndex.Controls.Add(this.lblComment2);
            this.grpBarColumnIndex.Controls.Add(this.lblComment1);
            this.grpBarColumnIndex.Controls.Add(this.iiComment1);
            this.grpBarColumnIndex.Controls.Add(this.iiWorkstation);
            this.grpBarColumnIndex.Controls.Add(this.lblWorkstation);
            this.grpBarColumnIndex.Controls.Add(this.iiNestedQuantity);
            this.grpBarColumnIndex.Controls.Add(this.lblPartQuantity);
            this.grpBarColumnIndex.Controls.Add(this.iiProfile);
            this.grpBarColumnIndex.Controls.Add(this.lblProfile);
            this.grpBarColumnIndex.Controls.Add(this.iiWidth);
            this.grpBarColumnIndex.Controls.Add(this.lblWidth);
            this.grpBarColumnIndex.Controls.Add(this.iiBarLength);
            this.grpBarColumnIndex.Controls.Add(this.lblBarLength);
            this.grpBarColumnIndex.Controls.Add(this.iiBarType);
            this.grpBarColumnIndex.Controls.Add(this.lblBarType);
            this.grpBarColumnIndex.Controls.Add(this.iiBarNumber);
            this.grpBarColumnIndex.Controls.Add(this.lblBarNumber);
            this.grpBarColumnIndex.Controls.Add(this.iiNestingNumber);
            this.grpBarColumnIndex.Controls.Add(this.lblNestingNumber);
            this.grpBarColumnIndex.Controls.Add(this.iiLineType);
            this.grpBarColumnIndex.Controls.Add(this.lblLineType);
            this.grpBarColumnIndex.Controls.Add(this.iiTreatment);
            this.grpBarColumnIndex.Controls.Add(this.lblTreatment);
            this.grpBarColumnIndex.Controls.Add(this.iiMaterial);
            this.grpBarColumnIndex.Controls.Add(this.lblMaterial);
            this.grpBarColumnIndex.Controls.Add(this.iiBarQuantity);
            this.grpBarColumnIndex.Controls.Add(this.lblBarQuantity);
            this.grpBarColumnIndex.Controls.Add(this.iiPartQuantity);
            this.grpBarColumnIndex.Controls.Add(this.ab);
            this.grpBarColumnIndex.Controls.Add(this.lblPart);
            this.grpBarColumnIndex.Controls.Add(this.iiPart);
            this.grpBarColumnIndex.Controls.Add(this.lblAssembly);
            this.grpBarColumnIndex.Controls.Add(this.lblDrawing);
            this.grpBarColumnIndex.Controls.Add(this.iiMefName);
            this.grpBarColumnIndex.Controls.Add(this.lblProject);
            this.grpBarColumnIndex.Controls.Add(this.iiProject);
            this.grpBarColumnIndex.Controls.Add(this.lblMefName);
            this.grpBarColumnIndex.Controls.Add(this.iiDrawing);
            this.grpBarColumnIndex.Controls.Add(this.iiAssembly);
            this.grpBarColumnIndex.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpBarColumnIndex.Location = new System.Drawing.Point(20, 20);
            this.grpBarColumnIndex.Name = "grpBarColumnIndex";
            this.grpBarColumnIndex.Size = new System.Drawing.Size(611, 251);
            // 
            // 
            // 
            this.grpBarColumnIndex.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpBarColumnIndex.Style.BackColorGradientAngle = 90;
            this.grpBarColumnIndex.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpBarColumnIndex.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderBottomWidth = 1;
            this.grpBarColumnIndex.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpBarColumnIndex.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderLeftWidth = 1;
            this.grpBarColumnIndex.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderRightWidth = 1;
            this.grpBarColumnIndex.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBarColumnIndex.Style.BorderTopWidth = 1;
            this.grpBarColumnIndex.Style.CornerDiameter = 4;
            this.grpBarColumnIndex.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpBarColumnIndex.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpBarColumnIndex.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpBarColumnIndex.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpBarColumnIndex.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpBarColumnIndex.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBarColumnIndex.TabIndex = 1;
            this.grpBarColumnIndex.Text = "File column Index";


            // 
            // iiDescription
            // 
            // 
            // 
            // 
            this.iiDescription.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDescription.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDescription.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnComment3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiDescription.Location = new System.Drawing.Point(515, 188);
            this.iiDescription.LockUpdateCheckedObject = true;
            this.iiDescription.MinValue = -1;
            this.iiDescription.Name = "iiDescription";
            this.iiDescription.ShowUpDown = true;
            this.iiDescription.Size = new System.Drawing.Size(56, 20);
            this.iiDescription.TabIndex = 41;


            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(404, 189);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(100, 18);
            this.labelX1.TabIndex = 40;
            this.labelX1.Text = "<b>Description</b>";


            //
            // iiComment2
            // 
            // 
            // 
            // 
            this.iiComment2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiComment2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiComment2.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnComment2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiComment2.Location = new System.Drawing.Point(321, 187);
            this.iiComment2.LockUpdateCheckedObject = true;
            this.iiComment2.MinValue = -1;
            this.iiComment2.Name = "iiComment2";
            this.iiComment2.ShowUpDown = true;
            this.iiComment2.Size = new System.Drawing.Size(56, 20);
            this.iiComment2.TabIndex = 27;


            // 
            // lblComment2
            // 
            this.lblComment2.BackColor = System.Drawing.Color.Transparent;
            this.lblComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment2.Location = new System.Drawing.Point(210, 188);
            this.lblComment2.Name = "lblComment2";
            this.lblComment2.Size = new System.Drawing.Size(90, 18);
            this.lblComment2.TabIndex = 26;
            this.lblComment2.Text = "<b>Commentaire 2</b>";


            // 
            // lblComment1
            // 
            this.lblComment1.BackColor = System.Drawing.Color.Transparent;
            this.lblComment1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment1.Location = new System.Drawing.Point(15, 187);
            this.lblComment1.Name = "lblComment1";
            this.lblComment1.Size = new System.Drawing.Size(90, 18);
            this.lblComment1.TabIndex = 12;
            this.lblComment1.Text = "<b>Commentaire 1</b>";


            // 
            // iiComment1
            // 
            // 
            // 
            // 
            this.iiComment1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiComment1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiComment1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiComment1.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnComment1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiComment1.Location = new System.Drawing.Point(122, 186);
            this.iiComment1.LockUpdateCheckedObject = true;
            this.iiComment1.MinValue = -1;
            this.iiComment1.Name = "iiComment1";
            this.iiComment1.ShowUpDown = true;
            this.iiComment1.Size = new System.Drawing.Size(56, 20);
            this.iiComment1.TabIndex = 13;


            // 
            // iiWorkstation
            // 
            // 
            // 
            // 
            this.iiWorkstation.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiWorkstation.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiWorkstation.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnWorkstation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWorkstation.Location = new System.Drawing.Point(515, 161);
            this.iiWorkstation.LockUpdateCheckedObject = true;
            this.iiWorkstation.MinValue = -1;
            this.iiWorkstation.Name = "iiWorkstation";
            this.iiWorkstation.ShowUpDown = true;
            this.iiWorkstation.Size = new System.Drawing.Size(56, 20);
            this.iiWorkstation.TabIndex = 39;


            // 
            // lblWorkstation
            // 
            this.lblWorkstation.BackColor = System.Drawing.Color.Transparent;
            this.lblWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWorkstation.Location = new System.Drawing.Point(404, 162);
            this.lblWorkstation.Name = "lblWorkstation";
            this.lblWorkstation.Size = new System.Drawing.Size(100, 18);
            this.lblWorkstation.TabIndex = 38;
            this.lblWorkstation.Text = "<b>Poste de travail</b>";


            // 
            // iiNestedQuantity
            // 
            // 
            // 
            // 
            this.iiNestedQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiNestedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiNestedQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiNestedQuantity.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnNestedPartQty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiNestedQuantity.Location = new System.Drawing.Point(515, 134);
            this.iiNestedQuantity.LockUpdateCheckedObject = true;
            this.iiNestedQuantity.MinValue = -1;
            this.iiNestedQuantity.Name = "iiNestedQuantity";
            this.iiNestedQuantity.ShowUpDown = true;
            this.iiNestedQuantity.Size = new System.Drawing.Size(56, 20);
            this.iiNestedQuantity.TabIndex = 37;


            // 
            // lblPartQuantity
            // 
            this.lblPartQuantity.BackColor = System.Drawing.Color.Transparent;
            this.lblPartQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartQuantity.Location = new System.Drawing.Point(404, 135);
            this.lblPartQuantity.Name = "lblPartQuantity";
            this.lblPartQuantity.Size = new System.Drawing.Size(100, 18);
            this.lblPartQuantity.TabIndex = 36;
            this.lblPartQuantity.Text = "<b>Poids total</b>";


            // 
            // iiProfile
            // 
            // 
            // 
            // 
            this.iiProfile.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiProfile.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiProfile.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnProfile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiProfile.Location = new System.Drawing.Point(515, 107);
            this.iiProfile.LockUpdateCheckedObject = true;
            this.iiProfile.MinValue = -1;
            this.iiProfile.Name = "iiProfile";
            this.iiProfile.ShowUpDown = true;
            this.iiProfile.Size = new System.Drawing.Size(56, 20);
            this.iiProfile.TabIndex = 35;


            // 
            // lblProfile
            // 
            this.lblProfile.BackColor = System.Drawing.Color.Transparent;
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(404, 108);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(90, 18);
            this.lblProfile.TabIndex = 34;
            this.lblProfile.Text = "<b>Section</b>";


            // 
            // iiWidth
            // 
            // 
            // 
            // 
            this.iiWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiWidth.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnWidth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWidth.Location = new System.Drawing.Point(321, 161);
            this.iiWidth.LockUpdateCheckedObject = true;
            this.iiWidth.MinValue = -1;
            this.iiWidth.Name = "iiWidth";
            this.iiWidth.ShowUpDown = true;
            this.iiWidth.Size = new System.Drawing.Size(56, 20);
            this.iiWidth.TabIndex = 25;


            // 
            // lblWidth
            // 
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(210, 162);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(100, 18);
            this.lblWidth.TabIndex = 24;
            this.lblWidth.Text = "<b>Largeur</b>";


            //
            // iiBarLength
            // 
            // 
            // 
            // 
            this.iiBarLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiBarLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiBarLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiBarLength.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarLength.Location = new System.Drawing.Point(321, 134);
            this.iiBarLength.LockUpdateCheckedObject = true;
            this.iiBarLength.MinValue = -1;
            this.iiBarLength.Name = "iiBarLength";
            this.iiBarLength.ShowUpDown = true;
            this.iiBarLength.Size = new System.Drawing.Size(56, 20);
            this.iiBarLength.TabIndex = 23;


            // 
            // lblBarLength
            // 
            this.lblBarLength.BackColor = System.Drawing.Color.Transparent;
            this.lblBarLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarLength.Location = new System.Drawing.Point(210, 135);
            this.lblBarLength.Name = "lblBarLength";
            this.lblBarLength.Size = new System.Drawing.Size(100, 18);
            this.lblBarLength.TabIndex = 22;
            this.lblBarLength.Text = "<b>Longueur</b>";


            // 
            // iiBarType
            // 
            // 
            // 
            // 
            this.iiBarType.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiBarType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiBarType.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiBarType.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnBarType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarType.Location = new System.Drawing.Point(321, 107);
            this.iiBarType.LockUpdateCheckedObject = true;
            this.iiBarType.MinValue = -1;
            this.iiBarType.Name = "iiBarType";
            this.iiBarType.ShowUpDown = true;
            this.iiBarType.Size = new System.Drawing.Size(56, 20);
            this.iiBarType.TabIndex = 21;


            // 
            // lblBarType
            // 
            this.lblBarType.BackColor = System.Drawing.Color.Transparent;
            this.lblBarType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarType.Location = new System.Drawing.Point(210, 108);
            this.lblBarType.Name = "lblBarType";
            this.lblBarType.Size = new System.Drawing.Size(90, 18);
            this.lblBarType.TabIndex = 20;
            this.lblBarType.Text = "<b>Type barre</b>";


            // 
            // iiBarNumber
            // 
            // 
            // 
            // 
            this.iiBarNumber.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiBarNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiBarNumber.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiBarNumber.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnBarNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarNumber.Location = new System.Drawing.Point(321, 80);
            this.iiBarNumber.LockUpdateCheckedObject = true;
            this.iiBarNumber.MinValue = -1;
            this.iiBarNumber.Name = "iiBarNumber";
            this.iiBarNumber.ShowUpDown = true;
            this.iiBarNumber.Size = new System.Drawing.Size(56, 20);
            this.iiBarNumber.TabIndex = 19;


            // 
            // lblBarNumber
            // 
            this.lblBarNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblBarNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarNumber.Location = new System.Drawing.Point(210, 81);
            this.lblBarNumber.Name = "lblBarNumber";
            this.lblBarNumber.Size = new System.Drawing.Size(100, 18);
            this.lblBarNumber.TabIndex = 18;
            this.lblBarNumber.Text = "<b>Numéro barre</b>";


            // 
            // iiNestingNumber
            // 
            // 
            // 
            // 
            this.iiNestingNumber.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiNestingNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiNestingNumber.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiNestingNumber.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnSheet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiNestingNumber.Location = new System.Drawing.Point(321, 53);
            this.iiNestingNumber.LockUpdateCheckedObject = true;
            this.iiNestingNumber.MinValue = -1;
            this.iiNestingNumber.Name = "iiNestingNumber";
            this.iiNestingNumber.ShowUpDown = true;
            this.iiNestingNumber.Size = new System.Drawing.Size(56, 20);
            this.iiNestingNumber.TabIndex = 17;


            // 
            // lblNestingNumber
            // 
            this.lblNestingNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblNestingNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNestingNumber.Location = new System.Drawing.Point(210, 54);
            this.lblNestingNumber.Name = "lblNestingNumber";
            this.lblNestingNumber.Size = new System.Drawing.Size(100, 18);
            this.lblNestingNumber.TabIndex = 16;
            this.lblNestingNumber.Text = "<b>Plan debitage</b>";


            // 
            // iiLineType
            // 
            // 
            // 
            // 
            this.iiLineType.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLineType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLineType.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLineType.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnBarLineType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLineType.Location = new System.Drawing.Point(321, 26);
            this.iiLineType.LockUpdateCheckedObject = true;
            this.iiLineType.MinValue = -1;
            this.iiLineType.Name = "iiLineType";
            this.iiLineType.ShowUpDown = true;
            this.iiLineType.Size = new System.Drawing.Size(56, 20);
            this.iiLineType.TabIndex = 15;


            // 
            // lblLineType
            // 
            this.lblLineType.BackColor = System.Drawing.Color.Transparent;
            this.lblLineType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLineType.Location = new System.Drawing.Point(210, 27);
            this.lblLineType.Name = "lblLineType";
            this.lblLineType.Size = new System.Drawing.Size(90, 18);
            this.lblLineType.TabIndex = 14;
            this.lblLineType.Text = "Type";


            // 
            // iiTreatment
            // 
            // 
            // 
            // 
            this.iiTreatment.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiTreatment.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiTreatment.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnSurfacing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiTreatment.Location = new System.Drawing.Point(515, 80);
            this.iiTreatment.LockUpdateCheckedObject = true;
            this.iiTreatment.MinValue = -1;
            this.iiTreatment.Name = "iiTreatment";
            this.iiTreatment.ShowUpDown = true;
            this.iiTreatment.Size = new System.Drawing.Size(56, 20);
            this.iiTreatment.TabIndex = 33;


            // 
            // lblTreatment
            // 
            this.lblTreatment.BackColor = System.Drawing.Color.Transparent;
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(404, 81);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(100, 18);
            this.lblTreatment.TabIndex = 32;
            this.lblTreatment.Text = "<b>Traitement</b>";


            // 
            // iiMaterial
            // 
            // 
            // 
            // 
            this.iiMaterial.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiMaterial.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiMaterial.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnMaterial", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiMaterial.Location = new System.Drawing.Point(515, 53);
            this.iiMaterial.LockUpdateCheckedObject = true;
            this.iiMaterial.MinValue = -1;
            this.iiMaterial.Name = "iiMaterial";
            this.iiMaterial.ShowUpDown = true;
            this.iiMaterial.Size = new System.Drawing.Size(56, 20);
            this.iiMaterial.TabIndex = 31;


            // 
            // lblMaterial
            // 
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(404, 54);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(100, 18);
            this.lblMaterial.TabIndex = 30;
            this.lblMaterial.Text = "<b>Matière</b>";


            // 
            // iiBarQuantity
            // 
            // 
            // 
            // 
            this.iiBarQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiBarQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiBarQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiBarQuantity.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnBarNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarQuantity.Location = new System.Drawing.Point(515, 26);
            this.iiBarQuantity.LockUpdateCheckedObject = true;
            this.iiBarQuantity.MinValue = -1;
            this.iiBarQuantity.Name = "iiBarQuantity";
            this.iiBarQuantity.ShowUpDown = true;
            this.iiBarQuantity.Size = new System.Drawing.Size(56, 20);
            this.iiBarQuantity.TabIndex = 29;


            // 
            // lblBarQuantity
            // 
            this.lblBarQuantity.BackColor = System.Drawing.Color.Transparent;
            this.lblBarQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarQuantity.Location = new System.Drawing.Point(404, 27);
            this.lblBarQuantity.Name = "lblBarQuantity";
            this.lblBarQuantity.Size = new System.Drawing.Size(90, 18);
            this.lblBarQuantity.TabIndex = 28;
            this.lblBarQuantity.Text = "<b>Quantité barre</b>";


            // 
            // iiPartQuantity
            // 
            // 
            // 
            // 
            this.iiPartQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPartQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPartQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPartQuantity.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnPartNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPartQuantity.Location = new System.Drawing.Point(122, 161);
            this.iiPartQuantity.LockUpdateCheckedObject = true;
            this.iiPartQuantity.MinValue = -1;
            this.iiPartQuantity.Name = "iiPartQuantity";
            this.iiPartQuantity.ShowUpDown = true;
            this.iiPartQuantity.Size = new System.Drawing.Size(56, 20);
            this.iiPartQuantity.TabIndex = 11;


            //
            // ab
            // 
            this.ab.BackColor = System.Drawing.Color.Transparent;
            this.ab.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ab.Location = new System.Drawing.Point(15, 162);
            this.ab.Name = "ab";
            this.ab.Size = new System.Drawing.Size(90, 18);
            this.ab.TabIndex = 10;
            this.ab.Text = "<b>Quantité pièce</b>";


            // 
            // lblPart
            // 
            this.lblPart.BackColor = System.Drawing.Color.Transparent;
            this.lblPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPart.Location = new System.Drawing.Point(15, 135);
            this.lblPart.Name = "lblPart";
            this.lblPart.Size = new System.Drawing.Size(90, 18);
            this.lblPart.TabIndex = 8;
            this.lblPart.Text = "<b>Pièce</b>";


            // 
            // iiPart
            // 
            // 
            // 
            // 
            this.iiPart.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPart.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPart.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "CSVColumnPart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPart.Location = new System.Drawing.Point(122, 134);
            this.iiPart.LockUpdateCheckedObject = true;
            this.iiPart.MinValue = -1;
            this.iiPart.Name = "iiPart";
            this.iiPart.ShowUpDown = true;
            this.iiPart.Size = new System.Drawing.Size(56, 20);
            this.iiPart.TabIndex = 9;


            // 
            // ad
            // 
            this.ad.CanvasColor = System.Drawing.SystemColors.Control;
            this.ad.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ad.Controls.Add(this.ae);
            this.ad.Controls.Add(this.af);
            this.ad.Controls.Add(this.tsPrincipal);
            this.ad.DisabledBackColor = System.Drawing.Color.Empty;
            this.ad.Location = new System.Drawing.Point(30, 94);
            this.ad.Name = "ad";
            this.ad.Size = new System.Drawing.Size(660, 423);
            this.ad.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ad.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ad.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ad.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ad.Style.GradientAngle = 90;
            this.ad.TabIndex = 10;


            // 
            // ae
            // 
            this.ae.CanvasColor = System.Drawing.SystemColors.Control;
            this.ae.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ae.Controls.Add(this.grpType);
            this.ae.Controls.Add(this.grpBarColumnIndex);
            this.ae.DisabledBackColor = System.Drawing.Color.Empty;
            this.ae.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ae.Location = new System.Drawing.Point(0, 27);
            this.ae.Name = "ae";
            this.ae.Padding = new System.Windows.Forms.Padding(20);
            this.ae.Size = new System.Drawing.Size(660, 396);
            this.ae.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ae.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ae.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ae.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ae.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ae.Style.GradientAngle = 90;
            this.ae.TabIndex = 31;


            // 
            // grpType
            // 
            this.grpType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpType.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpType.Controls.Add(this.lblComposition);
            this.grpType.Controls.Add(this.tbComposition);
            this.grpType.Controls.Add(this.lblBarLineType);
            this.grpType.Controls.Add(this.tbBar);
            this.grpType.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpType.Location = new System.Drawing.Point(23, 277);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(607, 104);
            // 
            // 
            // 
            this.grpType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpType.Style.BackColorGradientAngle = 90;
            this.grpType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpType.Style.BorderBottomWidth = 1;
            this.grpType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpType.Style.BorderLeftWidth = 1;
            this.grpType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpType.Style.BorderRightWidth = 1;
            this.grpType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpType.Style.BorderTopWidth = 1;
            this.grpType.Style.CornerDiameter = 4;
            this.grpType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpType.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpType.TabIndex = 1;
            this.grpType.Text = "Type";


            // 
            // lblComposition
            // 
            this.lblComposition.BackColor = System.Drawing.Color.Transparent;
            this.lblComposition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComposition.Location = new System.Drawing.Point(13, 40);
            this.lblComposition.Name = "lblComposition";
            this.lblComposition.Size = new System.Drawing.Size(90, 18);
            this.lblComposition.TabIndex = 2;
            this.lblComposition.Text = "<b>Composition</b>";


            // 
            // tbComposition
            // 
            // 
            // 
            // 
            this.tbComposition.Border.Class = "TextBoxBorder";
            this.tbComposition.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComposition.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbComposition.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVColumnComposition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComposition.DisabledBackColor = System.Drawing.Color.White;
            this.tbComposition.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbComposition.FocusHighlightEnabled = true;
            this.tbComposition.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbComposition.Location = new System.Drawing.Point(119, 39);
            this.tbComposition.MaxLength = 20;
            this.tbComposition.Name = "tbComposition";
            this.tbComposition.Size = new System.Drawing.Size(199, 20);
            this.tbComposition.TabIndex = 3;


            // 
            // lblBarLineType
            // 
            this.lblBarLineType.BackColor = System.Drawing.Color.Transparent;
            this.lblBarLineType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarLineType.Location = new System.Drawing.Point(13, 14);
            this.lblBarLineType.Name = "lblBarLineType";
            this.lblBarLineType.Size = new System.Drawing.Size(90, 18);
            this.lblBarLineType.TabIndex = 0;
            this.lblBarLineType.Text = "<b>Barre/Ligne</b>";


            // 
            // tbBar
            // 
            // 
            // 
            // 
            this.tbBar.Border.Class = "TextBoxBorder";
            this.tbBar.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBar.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVColumnBarLineType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbBar.DisabledBackColor = System.Drawing.Color.White;
            this.tbBar.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbBar.FocusHighlightEnabled = true;
            this.tbBar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbBar.Location = new System.Drawing.Point(119, 13);
            this.tbBar.Name = "tbBar";
            this.tbBar.Size = new System.Drawing.Size(199, 20);
            this.tbBar.TabIndex = 1;


            // 
            // af
            // 
            this.af.CanvasColor = System.Drawing.SystemColors.Control;
            this.af.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.af.Controls.Add(this.tbBackupPath);
            this.af.Controls.Add(this.lblBackupPath);
            this.af.DisabledBackColor = System.Drawing.Color.Empty;
            this.af.Dock = System.Windows.Forms.DockStyle.Fill;
            this.af.Location = new System.Drawing.Point(0, 27);
            this.af.Name = "af";
            this.af.Size = new System.Drawing.Size(660, 396);
            this.af.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.af.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.af.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.af.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.af.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.af.Style.GradientAngle = 90;
            this.af.TabIndex = 30;


            // 
            // tbBackupPath
            // 
            // 
            // 
            // 
            this.tbBackupPath.BackgroundStyle.Class = "TextBoxBorder";
            this.tbBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBackupPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "BackupPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbBackupPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbBackupPath.Location = new System.Drawing.Point(21, 40);
            this.tbBackupPath.MandatoryField = false;
            this.tbBackupPath.Name = "tbBackupPath";
            this.tbBackupPath.ShowNewFolderButton = false;
            this.tbBackupPath.Size = new System.Drawing.Size(514, 20);
            this.tbBackupPath.TabIndex = 0;
            this.tbBackupPath.Text = "";
            this.tbBackupPath.ValidateOnValidPath = true;


            // 
            // lblBackupPath
            // 
            this.lblBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackupPath.Location = new System.Drawing.Point(21, 19);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new System.Drawing.Size(200, 15);
            this.lblBackupPath.TabIndex = 9;
            this.lblBackupPath.Text = "<b>Emplacement du fichier CSV</b>";


            // 
            // tsPrincipal
            // 
            this.tsPrincipal.AutoSelectAttachedControl = true;
            this.tsPrincipal.CanReorderTabs = false;
            this.tsPrincipal.CloseButtonVisible = false;
            //
            // 
            // 
            this.tsPrincipal.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsPrincipal.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsPrincipal.ForeColor = System.Drawing.Color.Black;
            this.tsPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tsPrincipal.Name = "tsPrincipal";
            this.tsPrincipal.SelectedTab = this.tiGeneral;
            this.tsPrincipal.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsPrincipal.Size = new System.Drawing.Size(660, 27);
            this.tsPrincipal.Style = eTabStripStyle.Office2007Document;
            this.tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsPrincipal.TabIndex = 0;
            this.tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsPrincipal.Tabs.Add(this.tiGeneral);
            this.tsPrincipal.Tabs.Add(this.tiBackup);


            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.ae;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";


            // 
            // tiBackup
            // 
            this.tiBackup.AttachedControl = this.af;
            this.tiBackup.Name = "tiBackup";
            this.tiBackup.Text = "Sauvegarde";
            this.tiBackup.Visible = false;

            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 3;
            this.lblCSVSeparator.Text = "<b>CSV Séparateur</b>";


            // 
            // tbCSVSeparator
            // 
            // 
            // 
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.DisabledBackColor = System.Drawing.Color.White;
            this.tbCSVSeparator.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCSVSeparator.FocusHighlightEnabled = true;
            this.tbCSVSeparator.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 4;
            this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;


            // 
            // ac
            // 
            this.ac.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ac.Location = new System.Drawing.Point(30, 39);
            this.ac.Name = "ac";
            this.ac.Size = new System.Drawing.Size(100, 23);
            this.ac.TabIndex = 2;
            this.ac.Text = "<b>Format</b>";


            // 
            // cbFormat
            // 
            this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.ForeColor = System.Drawing.Color.Black;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(160, 40);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(130, 20);
            this.cbFormat.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbFormat.TabIndex = 2;


            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("LockUpdateChecked", this.bsOptions, "Unite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(348, 14);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 1;

            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;

            //
            // chkIncreaseProjectQty
            // 
            this.chkIncreaseProjectQty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkIncreaseProjectQty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IncreaseProjectQty", true));
            this.chkIncreaseProjectQty.Location = new System.Drawing.Point(353, 65);
            this.chkIncreaseProjectQty.Name = "chkIncreaseProjectQty";
            this.chkIncreaseProjectQty.Size = new System.Drawing.Size(307, 23);
            this.chkIncreaseProjectQty.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkIncreaseProjectQty.TabIndex = 5;
            this.chkIncreaseProjectQty.Text = "NE PAS UTILISER : Augmenter les quantité ligne depuis le projet";

            //
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);

            //
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(714, 576);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiLigne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMefName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).EndInit();
            this.grpBarColumnIndex.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWorkstation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNestedQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNestingNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLineType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiTreatment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPart)).EndInit();
            this.ad.ResumeLayout(false);
            this.ae.ResumeLayout(false);
            this.grpType.ResumeLayout(false);
            this.af.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
