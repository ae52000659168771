namespace Jalvavel.Interfaces.Solvivan.JobExport
{
    public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        internal DevComponents.DotNetBar.SuperTabItem stiExport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbPreview;
        internal ElnoRa.SpComboBox cbFormat;
        internal DevComponents.DotNetBar.LabelX lblFormat;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.PanelEx pnlDstvOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvHeaderExportOptionsControl dstvHeaderOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvToolingsExportOptionsControl dstvToolingsOptions;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbExpTooling;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbUnitEntity;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        internal DevComponents.DotNetBar.ButtonX btnValidate;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkUsePrjName;
        internal DevComponents.DotNetBar.ButtonX btnSelPath;
        internal DevComponents.DotNetBar.LabelX lblPath;
        internal ValvoNia.UI.SpTextBox tbPath;
        internal DevComponents.DotNetBar.LabelX lblEntryPointInp;
        internal DevComponents.DotNetBar.LabelX lblPortNum;
        internal DevComponents.DotNetBar.LabelX lblPcName;
        internal ValvoNia.UI.SpComboBox cbComType;
        internal DevComponents.DotNetBar.LabelX lblComType;
        internal ValvoNia.UI.SpTextBox tbEntryPointInp;
        internal ElnoRa.SpIntegerInput iiPortNum;
        internal ValvoNia.UI.SpTextBox tbPcName;
        internal DevComponents.DotNetBar.SuperTabItem stiDstv;
        internal DevComponents.DotNetBar.SuperTabItem stiOutput;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbNote2BarName;

        public FormExportOptions()
        {
            InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.btnValidate = new DevComponents.DotNetBar.ButtonX();
            this.chkUsePrjName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnSelPath = new DevComponents.DotNetBar.ButtonX();
            this.lblPath = new DevComponents.DotNetBar.LabelX();
            this.tbPath = new ValvoNia.UI.SpTextBox();
            this.lblEntryPointInp = new DevComponents.DotNetBar.LabelX();
            this.lblPortNum = new DevComponents.DotNetBar.LabelX();
            this.lblPcName = new DevComponents.DotNetBar.LabelX();
            this.cbComType = new ValvoNia.UI.SpComboBox();
            this.lblComType = new DevComponents.DotNetBar.LabelX();
            this.tbEntryPointInp = new ValvoNia.UI.SpTextBox();
            this.iiPortNum = new ElnoRa.SpIntegerInput();
            this.tbPcName = new ValvoNia.UI.SpTextBox();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.cbExpTooling = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.lblFormat = new DevComponents.DotNetBar.LabelX();
            this.chbPreview = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.stiExport = new DevComponents.DotNetBar.SuperTabItem();
            this.cbNote2BarName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbUnitEntity = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.stiOutput = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlDstvOptions = new DevComponents.DotNetBar.PanelEx();
            this.dstvToolingsOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvToolingsExportOptionsControl();
            this.dstvHeaderOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvHeaderExportOptionsControl();
            this.stiDstv = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).BeginInit();
            this.superTabControl.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).BeginInit();
            this.superTabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.superTabControlPanel1.SuspendLayout();
            this.pnlDstvOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 379);
            this.stateBar.Size = new System.Drawing.Size(1075, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.superTabControl);
            this.pnlPrincipal.Size = new System.Drawing.Size(1075, 379);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // superTabControl
            // 
            this.superTabControl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            this.superTabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl.ControlBox.MenuBox.Name = "";
            this.superTabControl.ControlBox.MenuBox.Visible = false;
            this.superTabControl.ControlBox.Name = "";
            this.superTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl.ControlBox.MenuBox,
            this.superTabControl.ControlBox.CloseBox});
            this.superTabControl.Controls.Add(this.superTabControlPanel1);
            this.superTabControl.Controls.Add(this.superTabControlPanel2);
            this.superTabControl.Controls.Add(this.superTabControlPanel3);
            this.superTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl.ForeColor = System.Drawing.Color.Black;
            this.superTabControl.Location = new System.Drawing.Point(0, 0);
            this.superTabControl.Name = "superTabControl";
            this.superTabControl.ReorderTabsEnabled = false;
            this.superTabControl.SelectedTabFont = new System.Drawing.Font("Courier New", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
            this.superTabControl.SelectedTabIndex = 1;
            this.superTabControl.Size = new System.Drawing.Size(1075, 379);
            this.superTabControl.TabFont = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl.TabIndex = 0;
            this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiExport,
            this.stiDstv,
            this.stiOutput});
            this.superTabControl.Text = "superTabControl1";
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.btnSelPath);
            this.superTabControlPanel3.Controls.Add(this.lblPath);
            this.superTabControlPanel3.Controls.Add(this.tbPath);
            this.superTabControlPanel3.Controls.Add(this.lblEntryPointInp);
            this.superTabControlPanel3.Controls.Add(this.lblPortNum);
            this.superTabControlPanel3.Controls.Add(this.lblPcName);
            this.superTabControlPanel3.Controls.Add(this.cbComType);
            this.superTabControlPanel3.Controls.Add(this.lblComType);
            this.superTabControlPanel3.Controls.Add(this.tbEntryPointInp);
            this.superTabControlPanel3.Controls.Add(this.iiPortNum);
            this.superTabControlPanel3.Controls.Add(this.tbPcName);
            this.superTabControlPanel3.Controls.Add(this.btnValidate);
            this.superTabControlPanel3.Controls.Add(this.chkUsePrjName);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(1075, 354);
            this.superTabControlPanel3.TabIndex = 0;
            this.superTabControlPanel3.TabItem = this.stiOutput;
            // 
            // btnValidate
            // 
            this.btnValidate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnValidate.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnValidate.Location = new System.Drawing.Point(243, 61);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(90, 20);
            this.btnValidate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnValidate.TabIndex = 29;
            this.btnValidate.Text = "Validate";
            // 
            // chkUsePrjName
            // 
            this.chkUsePrjName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.chkUsePrjName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUsePrjName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "UsePrjNameInFileName", true));
            this.chkUsePrjName.Location = new System.Drawing.Point(12, 139);
            this.chkUsePrjName.Name = "chkUsePrjName";
            this.chkUsePrjName.Size = new System.Drawing.Size(293, 23);
            this.chkUsePrjName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkUsePrjName.TabIndex = 28;
            this.chkUsePrjName.Text = "Use project name to identify job archive";
            // 
            // btnSelPath
            // 
            this.btnSelPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelPath.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnSelPath.Location = new System.Drawing.Point(307, 113);
            this.btnSelPath.Name = "btnSelPath";
            this.btnSelPath.Size = new System.Drawing.Size(26, 20);
            this.btnSelPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSelPath.TabIndex = 27;
            this.btnSelPath.Text = "...";
            // 
            // lblPath
            // 
            this.lblPath.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPath.Location = new System.Drawing.Point(13, 110);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(75, 23);
            this.lblPath.TabIndex = 25;
            this.lblPath.Text = "File path:";
            // 
            // tbPath
            // 
            // 
            // 
            // 
            this.tbPath.Border.Class = "TextBoxBorder";
            this.tbPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "FilePath", true));
            this.tbPath.DisabledBackColor = System.Drawing.Color.White;
            this.tbPath.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPath.FocusHighlightEnabled = true;
            this.tbPath.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPath.Location = new System.Drawing.Point(123, 113);
            this.tbPath.Name = "tbPath";
            this.tbPath.PreventEnterBeep = true;
            this.tbPath.Size = new System.Drawing.Size(178, 20);
            this.tbPath.TabIndex = 26;
            // 
            // lblEntryPointInp
            // 
            this.lblEntryPointInp.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblEntryPointInp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEntryPointInp.Location = new System.Drawing.Point(13, 84);
            this.lblEntryPointInp.Name = "lblEntryPointInp";
            this.lblEntryPointInp.Size = new System.Drawing.Size(75, 23);
            this.lblEntryPointInp.TabIndex = 23;
            this.lblEntryPointInp.Text = "Entry point";
            // 
            // lblPortNum
            // 
            this.lblPortNum.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPortNum.Location = new System.Drawing.Point(12, 61);
            this.lblPortNum.Name = "lblPortNum";
            this.lblPortNum.Size = new System.Drawing.Size(75, 23);
            this.lblPortNum.TabIndex = 21;
            this.lblPortNum.Text = "Port number";
            // 
            // lblPcName
            // 
            this.lblPcName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPcName.Location = new System.Drawing.Point(13, 32);
            this.lblPcName.Name = "lblPcName";
            this.lblPcName.Size = new System.Drawing.Size(75, 23);
            this.lblPcName.TabIndex = 19;
            this.lblPcName.Text = "Pc name";
            // 
            // cbComType
            // 
            this.cbComType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.bsOptions, "CommTypeInt", true));
            this.cbComType.DisplayMember = "Text";
            this.cbComType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbComType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComType.ForeColor = System.Drawing.Color.Black;
            this.cbComType.FormattingEnabled = true;
            this.cbComType.ItemHeight = 15;
            this.cbComType.Location = new System.Drawing.Point(123, 8);
            this.cbComType.Name = "cbComType";
            this.cbComType.Size = new System.Drawing.Size(210, 21);
            this.cbComType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbComType.TabIndex = 18;
            // 
            // lblComType
            // 
            this.lblComType.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblComType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComType.Location = new System.Drawing.Point(12, 7);
            this.lblComType.Name = "lblComType";
            this.lblComType.Size = new System.Drawing.Size(112, 23);
            this.lblComType.TabIndex = 17;
            this.lblComType.Text = "Communication type";
            // 
            // tbEntryPointInp
            // 
            // 
            // 
            // 
            this.tbEntryPointInp.Border.Class = "TextBoxBorder";
            this.tbEntryPointInp.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbEntryPointInp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "EntryPointOut", true));
            this.tbEntryPointInp.DisabledBackColor = System.Drawing.Color.White;
            this.tbEntryPointInp.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbEntryPointInp.FocusHighlightEnabled = true;
            this.tbEntryPointInp.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEntryPointInp.Location = new System.Drawing.Point(123, 87);
            this.tbEntryPointInp.Name = "tbEntryPointInp";
            this.tbEntryPointInp.PreventEnterBeep = true;
            this.tbEntryPointInp.Size = new System.Drawing.Size(211, 20);
            this.tbEntryPointInp.TabIndex = 24;
            // 
            // iiPortNum
            // 
            // 
            // 
            // 
            this.iiPortNum.BackgroundStyle.Class = "TextBoxBorder";
            this.iiPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPortNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPortNum.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "PcPort", true));
            this.iiPortNum.Location = new System.Drawing.Point(123, 61);
            this.iiPortNum.LockUpdateCheckedObject = true;
            this.iiPortNum.MaxValue = 65535;
            this.iiPortNum.MinValue = 1;
            this.iiPortNum.Name = "iiPortNum";
            this.iiPortNum.ShowUpDown = true;
            this.iiPortNum.Size = new System.Drawing.Size(100, 20);
            this.iiPortNum.TabIndex = 22;
            this.iiPortNum.Value = 1;
            // 
            // tbPcName
            // 
            // 
            // 
            // 
            this.tbPcName.Border.Class = "TextBoxBorder";
            this.tbPcName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PcName", true));
            this.tbPcName.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcName.FocusHighlightEnabled = true;
            this.tbPcName.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPcName.Location = new System.Drawing.Point(123, 35);
            this.tbPcName.Name = "tbPcName";
            this.tbPcName.PreventEnterBeep = true;
            this.tbPcName.Size = new System.Drawing.Size(100, 20);
            this.tbPcName.TabIndex = 20;
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.AutoSize = true;
            this.superTabControlPanel2.Controls.Add(this.cbNote2BarName);
            this.superTabControlPanel2.Controls.Add(this.cbUnitEntity);
            this.superTabControlPanel2.Controls.Add(this.cbExpTooling);
            this.superTabControlPanel2.Controls.Add(this.cbFormat);
            this.superTabControlPanel2.Controls.Add(this.lblFormat);
            this.superTabControlPanel2.Controls.Add(this.chbPreview);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(1075, 354);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.stiExport;
            // 
            // cbExpTooling
            // 
            this.cbExpTooling.AutoSize = true;
            this.cbExpTooling.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.cbExpTooling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbExpTooling.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ExportTooling", true));
            this.cbExpTooling.Location = new System.Drawing.Point(39, 84);
            this.cbExpTooling.Name = "cbExpTooling";
            this.cbExpTooling.Size = new System.Drawing.Size(93, 15);
            this.cbExpTooling.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbExpTooling.TabIndex = 4;
            this.cbExpTooling.Text = "Export toolings";
            // 
            // cbFormat
            // 
            this.cbFormat.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsOptions, "ExportFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFormat.DisplayMember = "DisplayMember";
            this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.ForeColor = System.Drawing.Color.Black;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(92, 22);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(106, 20);
            this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFormat.TabIndex = 2;
            this.cbFormat.ValueMember = "Value";
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(39, 25);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(37, 15);
            this.lblFormat.TabIndex = 1;
            this.lblFormat.Text = "Format";
            // 
            // chbPreview
            // 
            this.chbPreview.AutoSize = true;
            this.chbPreview.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.chbPreview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPreview.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "WithPreview", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbPreview.Location = new System.Drawing.Point(39, 63);
            this.chbPreview.Name = "chbPreview";
            this.chbPreview.Size = new System.Drawing.Size(57, 15);
            this.chbPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbPreview.TabIndex = 3;
            this.chbPreview.Text = "Preview";
            // 
            // stiExport
            // 
            this.stiExport.AttachedControl = this.superTabControlPanel2;
            this.stiExport.GlobalItem = false;
            this.stiExport.Name = "stiExport";
            this.stiExport.Text = "Export";
            // 
            // cbNote2BarName
            // 
            this.cbNote2BarName.AutoSize = true;
            this.cbNote2BarName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.cbNote2BarName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbNote2BarName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Note2BarName", true));
            this.cbNote2BarName.Location = new System.Drawing.Point(39, 126);
            this.cbNote2BarName.Name = "cbNote2BarName";
            this.cbNote2BarName.Size = new System.Drawing.Size(179, 15);
            this.cbNote2BarName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbNote2BarName.TabIndex = 6;
            this.cbNote2BarName.Text = "Use note to declare barname";
            // 
            // cbUnitEntity
            // 
            this.cbUnitEntity.AutoSize = true;
            this.cbUnitEntity.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.cbUnitEntity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUnitEntity.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "EntityUnit", true));
            this.cbUnitEntity.Location = new System.Drawing.Point(39, 105);
            this.cbUnitEntity.Name = "cbUnitEntity";
            this.cbUnitEntity.Size = new System.Drawing.Size(73, 15);
            this.cbUnitEntity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbUnitEntity.TabIndex = 5;
            this.cbUnitEntity.Text = "Unit entity";
            // 
            // stiOutput
            // 
            this.stiOutput.AttachedControl = this.superTabControlPanel3;
            this.stiOutput.GlobalItem = false;
            this.stiOutput.Name = "stiOutput";
            this.stiOutput.Text = "Output";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.pnlDstvOptions);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(1075, 354);
            this.superTabControlPanel1.TabIndex = 0;
            this.superTabControlPanel1.TabItem = this.stiDstv;
            // 
            // pnlDstvOptions
            // 
            this.pnlDstvOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDstvOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDstvOptions.Controls.Add(this.dstvToolingsOptions);
            this.pnlDstvOptions.Controls.Add(this.dstvHeaderOptions);
            this.pnlDstvOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDstvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDstvOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlDstvOptions.Name = "pnlDstvOptions";
            this.pnlDstvOptions.Size = new System.Drawing.Size(1075, 354);
            this.pnlDstvOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDstvOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDstvOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDstvOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDstvOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDstvOptions.Style.GradientAngle = 90;
            this.pnlDstvOptions.TabIndex = 0;
            // 
            // dstvToolingsOptions
            // 
            this.dstvToolingsOptions.Location = new System.Drawing.Point(3, 0);
            this.dstvToolingsOptions.Name = "dstvToolingsOptions";
            this.dstvToolingsOptions.Size = new System.Drawing.Size(703, 343);
            this.dstvToolingsOptions.TabIndex = 2;
            // 
            // dstvHeaderOptions
            // 
            this.dstvHeaderOptions.Location = new System.Drawing.Point(712, 0);
            this.dstvHeaderOptions.Name = "dstvHeaderOptions";
            this.dstvHeaderOptions.Size = new System.Drawing.Size(357, 343);
            this.dstvHeaderOptions.TabIndex = 1;
            // 
            // stiDstv
            // 
            this.stiDstv.AttachedControl = this.superTabControlPanel1;
            this.stiDstv.GlobalItem = false;
            this.stiDstv.Name = "stiDstv";
            this.stiDstv.Text = "DSTV";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(1075, 421);
            this.HelpId = 202;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).EndInit();
            this.superTabControl.ResumeLayout(false);
            this.superTabControl.PerformLayout();
            this.superTabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).EndInit();
            this.superTabControlPanel1.ResumeLayout(false);
            this.pnlDstvOptions.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
