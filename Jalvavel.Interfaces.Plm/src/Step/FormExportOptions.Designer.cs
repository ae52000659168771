namespace Jalvavel.Interfaces.Plm.Step
{
    public class FormExportOptions
        : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        private DevComponents.DotNetBar.PanelEx pnl1;
        internal DevComponents.DotNetBar.LabelX lblEntity;
        private DevComponents.DotNetBar.TabItem tiToolings;
        internal ElnoRa.SpComboBox cboEntity;
        internal System.Windows.Forms.BindingSource bsEntity;
        internal System.Windows.Forms.BindingSource bsConverterOptions;
        internal DevComponents.DotNetBar.PanelEx pnlToolings;
        internal DevComponents.DotNetBar.LabelX lblExtension;
        internal ElnoRa.SpComboBox cboExtension;
        internal System.Windows.Forms.BindingSource bsExtension;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxAllToolings;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxInlines;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxChamfers;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxCuts;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxCoping;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDestination;
        internal ElnoRa.SpComboBox cboFile;
        internal DevComponents.DotNetBar.LabelX lblFile;
        internal ElnoRa.SpComboBox cboFolder;
        internal DevComponents.DotNetBar.LabelX lblFolder;
        internal System.Windows.Forms.BindingSource bsFile;
        internal System.Windows.Forms.BindingSource bsFolder;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPrefixes;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxAddDrawingPrefix;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxAddProjectPrefix;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxAddAssemblyPrefix;
        internal DevComponents.DotNetBar.LabelX lblPrefixSeparator;
        internal ElnoRa.SPTextBox tbSeparatorPrefix;
        private DevComponents.DotNetBar.Controls.GroupPanel gpRealProfiles;
        internal DevComponents.DotNetBar.LabelX lblHolesModeling;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxHolesModeledAsWire;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMachining;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxPocketings;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxScribings;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxMarkings;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbHoles;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxToolpaths;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxFolds;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxLeadcuts;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxAddCuttingSheetPrefix;
        internal DevComponents.DotNetBar.LabelX lblRealPrf;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxRealProfiles;
        private DevComponents.DotNetBar.TabItem tiAutoMarkingProfiles;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
        public FormExportOptions()
        {
            InitializeComponent();
        }
        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            bsOptions = new global::System.Windows.Forms.BindingSource(components);
            ts = new DevComponents.DotNetBar.TabStrip();
            tiAutoMarkingProfiles = new DevComponents.DotNetBar.TabItem(components);
            autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            tiGeneral = new DevComponents.DotNetBar.TabItem(components);
            pnl1 = new DevComponents.DotNetBar.PanelEx();
            gpPrefixes = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbxAddCuttingSheetPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tbSeparatorPrefix = new ElnoRa.SPTextBox();
            lblPrefixSeparator = new DevComponents.DotNetBar.LabelX();
            cbxAddAssemblyPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxAddDrawingPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxAddProjectPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpDestination = new DevComponents.DotNetBar.Controls.GroupPanel();
            cboFolder = new ElnoRa.SpComboBox();
            bsFolder = new global::System.Windows.Forms.BindingSource(components);
            lblFolder = new DevComponents.DotNetBar.LabelX();
            cboFile = new ElnoRa.SpComboBox();
            bsFile = new global::System.Windows.Forms.BindingSource(components);
            lblFile = new DevComponents.DotNetBar.LabelX();
            lblExtension = new DevComponents.DotNetBar.LabelX();
            cboExtension = new ElnoRa.SpComboBox();
            bsExtension = new global::System.Windows.Forms.BindingSource(components);
            cboEntity = new ElnoRa.SpComboBox();
            bsEntity = new global::System.Windows.Forms.BindingSource(components);
            lblEntity = new DevComponents.DotNetBar.LabelX();
            tiToolings = new DevComponents.DotNetBar.TabItem(components);
            pnlToolings = new DevComponents.DotNetBar.PanelEx();
            gpRealProfiles = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblRealPrf = new DevComponents.DotNetBar.LabelX();
            cbxRealProfiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            bsConverterOptions = new global::System.Windows.Forms.BindingSource(components);
            lblHolesModeling = new DevComponents.DotNetBar.LabelX();
            cbxHolesModeledAsWire = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpMachining = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbxToolpaths = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxFolds = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxLeadcuts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxPocketings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxScribings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxMarkings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbHoles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxCoping = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxCuts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxInlines = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxChamfers = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxAllToolings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnl1.SuspendLayout();
            this.gpPrefixes.SuspendLayout();
            this.gpDestination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExtension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEntity)).BeginInit();
            this.pnlToolings.SuspendLayout();
            this.gpRealProfiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsConverterOptions)).BeginInit();
            this.gpMachining.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            stateBar.Location = new global::System.Drawing.Point(0, 364);
            stateBar.Size = new global::System.Drawing.Size(626, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(autoMarkProfileOptions);
            pnlPrincipal.Controls.Add(pnlToolings);
            pnlPrincipal.Controls.Add(pnl1);
            pnlPrincipal.Controls.Add(ts);
            pnlPrincipal.Size = new global::System.Drawing.Size(626, 364);
            pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            bsOptions.DataSource = typeof(ExportOptions);
            // 
            // ts
            // 
            ts.AutoSelectAttachedControl = true;
            ts.CanReorderTabs = false;
            ts.CloseButtonVisible = false;
            ts.Dock = global::System.Windows.Forms.DockStyle.Top;
            ts.ForeColor = global::System.Drawing.Color.Black;
            ts.Location = new global::System.Drawing.Point(0, 0);
            ts.Name = "ts";
            ts.SelectedTab = tiGeneral;
            ts.Size = new global::System.Drawing.Size(626, 27);
            ts.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            ts.TabIndex = 0;
            ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            ts.Tabs.Add(tiGeneral);
            ts.Tabs.Add(tiToolings);
            ts.Tabs.Add(tiAutoMarkingProfiles);
            ts.Text = "ts";
            // 
            // tiAutoMarkingProfiles
            // 
            tiAutoMarkingProfiles.AttachedControl = this.autoMarkProfileOptions;
            tiAutoMarkingProfiles.Name = "tiAutoMarkingProfiles";
            tiAutoMarkingProfiles.Text = "Auto marking";
            // 
            // autoMarkProfileOptions
            // 
            this.autoMarkProfileOptions.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new global::System.Drawing.Point(0, 27);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new global::System.Drawing.Size(626, 337);
            this.autoMarkProfileOptions.TabIndex = 8;
            // 
            // tiGeneral
            // 
            tiGeneral.AttachedControl = this.pnl1;
            tiGeneral.Name = "tiGeneral";
            tiGeneral.Text = "Conversion Options";
            // 
            // pnl1
            // 
            pnl1.CanvasColor = System.Drawing.SystemColors.Control;
            pnl1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnl1.Controls.Add(this.gpPrefixes);
            pnl1.Controls.Add(this.gpDestination);
            pnl1.Controls.Add(this.cboEntity);
            pnl1.Controls.Add(this.lblEntity);
            pnl1.DisabledBackColor = global::System.Drawing.Color.Empty;
            pnl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            pnl1.Location = new global::System.Drawing.Point(0, 27);
            pnl1.Name = "pnl1";
            pnl1.Size = new global::System.Drawing.Size(626, 337);
            pnl1.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnl1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnl1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnl1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnl1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnl1.Style.GradientAngle = 90;
            pnl1.TabIndex = 1;
            // 
            // gpPrefixes
            // 
            gpPrefixes.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            gpPrefixes.CanvasColor = System.Drawing.SystemColors.Control;
            gpPrefixes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpPrefixes.Controls.Add(this.cbxAddCuttingSheetPrefix);
            gpPrefixes.Controls.Add(this.tbSeparatorPrefix);
            gpPrefixes.Controls.Add(this.lblPrefixSeparator);
            gpPrefixes.Controls.Add(this.cbxAddAssemblyPrefix);
            gpPrefixes.Controls.Add(this.cbxAddDrawingPrefix);
            gpPrefixes.Controls.Add(this.cbxAddProjectPrefix);
            gpPrefixes.DisabledBackColor = global::System.Drawing.Color.Empty;
            gpPrefixes.Location = new global::System.Drawing.Point(13, 158);
            gpPrefixes.Name = "gpPrefixes";
            gpPrefixes.Size = new global::System.Drawing.Size(339, 150);
            gpPrefixes.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpPrefixes.Style.BackColorGradientAngle = 90;
            gpPrefixes.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpPrefixes.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpPrefixes.Style.BorderBottomWidth = 1;
            gpPrefixes.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpPrefixes.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpPrefixes.Style.BorderLeftWidth = 1;
            gpPrefixes.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpPrefixes.Style.BorderRightWidth = 1;
            gpPrefixes.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpPrefixes.Style.BorderTopWidth = 1;
            gpPrefixes.Style.CornerDiameter = 4;
            gpPrefixes.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpPrefixes.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpPrefixes.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpPrefixes.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpPrefixes.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpPrefixes.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpPrefixes.TabIndex = 3;
            gpPrefixes.Text = "Prefixes";
            // 
            // cbxAddCuttingSheetPrefix
            // 
            cbxAddCuttingSheetPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxAddCuttingSheetPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsOptions, "TagNC", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddCuttingSheetPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddCuttingSheetPrefix.Location = new global::System.Drawing.Point(171, 3);
            cbxAddCuttingSheetPrefix.Name = "cbxAddCuttingSheetPrefix";
            cbxAddCuttingSheetPrefix.Size = new global::System.Drawing.Size(162, 23);
            cbxAddCuttingSheetPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxAddCuttingSheetPrefix.TabIndex = 5;
            cbxAddCuttingSheetPrefix.Text = "2D Fabrication";
            // 
            // tbSeparatorPrefix
            // 
            this.tbSeparatorPrefix.Border.Class = "";
            this.tbSeparatorPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbSeparatorPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "NamePrefixSeparator", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tbSeparatorPrefix.DisabledBackColor = System.Drawing.Color.White;
            tbSeparatorPrefix.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbSeparatorPrefix.FocusHighlightEnabled = true;
            tbSeparatorPrefix.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            tbSeparatorPrefix.Location = new global::System.Drawing.Point(119, 93);
            tbSeparatorPrefix.MaxLength = 1;
            tbSeparatorPrefix.Name = "tbSeparatorPrefix";
            tbSeparatorPrefix.PreventEnterBeep = true;
            tbSeparatorPrefix.Size = new global::System.Drawing.Size(26, 20);
            tbSeparatorPrefix.TabIndex = 4;
            tbSeparatorPrefix.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPrefixSeparator
            // 
            lblPrefixSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPrefixSeparator.Location = new global::System.Drawing.Point(3, 90);
            lblPrefixSeparator.Name = "lblPrefixSeparator";
            lblPrefixSeparator.Size = new global::System.Drawing.Size(110, 23);
            lblPrefixSeparator.TabIndex = 3;
            lblPrefixSeparator.Text = "Prefix Separator";
            // 
            // cbxAddAssemblyPrefix
            // 
            cbxAddAssemblyPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxAddAssemblyPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsOptions, "TagAssembly", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddAssemblyPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddAssemblyPrefix.Location = new global::System.Drawing.Point(3, 61);
            cbxAddAssemblyPrefix.Name = "cbxAddAssemblyPrefix";
            cbxAddAssemblyPrefix.Size = new global::System.Drawing.Size(162, 23);
            cbxAddAssemblyPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxAddAssemblyPrefix.TabIndex = 2;
            cbxAddAssemblyPrefix.Text = "Assembly";
            // 
            // cbxAddDrawingPrefix
            // 
            cbxAddDrawingPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxAddDrawingPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsOptions, "TagAssembly", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddDrawingPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddDrawingPrefix.Location = new global::System.Drawing.Point(3, 32);
            cbxAddDrawingPrefix.Name = "cbxAddDrawingPrefix";
            cbxAddDrawingPrefix.Size = new global::System.Drawing.Size(162, 23);
            cbxAddDrawingPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxAddDrawingPrefix.TabIndex = 1;
            cbxAddDrawingPrefix.Text = "Drawing";
            // 
            // cbxAddProjectPrefix
            // 
            cbxAddProjectPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxAddProjectPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsOptions, "TagProject", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddProjectPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAddProjectPrefix.Location = new global::System.Drawing.Point(3, 3);
            cbxAddProjectPrefix.Name = "cbxAddProjectPrefix";
            cbxAddProjectPrefix.Size = new global::System.Drawing.Size(162, 23);
            cbxAddProjectPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxAddProjectPrefix.TabIndex = 0;
            cbxAddProjectPrefix.Text = "Project";
            // 
            // gpDestination
            // 
            gpDestination.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            gpDestination.CanvasColor = System.Drawing.SystemColors.Control;
            gpDestination.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpDestination.Controls.Add(this.cboFolder);
            gpDestination.Controls.Add(this.lblFolder);
            gpDestination.Controls.Add(this.cboFile);
            gpDestination.Controls.Add(this.lblFile);
            gpDestination.Controls.Add(this.lblExtension);
            gpDestination.Controls.Add(this.cboExtension);
            gpDestination.DisabledBackColor = global::System.Drawing.Color.Empty;
            gpDestination.Location = new global::System.Drawing.Point(13, 36);
            gpDestination.Name = "gpDestination";
            gpDestination.Size = new global::System.Drawing.Size(339, 116);
            gpDestination.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpDestination.Style.BackColorGradientAngle = 90;
            gpDestination.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpDestination.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpDestination.Style.BorderBottomWidth = 1;
            gpDestination.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpDestination.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpDestination.Style.BorderLeftWidth = 1;
            gpDestination.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpDestination.Style.BorderRightWidth = 1;
            gpDestination.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpDestination.Style.BorderTopWidth = 1;
            gpDestination.Style.CornerDiameter = 4;
            gpDestination.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpDestination.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpDestination.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpDestination.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpDestination.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpDestination.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpDestination.TabIndex = 2;
            gpDestination.Text = "Destination";
            // 
            // cboFolder
            // 
            cboFolder.DataBindings.Add(new global::System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "FolderMode", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboFolder.DataSource = this.bsFolder;
            cboFolder.DisplayMember = "Description";
            cboFolder.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboFolder.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFolder.ForeColor = System.Drawing.Color.Black;
            cboFolder.FormattingEnabled = true;
            cboFolder.ItemHeight = 14;
            cboFolder.Location = new global::System.Drawing.Point(119, 64);
            cboFolder.Name = "cboFolder";
            cboFolder.Size = new global::System.Drawing.Size(193, 20);
            cboFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cboFolder.TabIndex = 5;
            cboFolder.ValueMember = "Id";
            // 
            // bsFolder
            // 
            bsFolder.DataSource = typeof(FolderModeCollection);
            // 
            // lblFolder
            // 
            lblFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFolder.Location = new global::System.Drawing.Point(3, 61);
            lblFolder.Name = "lblFolder";
            lblFolder.Size = new global::System.Drawing.Size(110, 23);
            lblFolder.TabIndex = 4;
            lblFolder.Text = "Output Folder:";
            // 
            // cboFile
            // 
            cboFile.DataBindings.Add(new global::System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "FileMode", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboFile.DataSource = this.bsFile;
            cboFile.DisplayMember = "Description";
            cboFile.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboFile.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFile.ForeColor = System.Drawing.Color.Black;
            cboFile.FormattingEnabled = true;
            cboFile.ItemHeight = 14;
            cboFile.Location = new global::System.Drawing.Point(119, 35);
            cboFile.Name = "cboFile";
            cboFile.Size = new global::System.Drawing.Size(193, 20);
            cboFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cboFile.TabIndex = 3;
            cboFile.ValueMember = "Id";
            // 
            // bsFile
            // 
            bsFile.DataSource = typeof(FileModeCollection);
            // 
            // lblFile
            // 
            lblFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFile.Location = new global::System.Drawing.Point(3, 32);
            lblFile.Name = "lblFile";
            lblFile.Size = new global::System.Drawing.Size(110, 23);
            lblFile.TabIndex = 2;
            lblFile.Text = "File Name:";
            // 
            // lblExtension
            // 
            lblExtension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblExtension.Location = new global::System.Drawing.Point(3, 3);
            lblExtension.Name = "lblExtension";
            lblExtension.Size = new global::System.Drawing.Size(110, 23);
            lblExtension.TabIndex = 0;
            lblExtension.Text = "Extension";
            // 
            // cboExtension
            // 
            cboExtension.DataBindings.Add(new global::System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "ExtensionType", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboExtension.DataSource = this.bsExtension;
            cboExtension.DisplayMember = "Description";
            cboExtension.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboExtension.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboExtension.ForeColor = System.Drawing.Color.Black;
            cboExtension.FormattingEnabled = true;
            cboExtension.ItemHeight = 14;
            cboExtension.Location = new global::System.Drawing.Point(119, 6);
            cboExtension.Name = "cboExtension";
            cboExtension.Size = new global::System.Drawing.Size(193, 20);
            cboExtension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cboExtension.TabIndex = 1;
            cboExtension.ValueMember = "Id";
            // 
            // bsExtension
            // 
            bsExtension.DataSource = typeof(ExtensionTypeCollection);
            // 
            // cboEntity
            // 
            cboEntity.DataBindings.Add(new global::System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboEntity.DataSource = this.bsEntity;
            cboEntity.DisplayMember = "Description";
            cboEntity.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboEntity.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboEntity.ForeColor = System.Drawing.Color.Black;
            cboEntity.FormattingEnabled = true;
            cboEntity.ItemHeight = 14;
            cboEntity.Location = new global::System.Drawing.Point(135, 10);
            cboEntity.Name = "cboEntity";
            cboEntity.Size = new global::System.Drawing.Size(193, 20);
            cboEntity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cboEntity.TabIndex = 1;
            cboEntity.ValueMember = "Id";
            // 
            // bsEntity
            // 
            bsEntity.DataSource = typeof(EntityTypeCollection);
            // 
            // lblEntity
            // 
            lblEntity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblEntity.Location = new global::System.Drawing.Point(19, 7);
            lblEntity.Name = "lblEntity";
            lblEntity.Size = new global::System.Drawing.Size(110, 23);
            lblEntity.TabIndex = 0;
            lblEntity.Text = "Export";
            // 
            // tiToolings
            // 
            tiToolings.AttachedControl = this.pnlToolings;
            tiToolings.Name = "tiToolings";
            tiToolings.Text = "Toolings";
            // 
            // pnlToolings
            // 
            pnlToolings.CanvasColor = System.Drawing.SystemColors.Control;
            pnlToolings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlToolings.Controls.Add(this.gpRealProfiles);
            pnlToolings.Controls.Add(this.gpMachining);
            pnlToolings.Controls.Add(this.cbxAllToolings);
            pnlToolings.DisabledBackColor = global::System.Drawing.Color.Empty;
            pnlToolings.Dock = global::System.Windows.Forms.DockStyle.Fill;
            pnlToolings.Location = new global::System.Drawing.Point(0, 27);
            pnlToolings.Name = "pnlToolings";
            pnlToolings.Size = new global::System.Drawing.Size(626, 337);
            pnlToolings.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlToolings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlToolings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlToolings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlToolings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlToolings.Style.GradientAngle = 90;
            pnlToolings.TabIndex = 1;
            // 
            // gpRealProfiles
            // 
            gpRealProfiles.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            gpRealProfiles.CanvasColor = System.Drawing.SystemColors.Control;
            gpRealProfiles.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpRealProfiles.Controls.Add(this.lblRealPrf);
            gpRealProfiles.Controls.Add(this.cbxRealProfiles);
            gpRealProfiles.Controls.Add(this.lblHolesModeling);
            gpRealProfiles.Controls.Add(this.cbxHolesModeledAsWire);
            gpRealProfiles.DisabledBackColor = global::System.Drawing.Color.Empty;
            gpRealProfiles.Location = new global::System.Drawing.Point(12, 251);
            gpRealProfiles.Name = "gpRealProfiles";
            gpRealProfiles.Size = new global::System.Drawing.Size(337, 80);
            gpRealProfiles.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpRealProfiles.Style.BackColorGradientAngle = 90;
            gpRealProfiles.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpRealProfiles.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpRealProfiles.Style.BorderBottomWidth = 1;
            gpRealProfiles.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpRealProfiles.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpRealProfiles.Style.BorderLeftWidth = 1;
            gpRealProfiles.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpRealProfiles.Style.BorderRightWidth = 1;
            gpRealProfiles.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpRealProfiles.Style.BorderTopWidth = 1;
            gpRealProfiles.Style.CornerDiameter = 4;
            gpRealProfiles.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpRealProfiles.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpRealProfiles.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpRealProfiles.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpRealProfiles.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpRealProfiles.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpRealProfiles.TabIndex = 2;
            gpRealProfiles.Text = "Real Profiles";
            // 
            // lblRealPrf
            // 
            lblRealPrf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblRealPrf.Location = new global::System.Drawing.Point(3, 32);
            lblRealPrf.Name = "lblRealPrf";
            lblRealPrf.Size = new global::System.Drawing.Size(140, 23);
            lblRealPrf.TabIndex = 2;
            lblRealPrf.Text = "Use real profiles";
            // 
            // cbxRealProfiles
            // 
            cbxRealProfiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxRealProfiles.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "UseRealProfiles", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxRealProfiles.Location = new global::System.Drawing.Point(149, 32);
            cbxRealProfiles.Name = "cbxRealProfiles";
            cbxRealProfiles.Size = new global::System.Drawing.Size(179, 23);
            cbxRealProfiles.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxRealProfiles.TabIndex = 3;
            cbxRealProfiles.Text = "LASER & PLASMA";
            // 
            // bsConverterOptions
            // 
            bsConverterOptions.DataMember = "ConverterOptions";
            bsConverterOptions.DataSource = this.bsOptions;
            // 
            // lblHolesModeling
            // 
            lblHolesModeling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblHolesModeling.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "UseRealProfiles", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            lblHolesModeling.Location = new global::System.Drawing.Point(3, 3);
            lblHolesModeling.Name = "lblHolesModeling";
            lblHolesModeling.Size = new global::System.Drawing.Size(140, 23);
            lblHolesModeling.TabIndex = 0;
            lblHolesModeling.Text = "Holes";
            // 
            // cbxHolesModeledAsWire
            // 
            cbxHolesModeledAsWire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxHolesModeledAsWire.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "ModeledAsWire", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxHolesModeledAsWire.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "UseRealProfiles", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxHolesModeledAsWire.Location = new global::System.Drawing.Point(149, 3);
            cbxHolesModeledAsWire.Name = "chkHolesModeling";
            cbxHolesModeledAsWire.Size = new global::System.Drawing.Size(179, 23);
            cbxHolesModeledAsWire.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxHolesModeledAsWire.TabIndex = 1;
            cbxHolesModeledAsWire.Text = "Model as chain hole";
            // 
            // gpMachining
            // 
            gpMachining.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            gpMachining.CanvasColor = System.Drawing.SystemColors.Control;
            gpMachining.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpMachining.Controls.Add(this.cbxToolpaths);
            gpMachining.Controls.Add(this.cbxFolds);
            gpMachining.Controls.Add(this.cbxLeadcuts);
            gpMachining.Controls.Add(this.cbxPocketings);
            gpMachining.Controls.Add(this.cbxScribings);
            gpMachining.Controls.Add(this.cbxMarkings);
            gpMachining.Controls.Add(this.cbHoles);
            gpMachining.Controls.Add(this.cbxCoping);
            gpMachining.Controls.Add(this.cbxCuts);
            gpMachining.Controls.Add(this.cbxInlines);
            gpMachining.Controls.Add(this.cbxChamfers);
            gpMachining.DisabledBackColor = global::System.Drawing.Color.Empty;
            gpMachining.Location = new global::System.Drawing.Point(12, 35);
            gpMachining.Name = "gpMachining";
            gpMachining.Size = new global::System.Drawing.Size(337, 210);
            gpMachining.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpMachining.Style.BackColorGradientAngle = 90;
            gpMachining.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpMachining.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMachining.Style.BorderBottomWidth = 1;
            gpMachining.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpMachining.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMachining.Style.BorderLeftWidth = 1;
            gpMachining.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMachining.Style.BorderRightWidth = 1;
            gpMachining.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMachining.Style.BorderTopWidth = 1;
            gpMachining.Style.CornerDiameter = 4;
            gpMachining.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpMachining.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpMachining.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpMachining.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpMachining.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpMachining.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpMachining.TabIndex = 1;
            gpMachining.Text = "Machining";
            // 
            // cbxToolpaths
            // 
            cbxToolpaths.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxToolpaths.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Toolpaths", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxToolpaths.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxToolpaths.Location = new global::System.Drawing.Point(167, 128);
            cbxToolpaths.Name = "cbxToolpaths";
            cbxToolpaths.Size = new global::System.Drawing.Size(161, 23);
            cbxToolpaths.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxToolpaths.TabIndex = 9;
            cbxToolpaths.Text = "Toolpath";
            // 
            // cbxFolds
            // 
            cbxFolds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxFolds.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Folds", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxFolds.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxFolds.Location = new global::System.Drawing.Point(3, 157);
            cbxFolds.Name = "cbxFolds";
            cbxFolds.Size = new global::System.Drawing.Size(161, 23);
            cbxFolds.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxFolds.TabIndex = 10;
            cbxFolds.Text = "Folds";
            // 
            // cbxLeadcuts
            // 
            cbxLeadcuts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxLeadcuts.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "LeadCuts", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxLeadcuts.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxLeadcuts.Location = new global::System.Drawing.Point(3, 128);
            cbxLeadcuts.Name = "cbxLeadcuts";
            cbxLeadcuts.Size = new global::System.Drawing.Size(161, 23);
            cbxLeadcuts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxLeadcuts.TabIndex = 8;
            cbxLeadcuts.Text = "Leadcut";
            // 
            // cbxPocketings
            // 
            cbxPocketings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxPocketings.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Pocketings", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxPocketings.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxPocketings.Location = new global::System.Drawing.Point(167, 99);
            cbxPocketings.Name = "cbxPocketings";
            cbxPocketings.Size = new global::System.Drawing.Size(161, 23);
            cbxPocketings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxPocketings.TabIndex = 7;
            cbxPocketings.Text = "Pocketings";
            // 
            // cbxScribings
            // 
            cbxScribings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxScribings.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Scribings", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxScribings.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxScribings.Location = new global::System.Drawing.Point(167, 70);
            cbxScribings.Name = "cbxScribings";
            cbxScribings.Size = new global::System.Drawing.Size(161, 23);
            cbxScribings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxScribings.TabIndex = 5;
            cbxScribings.Text = "Scribings";
            // 
            // cbxMarkings
            // 
            cbxMarkings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxMarkings.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Markings", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxMarkings.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxMarkings.Location = new global::System.Drawing.Point(167, 41);
            cbxMarkings.Name = "cbxMarkings";
            cbxMarkings.Size = new global::System.Drawing.Size(161, 23);
            cbxMarkings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxMarkings.TabIndex = 3;
            cbxMarkings.Text = "Markings";
            // 
            // cbHoles
            // 
            cbHoles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbHoles.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Holes", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbHoles.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbHoles.Location = new global::System.Drawing.Point(167, 12);
            cbHoles.Name = "cbxHoles";
            cbHoles.Size = new global::System.Drawing.Size(161, 23);
            cbHoles.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbHoles.TabIndex = 1;
            cbHoles.Text = "Holes";
            // 
            // cbxCoping
            // 
            cbxCoping.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxCoping.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Copings", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxCoping.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxCoping.Location = new global::System.Drawing.Point(3, 12);
            cbxCoping.Name = "cbxCoping";
            cbxCoping.Size = new global::System.Drawing.Size(161, 23);
            cbxCoping.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxCoping.TabIndex = 0;
            cbxCoping.Text = "Copings";
            // 
            // cbxCuts
            // 
            cbxCuts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxCuts.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Cuts", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxCuts.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxCuts.Location = new global::System.Drawing.Point(3, 41);
            cbxCuts.Name = "cbxCuts";
            cbxCuts.Size = new global::System.Drawing.Size(161, 23);
            cbxCuts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxCuts.TabIndex = 2;
            cbxCuts.Text = "Cuts";
            // 
            // cbxInlines
            // 
            cbxInlines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxInlines.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Inlines", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxInlines.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxInlines.Location = new global::System.Drawing.Point(3, 99);
            cbxInlines.Name = "cbxInlines";
            cbxInlines.Size = new global::System.Drawing.Size(161, 23);
            cbxInlines.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxInlines.TabIndex = 6;
            cbxInlines.Text = "Inlines";
            // 
            // cbxChamfers
            // 
            cbxChamfers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxChamfers.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Chamfers", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxChamfers.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxChamfers.Location = new global::System.Drawing.Point(3, 70);
            cbxChamfers.Name = "cbxChamfers";
            cbxChamfers.Size = new global::System.Drawing.Size(161, 23);
            cbxChamfers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxChamfers.TabIndex = 4;
            cbxChamfers.Text = "Chamfers";
            // 
            // cbxAllToolings
            // 
            cbxAllToolings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxAllToolings.DataBindings.Add(new global::System.Windows.Forms.Binding("Visible", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAllToolings.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bsConverterOptions, "Visible", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbxAllToolings.Location = new global::System.Drawing.Point(18, 6);
            cbxAllToolings.Name = "cbxAllToolings";
            cbxAllToolings.Size = new global::System.Drawing.Size(182, 23);
            cbxAllToolings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbxAllToolings.TabIndex = 0;
            cbxAllToolings.Text = "All Tooling Features";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(626, 406);
            this.HelpId = 162;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnl1.ResumeLayout(false);
            this.gpPrefixes.ResumeLayout(false);
            this.gpDestination.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExtension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEntity)).EndInit();
            this.pnlToolings.ResumeLayout(false);
            this.gpRealProfiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsConverterOptions)).EndInit();
            this.gpMachining.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
