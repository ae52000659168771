namespace Jalvavel.Interfaces.Plm.PlateNesting.Export
{
    partial class FormExportOptions
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chbAddEncryptedHeader = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chkTandem = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbExportPath2 = new ElnoRa.PathTextBox();
            this.chkCAM = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkPNI = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.gpExport = new ElnoRa.RadioButtonPanel();
            this.rbTout = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbTransmission = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbExport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptionsRensaren = new System.Windows.Forms.BindingSource(this.components);
            this.chkStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.lblHeatNoPlaceholder = new DevComponents.DotNetBar.LabelX();
            this.sptbSupplPlaceholder = new ElnoRa.SPTextBox();
            this.sptbHeatNoPlaceholder = new ElnoRa.SPTextBox();
            this.stiRensaren = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.chkProgramSubDirGroup = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbDxf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkMEB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbExportPalettisation = new ElnoRa.PathTextBox();
            this.chkPalettising = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.stiLegacy = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).BeginInit();
            this.superTabControl.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.gpExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptionsRensaren)).BeginInit();
            this.superTabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 344);
            this.stateBar.Size = new System.Drawing.Size(468, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.superTabControl);
            this.pnlPrincipal.Size = new System.Drawing.Size(468, 344);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // chbAddEncryptedHeader
            // 
            this.chbAddEncryptedHeader.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbAddEncryptedHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAddEncryptedHeader.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "WriteEncryptedHeaderFlag", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbAddEncryptedHeader.Location = new System.Drawing.Point(12, 14);
            this.chbAddEncryptedHeader.Name = "chbAddEncryptedHeader";
            this.chbAddEncryptedHeader.Size = new System.Drawing.Size(143, 23);
            this.chbAddEncryptedHeader.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbAddEncryptedHeader.TabIndex = 0;
            this.chbAddEncryptedHeader.Text = "Add EncryptedHeader";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.PlateNesting.Export.ExportOptions);
            // 
            // chkTandem
            // 
            this.chkTandem.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkTandem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkTandem.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "Tandem", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkTandem.Location = new System.Drawing.Point(12, 43);
            this.chkTandem.Name = "chkTandem";
            this.chkTandem.Size = new System.Drawing.Size(143, 23);
            this.chkTandem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkTandem.TabIndex = 1;
            this.chkTandem.Text = "Tandem";
            // 
            // tbExportPath2
            // 
            this.tbExportPath2.BackgroundStyle.Class = "TextBoxBorder";
            this.tbExportPath2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbExportPath2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "ExportPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbExportPath2.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Tandem", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbExportPath2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExportPath2.Location = new System.Drawing.Point(47, 72);
            this.tbExportPath2.MandatoryField = false;
            this.tbExportPath2.Name = "tbExportPath2";
            this.tbExportPath2.ShowNewFolderButton = false;
            this.tbExportPath2.Size = new System.Drawing.Size(409, 20);
            this.tbExportPath2.SupportFilterExtension = true;
            this.tbExportPath2.TabIndex = 2;
            this.tbExportPath2.Text = "";
            // 
            // chkCAM
            // 
            this.chkCAM.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkCAM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkCAM.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "CAMExchange", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCAM.Location = new System.Drawing.Point(12, 98);
            this.chkCAM.Name = "chkCAM";
            this.chkCAM.Size = new System.Drawing.Size(143, 23);
            this.chkCAM.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkCAM.TabIndex = 3;
            this.chkCAM.Text = "CAM exchange";
            // 
            // chkPNI
            // 
            this.chkPNI.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkPNI.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkPNI.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "PNIExchange", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkPNI.Location = new System.Drawing.Point(12, 127);
            this.chkPNI.Name = "chkPNI";
            this.chkPNI.Size = new System.Drawing.Size(143, 23);
            this.chkPNI.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkPNI.TabIndex = 4;
            this.chkPNI.Text = "Etix PNI exchange";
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
            this.superTabControl.ControlBox.Name = "";
            this.superTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl.ControlBox.MenuBox,
            this.superTabControl.ControlBox.CloseBox});
            this.superTabControl.ForeColor = System.Drawing.Color.Black;
            this.superTabControl.Location = new System.Drawing.Point(0, 0);
            this.superTabControl.Name = "superTabControl";
            this.superTabControl.ReorderTabsEnabled = true;
            this.superTabControl.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl.SelectedTabIndex = 0;
            this.superTabControl.Size = new System.Drawing.Size(468, 344);
            this.superTabControl.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl.Controls.Add(this.superTabControlPanel2);
            this.superTabControl.Controls.Add(this.superTabControlPanel1);
            this.superTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiLegacy,
            this.stiRensaren});
            this.superTabControl.TabIndex = 5;
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.sptbHeatNoPlaceholder);
            this.superTabControlPanel2.Controls.Add(this.chkStock);
            this.superTabControlPanel2.Controls.Add(this.gpExport);
            this.superTabControlPanel2.Controls.Add(this.sptbSupplPlaceholder);
            this.superTabControlPanel2.Controls.Add(this.labelX3);
            this.superTabControlPanel2.Controls.Add(this.lblHeatNoPlaceholder);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(468, 319);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.stiRensaren;
            // 
            // gpExport
            // 
            this.gpExport.BackColor = System.Drawing.Color.White;
            this.gpExport.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpExport.CausesValidation = false;
            this.gpExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpExport.Controls.Add(this.rbTout);
            this.gpExport.Controls.Add(this.rbTransmission);
            this.gpExport.Controls.Add(this.rbExport);
            this.gpExport.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptionsRensaren, "ExportMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gpExport.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpExport.Location = new System.Drawing.Point(12, 165);
            this.gpExport.Name = "gpExport";
            this.gpExport.Size = new System.Drawing.Size(200, 112);
            // 
            // 
            // 
            this.gpExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpExport.Style.BackColorGradientAngle = 90;
            this.gpExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExport.Style.BorderBottomWidth = 1;
            this.gpExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExport.Style.BorderLeftWidth = 1;
            this.gpExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExport.Style.BorderRightWidth = 1;
            this.gpExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExport.Style.BorderTopWidth = 1;
            this.gpExport.Style.CornerDiameter = 4;
            this.gpExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpExport.TabIndex = 25;
            this.gpExport.Text = "Export :";
            this.gpExport.Value = 0;
            this.gpExport.ValueObject = 0;
            // 
            // rbTout
            // 
            this.rbTout.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbTout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbTout.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbTout.Location = new System.Drawing.Point(3, 56);
            this.rbTout.Name = "rbTout";
            this.rbTout.Size = new System.Drawing.Size(144, 23);
            this.rbTout.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbTout.TabIndex = 2;
            this.rbTout.TabStop = false;
            this.rbTout.Text = "Tramsmission and Export";
            // 
            // rbTransmission
            // 
            this.rbTransmission.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbTransmission.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbTransmission.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbTransmission.Checked = true;
            this.rbTransmission.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbTransmission.CheckValue = "Transmission";
            this.rbTransmission.Location = new System.Drawing.Point(3, 3);
            this.rbTransmission.Name = "rbTransmission";
            this.rbTransmission.Size = new System.Drawing.Size(144, 23);
            this.rbTransmission.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbTransmission.TabIndex = 0;
            this.rbTransmission.Text = "Transmission";
            // 
            // rbExport
            // 
            this.rbExport.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbExport.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbExport.Location = new System.Drawing.Point(3, 30);
            this.rbExport.Name = "rbExport";
            this.rbExport.Size = new System.Drawing.Size(144, 23);
            this.rbExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbExport.TabIndex = 1;
            this.rbExport.TabStop = false;
            this.rbExport.Text = "Export";
            // 
            // bsOptionsRensaren
            // 
            this.bsOptionsRensaren.DataSource = typeof(Jalvavel.Interfaces.Plm.PlateNesting.Export.ExportRensarenOptions);
            // 
            // chkStock
            // 
            this.chkStock.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkStock.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptionsRensaren, "UseStock", true));
            this.chkStock.Location = new System.Drawing.Point(12, 132);
            this.chkStock.Name = "chkStock";
            this.chkStock.Size = new System.Drawing.Size(143, 23);
            this.chkStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkStock.TabIndex = 5;
            this.chkStock.Text = "Stock";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(12, 65);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(166, 23);
            this.labelX3.TabIndex = 23;
            this.labelX3.Text = "Supplementary part placeholder";
            // 
            // lblHeatNoPlaceholder
            // 
            this.lblHeatNoPlaceholder.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeatNoPlaceholder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHeatNoPlaceholder.Location = new System.Drawing.Point(12, 9);
            this.lblHeatNoPlaceholder.Name = "lblHeatNoPlaceholder";
            this.lblHeatNoPlaceholder.Size = new System.Drawing.Size(166, 23);
            this.lblHeatNoPlaceholder.TabIndex = 22;
            this.lblHeatNoPlaceholder.Text = "HeatNo Placeholder";
            // 
            // sptbSupplPlaceholder
            // 
            // 
            // 
            // 
            this.sptbSupplPlaceholder.Border.Class = "TextBoxBorder";
            this.sptbSupplPlaceholder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbSupplPlaceholder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptionsRensaren, "PlaceholderSuppl", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.sptbSupplPlaceholder.DisabledBackColor = System.Drawing.Color.White;
            this.sptbSupplPlaceholder.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbSupplPlaceholder.FocusHighlightEnabled = true;
            this.sptbSupplPlaceholder.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sptbSupplPlaceholder.Location = new System.Drawing.Point(12, 93);
            this.sptbSupplPlaceholder.Name = "sptbSupplPlaceholder";
            this.sptbSupplPlaceholder.Size = new System.Drawing.Size(444, 20);
            this.sptbSupplPlaceholder.TabIndex = 21;
            // 
            // sptbHeatNoPlaceholder
            // 
            // 
            // 
            // 
            this.sptbHeatNoPlaceholder.Border.Class = "TextBoxBorder";
            this.sptbHeatNoPlaceholder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbHeatNoPlaceholder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptionsRensaren, "PlaceholderHeatNo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.sptbHeatNoPlaceholder.DisabledBackColor = System.Drawing.Color.White;
            this.sptbHeatNoPlaceholder.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbHeatNoPlaceholder.FocusHighlightEnabled = true;
            this.sptbHeatNoPlaceholder.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sptbHeatNoPlaceholder.Location = new System.Drawing.Point(12, 38);
            this.sptbHeatNoPlaceholder.Name = "sptbHeatNoPlaceholder";
            this.sptbHeatNoPlaceholder.Size = new System.Drawing.Size(444, 20);
            this.sptbHeatNoPlaceholder.TabIndex = 20;
            // 
            // stiRensaren
            // 
            this.stiRensaren.AttachedControl = this.superTabControlPanel2;
            this.stiRensaren.GlobalItem = false;
            this.stiRensaren.Name = "stiRensaren";
            this.stiRensaren.Text = "Rensaren";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.chkProgramSubDirGroup);
            this.superTabControlPanel1.Controls.Add(this.cbDxf);
            this.superTabControlPanel1.Controls.Add(this.chkMEB);
            this.superTabControlPanel1.Controls.Add(this.tbExportPalettisation);
            this.superTabControlPanel1.Controls.Add(this.chkPalettising);
            this.superTabControlPanel1.Controls.Add(this.chbAddEncryptedHeader);
            this.superTabControlPanel1.Controls.Add(this.tbExportPath2);
            this.superTabControlPanel1.Controls.Add(this.chkCAM);
            this.superTabControlPanel1.Controls.Add(this.chkTandem);
            this.superTabControlPanel1.Controls.Add(this.chkPNI);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(468, 319);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.stiLegacy;
            // 
            // chkProgramSubDirGroup
            // 
            this.chkProgramSubDirGroup.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkProgramSubDirGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkProgramSubDirGroup.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "UseProgramSubDirs", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkProgramSubDirGroup.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "PalettisingFlag", true));
            this.chkProgramSubDirGroup.Location = new System.Drawing.Point(47, 240);
            this.chkProgramSubDirGroup.Name = "chkProgramSubDirGroup";
            this.chkProgramSubDirGroup.Size = new System.Drawing.Size(281, 23);
            this.chkProgramSubDirGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkProgramSubDirGroup.TabIndex = 9;
            this.chkProgramSubDirGroup.Text = "Use program sub dirs (1/group)";
            // 
            // cbDxf
            // 
            this.cbDxf.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbDxf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDxf.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "DxfCopyFlag", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbDxf.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "PalettisingFlag", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbDxf.Location = new System.Drawing.Point(47, 211);
            this.cbDxf.Name = "cbDxf";
            this.cbDxf.Size = new System.Drawing.Size(143, 23);
            this.cbDxf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDxf.TabIndex = 8;
            this.cbDxf.Text = "DXF copy";
            // 
            // chkMEB
            // 
            this.chkMEB.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkMEB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMEB.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "WriteMebMetafile", true));
            this.chkMEB.Location = new System.Drawing.Point(12, 269);
            this.chkMEB.Name = "chkMEB";
            this.chkMEB.Size = new System.Drawing.Size(143, 23);
            this.chkMEB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMEB.TabIndex = 7;
            this.chkMEB.Text = "MEB META File";
            // 
            // tbExportPalettisation
            // 
            this.tbExportPalettisation.BackgroundStyle.Class = "TextBoxBorder";
            this.tbExportPalettisation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbExportPalettisation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PalettisationPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbExportPalettisation.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "PalettisingFlag", true));
            this.tbExportPalettisation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExportPalettisation.Location = new System.Drawing.Point(47, 185);
            this.tbExportPalettisation.MandatoryField = false;
            this.tbExportPalettisation.Name = "tbExportPalettisation";
            this.tbExportPalettisation.ShowNewFolderButton = false;
            this.tbExportPalettisation.Size = new System.Drawing.Size(409, 20);
            this.tbExportPalettisation.SupportFilterExtension = true;
            this.tbExportPalettisation.TabIndex = 6;
            this.tbExportPalettisation.Text = "";
            // 
            // chkPalettising
            // 
            this.chkPalettising.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chkPalettising.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkPalettising.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "PalettisingFlag", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkPalettising.Location = new System.Drawing.Point(12, 156);
            this.chkPalettising.Name = "chkPalettising";
            this.chkPalettising.Size = new System.Drawing.Size(143, 23);
            this.chkPalettising.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkPalettising.TabIndex = 5;
            this.chkPalettising.Text = "Palettisation";
            // 
            // stiLegacy
            // 
            this.stiLegacy.AttachedControl = this.superTabControlPanel1;
            this.stiLegacy.GlobalItem = false;
            this.stiLegacy.Name = "stiLegacy";
            this.stiLegacy.Text = "Legacy";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(468, 386);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).EndInit();
            this.superTabControl.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.gpExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptionsRensaren)).EndInit();
            this.superTabControlPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.PathTextBox tbExportPath2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbAddEncryptedHeader;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkTandem;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCAM;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkPNI;
        internal DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        internal DevComponents.DotNetBar.SuperTabItem stiRensaren;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        internal DevComponents.DotNetBar.SuperTabItem stiLegacy;
        internal ElnoRa.SPTextBox sptbSupplPlaceholder;
        internal ElnoRa.SPTextBox sptbHeatNoPlaceholder;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX lblHeatNoPlaceholder;
        public System.Windows.Forms.BindingSource bsOptionsRensaren;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkPalettising;
        internal ElnoRa.PathTextBox tbExportPalettisation;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkMEB;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkStock;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbDxf;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkProgramSubDirGroup;
        internal ElnoRa.RadioButtonPanel gpExport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbTout;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbExport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbTransmission;
    }
}
