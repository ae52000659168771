namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    partial class FormExportOptions
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.TabStrip tsOptions;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiMark;
        internal DevComponents.DotNetBar.TabItem tiProfiles;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        internal ValvoNia.UI.Cad.Controls.SymmetriesExportControl dstvSymmetriesExportOptions;
        private DevComponents.DotNetBar.PanelEx pnlMark;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
        private ValvoNia.UI.SpDoubleInput spDblInSRS;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.LabelX lblNumOfDigits;
        internal ElnoRa.RadioButtonPanel pnlSetup;
        internal ElnoRa.RadioButtonPanel pnlMachine;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpnlOptions;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbFilterProfMat;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbRotUneqAng;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbFolderPerContact;
        internal ElnoRa.SpIntegerInput spIntNumOfDigits;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbManual;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbAutomatic;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPlatePunching;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbAngleLine;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbDrillingLine;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow1 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow2 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow3 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow4 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow5 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tiProfiles = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.dstvSymmetriesExportOptions = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpnlOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.spIntNumOfDigits = new ElnoRa.SpIntegerInput();
            this.cbFilterProfMat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRotUneqAng = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblNumOfDigits = new DevComponents.DotNetBar.LabelX();
            this.cbFolderPerContact = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlSetup = new ElnoRa.RadioButtonPanel();
            this.rbManual = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAutomatic = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlMachine = new ElnoRa.RadioButtonPanel();
            this.rbPlatePunching = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAngleLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDrillingLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tiMark = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlMark = new DevComponents.DotNetBar.PanelEx();
            this.autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            this.spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.gpnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spIntNumOfDigits)).BeginInit();
            this.pnlSetup.SuspendLayout();
            this.pnlMachine.SuspendLayout();
            this.pnlMark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 480);
            this.stateBar.Margin = new System.Windows.Forms.Padding(4);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            this.stateBar.Size = new System.Drawing.Size(610, 52);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.NordaVan.Export.ExportOptions);
            // 
            // tsOptions
            // 
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = false;
            this.tsOptions.CloseButtonVisible = false;
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            this.tsOptions.Location = new System.Drawing.Point(0, 0);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.SelectedTab = this.tiGeneral;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(610, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010BackstageBlue;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsOptions.TabIndex = 7;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLine;
            this.tsOptions.Tabs.Add(this.tiGeneral);
            this.tsOptions.Tabs.Add(this.tiMark);
            this.tsOptions.Tabs.Add(this.tiProfiles);
            this.tsOptions.Text = "tabStrip1";
            // 
            // tiProfiles
            // 
            this.tiProfiles.AttachedControl = this.panelEx3;
            this.tiProfiles.Name = "tiProfiles";
            this.tiProfiles.Text = "Symmetries";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.dstvSymmetriesExportOptions);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 27);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(610, 505);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 19;
            // 
            // dstvSymmetriesExportOptions
            // 
            this.dstvSymmetriesExportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvSymmetriesExportOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvSymmetriesExportOptions.Margin = new System.Windows.Forms.Padding(4);
            this.dstvSymmetriesExportOptions.Name = "dstvSymmetriesExportOptions";
            this.dstvSymmetriesExportOptions.Options = null;
            symmetriesControlRow1.AuthorizeNone = true;
            symmetriesControlRow1.AuthorizeRotation = true;
            symmetriesControlRow1.AuthorizeSymmetryX = true;
            symmetriesControlRow1.AuthorizeSymmetryY = true;
            symmetriesControlRow1.ProfileType = ValvoNia.Cad.Cam3D.SectionType.L;
            symmetriesControlRow2.AuthorizeNone = true;
            symmetriesControlRow2.AuthorizeRotation = true;
            symmetriesControlRow2.AuthorizeSymmetryX = true;
            symmetriesControlRow2.AuthorizeSymmetryY = true;
            symmetriesControlRow2.ProfileType = ValvoNia.Cad.Cam3D.SectionType.U;
            symmetriesControlRow3.AuthorizeNone = true;
            symmetriesControlRow3.AuthorizeRotation = true;
            symmetriesControlRow3.AuthorizeSymmetryX = true;
            symmetriesControlRow3.AuthorizeSymmetryY = true;
            symmetriesControlRow3.ProfileType = ValvoNia.Cad.Cam3D.SectionType.I;
            symmetriesControlRow4.AuthorizeNone = true;
            symmetriesControlRow4.AuthorizeRotation = true;
            symmetriesControlRow4.AuthorizeSymmetryX = true;
            symmetriesControlRow4.AuthorizeSymmetryY = true;
            symmetriesControlRow4.ProfileType = ValvoNia.Cad.Cam3D.SectionType.P;
            symmetriesControlRow5.AuthorizeNone = true;
            symmetriesControlRow5.AuthorizeRotation = true;
            symmetriesControlRow5.AuthorizeSymmetryX = true;
            symmetriesControlRow5.AuthorizeSymmetryY = true;
            symmetriesControlRow5.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Rectangular;
            this.dstvSymmetriesExportOptions.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow1,
        symmetriesControlRow2,
        symmetriesControlRow3,
        symmetriesControlRow4,
        symmetriesControlRow5};
            this.dstvSymmetriesExportOptions.Size = new System.Drawing.Size(610, 505);
            this.dstvSymmetriesExportOptions.TabIndex = 0;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpnlOptions);
            this.pnlGeneral.Controls.Add(this.pnlSetup);
            this.pnlGeneral.Controls.Add(this.pnlMachine);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(610, 505);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 29;
            // 
            // gpnlOptions
            // 
            this.gpnlOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpnlOptions.Controls.Add(this.cbFilterProfMat);
            this.gpnlOptions.Controls.Add(this.cbRotUneqAng);
            this.gpnlOptions.Controls.Add(this.lblNumOfDigits);
            this.gpnlOptions.Controls.Add(this.cbFolderPerContact);
            this.gpnlOptions.Controls.Add(this.spIntNumOfDigits);
            this.gpnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpnlOptions.Location = new System.Drawing.Point(12, 215);
            this.gpnlOptions.Name = "gpnlOptions";
            this.gpnlOptions.Size = new System.Drawing.Size(250, 168);
            // 
            // 
            // 
            this.gpnlOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpnlOptions.Style.BackColorGradientAngle = 90;
            this.gpnlOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpnlOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderBottomWidth = 1;
            this.gpnlOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpnlOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderLeftWidth = 1;
            this.gpnlOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderRightWidth = 1;
            this.gpnlOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderTopWidth = 1;
            this.gpnlOptions.Style.CornerDiameter = 4;
            this.gpnlOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpnlOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpnlOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpnlOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpnlOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpnlOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnlOptions.TabIndex = 5;
            this.gpnlOptions.Text = "Options";
            // 
            // spIntNumOfDigits
            // 
            this.spIntNumOfDigits.AccessibleDescription = "";
            this.spIntNumOfDigits.AccessibleName = "";
            // 
            // 
            // 
            this.spIntNumOfDigits.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spIntNumOfDigits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spIntNumOfDigits.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spIntNumOfDigits.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "NumeroDigit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spIntNumOfDigits.Location = new System.Drawing.Point(129, 111);
            this.spIntNumOfDigits.MaxValue = 99;
            this.spIntNumOfDigits.MinValue = 0;
            this.spIntNumOfDigits.Name = "spIntNumOfDigits";
            this.spIntNumOfDigits.ShowUpDown = true;
            this.spIntNumOfDigits.Size = new System.Drawing.Size(62, 20);
            this.spIntNumOfDigits.TabIndex = 0;
            this.spIntNumOfDigits.Value = 1;
            this.spIntNumOfDigits.LockUpdateCheckedObject = true;
            // 
            // cbFilterProfMat
            // 
            // 
            // 
            // 
            this.cbFilterProfMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbFilterProfMat.Checked = true;
            this.cbFilterProfMat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFilterProfMat.CheckValue = "Y";
            this.cbFilterProfMat.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "FilterProfileMaterial", true));
            this.cbFilterProfMat.Location = new System.Drawing.Point(17, 61);
            this.cbFilterProfMat.Name = "cbFilterProfMat";
            this.cbFilterProfMat.Size = new System.Drawing.Size(153, 23);
            // 
            // 
            // 
            this.cbFilterProfMat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFilterProfMat.TabIndex = 4;
            this.cbFilterProfMat.Text = "Filter only profiles";
            // 
            // cbRotUneqAng
            // 
            this.cbRotUneqAng.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbRotUneqAng.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRotUneqAng.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "OptionChecked", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbRotUneqAng.Location = new System.Drawing.Point(17, 3);
            this.cbRotUneqAng.Name = "cbRotUneqAng";
            this.cbRotUneqAng.Size = new System.Drawing.Size(230, 23);
            // 
            // 
            // 
            this.cbRotUneqAng.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRotUneqAng.TabIndex = 2;
            this.cbRotUneqAng.TabStop = false;
            this.cbRotUneqAng.Text = "Rotate doubles the unequal angles";
            // 
            // lblNumOfDigits
            // 
            // 
            // 
            // 
            this.lblNumOfDigits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNumOfDigits.Location = new System.Drawing.Point(11, 108);
            this.lblNumOfDigits.Name = "lblNumOfDigits";
            this.lblNumOfDigits.Size = new System.Drawing.Size(112, 23);
            this.lblNumOfDigits.TabIndex = 1;
            this.lblNumOfDigits.Text = "Number of digits";
            // 
            // cbFolderPerContact
            // 
            this.cbFolderPerContact.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbFolderPerContact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbFolderPerContact.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "FolderPerContract", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFolderPerContact.Location = new System.Drawing.Point(17, 32);
            this.cbFolderPerContact.Name = "cbFolderPerContact";
            this.cbFolderPerContact.Size = new System.Drawing.Size(153, 23);
            // 
            // 
            // 
            this.cbFolderPerContact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFolderPerContact.TabIndex = 3;
            this.cbFolderPerContact.TabStop = false;
            this.cbFolderPerContact.Text = "File per type of profile";
            // 
            // pnlSetup
            // 
            this.pnlSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlSetup.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSetup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSetup.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "SetupMode", true));
            this.pnlSetup.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSetup.Enabled = false;
            this.pnlSetup.Location = new System.Drawing.Point(12, 117);
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.ShowFocusRectangle = true;
            this.pnlSetup.Size = new System.Drawing.Size(250, 92);
            // 
            // 
            // 
            this.pnlSetup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSetup.Style.BackColorGradientAngle = 90;
            this.pnlSetup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSetup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlSetup.Style.BorderBottomWidth = 1;
            this.pnlSetup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSetup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlSetup.Style.BorderLeftWidth = 1;
            this.pnlSetup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlSetup.Style.BorderRightWidth = 1;
            this.pnlSetup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlSetup.Style.BorderTopWidth = 1;
            this.pnlSetup.Style.CornerDiameter = 4;
            this.pnlSetup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlSetup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlSetup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSetup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlSetup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlSetup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlSetup.TabIndex = 4;
            this.pnlSetup.Text = "Drilling machine setup";
            // 
            // 
            // 
            this.pnlSetup.Value = 0;
            this.pnlSetup.ValueObject = ((object)(0));
            // 
            // rbManual
            // 
            this.rbManual.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbManual.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbManual.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbManual.Location = new System.Drawing.Point(11, 27);
            this.rbManual.Name = "rbManual";
            this.rbManual.Size = new System.Drawing.Size(236, 23);
            // 
            // 
            // 
            this.rbManual.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbManual.TabIndex = 1;
            this.rbManual.TabStop = false;
            this.rbManual.Text = "Manual";
            this.pnlSetup.Controls.Add(this.rbManual);
            // 
            // rbAutomatic
            // 
            this.rbAutomatic.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAutomatic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAutomatic.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbAutomatic.Checked = true;
            this.rbAutomatic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbAutomatic.CheckValue = "Y";
            this.rbAutomatic.Location = new System.Drawing.Point(11, 3);
            this.rbAutomatic.Name = "rbAutomatic";
            this.rbAutomatic.Size = new System.Drawing.Size(236, 23);
            // 
            // 
            // 
            this.rbAutomatic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbAutomatic.TabIndex = 0;
            this.rbAutomatic.Text = "Automatic";
            this.pnlSetup.Controls.Add(this.rbAutomatic);
            // 
            // pnlMachine
            // 
            this.pnlMachine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlMachine.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMachine.Controls.Add(this.rbPlatePunching);
            this.pnlMachine.Controls.Add(this.rbAngleLine);
            this.pnlMachine.Controls.Add(this.rbDrillingLine);
            this.pnlMachine.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ExportType", true));
            this.pnlMachine.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMachine.Location = new System.Drawing.Point(12, 6);
            this.pnlMachine.Name = "pnlMachine";
            this.pnlMachine.Size = new System.Drawing.Size(250, 105);
            // 
            // 
            // 
            this.pnlMachine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMachine.Style.BackColorGradientAngle = 90;
            this.pnlMachine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMachine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderBottomWidth = 1;
            this.pnlMachine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMachine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderLeftWidth = 1;
            this.pnlMachine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderRightWidth = 1;
            this.pnlMachine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderTopWidth = 1;
            this.pnlMachine.Style.CornerDiameter = 4;
            this.pnlMachine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlMachine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlMachine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMachine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlMachine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlMachine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlMachine.TabIndex = 3;
            this.pnlMachine.Text = "Machine";
            // 
            // 
            // 
            this.pnlMachine.Value = 1;
            this.pnlMachine.ValueObject = ((object)(1));
            // 
            // rbPlatePunching
            // 
            this.rbPlatePunching.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPlatePunching.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPlatePunching.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbPlatePunching.Location = new System.Drawing.Point(11, 51);
            this.rbPlatePunching.Name = "rbPlatePunching";
            this.rbPlatePunching.Size = new System.Drawing.Size(236, 23);
            // 
            // 
            // 
            this.rbPlatePunching.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPlatePunching.TabIndex = 2;
            this.rbPlatePunching.TabStop = false;
            this.rbPlatePunching.Text = "PLATE MACHINES";
            this.rbPlatePunching.CheckedChanged += new System.EventHandler(this.pnlSetup_CheckedChanged);
            // 
            // rbAngleLine
            // 
            this.rbAngleLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAngleLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAngleLine.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbAngleLine.Checked = true;
            this.rbAngleLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbAngleLine.CheckValue = "Y";
            this.rbAngleLine.Location = new System.Drawing.Point(11, 27);
            this.rbAngleLine.Name = "rbAngleLine";
            this.rbAngleLine.Size = new System.Drawing.Size(236, 23);
            // 
            // 
            // 
            this.rbAngleLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbAngleLine.TabIndex = 1;
            this.rbAngleLine.Text = "ANGLE LINE";
            // 
            // rbDrillingLine
            // 
            this.rbDrillingLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbDrillingLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbDrillingLine.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDrillingLine.Location = new System.Drawing.Point(11, 3);
            this.rbDrillingLine.Name = "rbDrillingLine";
            this.rbDrillingLine.Size = new System.Drawing.Size(236, 23);
            // 
            // 
            // 
            this.rbDrillingLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbDrillingLine.TabIndex = 0;
            this.rbDrillingLine.TabStop = false;
            this.rbDrillingLine.Text = "DRILLING LINE";
            // 
            // tiMark
            // 
            this.tiMark.AttachedControl = this.pnlMark;
            this.tiMark.Name = "tiMark";
            this.tiMark.Text = "Mark";
            // 
            // pnlMark
            // 
            this.pnlMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMark.Controls.Add(this.autoMarkProfileOptions);
            this.pnlMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMark.Location = new System.Drawing.Point(0, 27);
            this.pnlMark.Name = "pnlMark";
            this.pnlMark.Size = new System.Drawing.Size(610, 505);
            this.pnlMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMark.Style.GradientAngle = 90;
            this.pnlMark.TabIndex = 12;
            // 
            // autoMarkProfileOptions
            // 
            this.autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new System.Drawing.Point(0, 0);
            this.autoMarkProfileOptions.Margin = new System.Windows.Forms.Padding(4);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new System.Drawing.Size(610, 505);
            this.autoMarkProfileOptions.TabIndex = 34;
            // 
            // spDblInSRS
            // 
            // 
            // 
            // 
            this.spDblInSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDblInSRS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDblInSRS.Increment = 1D;
            this.spDblInSRS.Location = new System.Drawing.Point(81, 101);
            this.spDblInSRS.Name = "spDblInSRS";
            this.spDblInSRS.Size = new System.Drawing.Size(80, 20);
            this.spDblInSRS.TabIndex = 3;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(610, 532);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.pnlMark);
            this.Controls.Add(this.tsOptions);
            this.HelpId = 154;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.tsOptions, 0);
            this.Controls.SetChildIndex(this.pnlMark, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.pnlGeneral, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.gpnlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spIntNumOfDigits)).EndInit();
            this.pnlSetup.ResumeLayout(false);
            this.pnlMachine.ResumeLayout(false);
            this.pnlMark.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
