namespace Jalvavel.Interfaces.Torvonix.Stock.Excel.Import
{
    partial class FormImportOptions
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.iiProfile = new ElnoRa.SpIntegerInput();
            this.iiType = new ElnoRa.SpIntegerInput();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.iiLength = new ElnoRa.SpIntegerInput();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.chkShowErrorLog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbBackupPath = new ElnoRa.PathTextBox();
            this.lblBackupPath = new DevComponents.DotNetBar.LabelX();
            this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLength)).BeginInit();
            this.gpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 253);
            this.stateBar.Size = new System.Drawing.Size(606, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(606, 253);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Torvonix.Stock.Excel.Import.ImportOptions);
            // 
            // iiProfile
            // 
            this.iiProfile.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiProfile.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiProfile.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ProfileMaterialColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiProfile.Location = new System.Drawing.Point(122, 14);
            this.iiProfile.MinValue = -1;
            this.iiProfile.Name = "iiProfile";
            this.iiProfile.ShowUpDown = true;
            this.iiProfile.Size = new System.Drawing.Size(56, 20);
            this.iiProfile.TabIndex = 0;
            // 
            // iiType
            // 
            this.iiType.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiType.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiType.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "StockTypeColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiType.Location = new System.Drawing.Point(122, 89);
            this.iiType.MinValue = -1;
            this.iiType.Name = "iiType";
            this.iiType.ShowUpDown = true;
            this.iiType.Size = new System.Drawing.Size(56, 20);
            this.iiType.TabIndex = 1;
            // 
            // iiQuantity
            // 
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "QuantityColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantity.Location = new System.Drawing.Point(122, 64);
            this.iiQuantity.MinValue = -1;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(56, 20);
            this.iiQuantity.TabIndex = 0;
            // 
            // iiLength
            // 
            this.iiLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLength.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "LengthColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLength.Location = new System.Drawing.Point(122, 41);
            this.iiLength.MinValue = -1;
            this.iiLength.Name = "iiLength";
            this.iiLength.ShowUpDown = true;
            this.iiLength.Size = new System.Drawing.Size(56, 20);
            this.iiLength.TabIndex = 3;
            // 
            // lblProfile
            // 
            this.lblProfile.BackColor = System.Drawing.Color.Transparent;
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(15, 15);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(90, 18);
            this.lblProfile.TabIndex = 8;
            this.lblProfile.Text = "Profile";
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(15, 90);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(90, 18);
            this.lblMaterial.TabIndex = 9;
            this.lblMaterial.Text = "Type";
            // 
            // lblLength
            // 
            this.lblLength.BackColor = System.Drawing.Color.Transparent;
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(15, 42);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(90, 18);
            this.lblLength.TabIndex = 12;
            this.lblLength.Text = "Length";
            // 
            // chkShowErrorLog
            // 
            this.chkShowErrorLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkShowErrorLog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ShowErrorLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkShowErrorLog.Location = new System.Drawing.Point(288, 40);
            this.chkShowErrorLog.Name = "chkShowErrorLog";
            this.chkShowErrorLog.Size = new System.Drawing.Size(263, 20);
            this.chkShowErrorLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkShowErrorLog.TabIndex = 4;
            this.chkShowErrorLog.Text = "Show error log after import";
            // 
            // tbBackupPath
            // 
            this.tbBackupPath.BackgroundStyle.Class = "TextBoxBorder";
            this.tbBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBackupPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "BackupFolderPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbBackupPath.Location = new System.Drawing.Point(24, 149);
            this.tbBackupPath.Name = "tbBackupPath";
            this.tbBackupPath.Size = new System.Drawing.Size(514, 20);
            this.tbBackupPath.TabIndex = 0;
            this.tbBackupPath.Text = "";
            this.tbBackupPath.ValidateOnValidPath = true;
            // 
            // lblBackupPath
            // 
            this.lblBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackupPath.Location = new System.Drawing.Point(24, 128);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new System.Drawing.Size(200, 15);
            this.lblBackupPath.TabIndex = 9;
            this.lblBackupPath.Text = "Backup Path";
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackColor = System.Drawing.Color.Transparent;
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(15, 66);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(90, 18);
            this.lblQuantity.TabIndex = 15;
            this.lblQuantity.Text = "Quantity";
            // 
            // gpGeneral
            // 
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpGeneral.Controls.Add(this.tbBackupPath);
            this.gpGeneral.Controls.Add(this.lblQuantity);
            this.gpGeneral.Controls.Add(this.lblBackupPath);
            this.gpGeneral.Controls.Add(this.lblProfile);
            this.gpGeneral.Controls.Add(this.iiQuantity);
            this.gpGeneral.Controls.Add(this.iiLength);
            this.gpGeneral.Controls.Add(this.chkShowErrorLog);
            this.gpGeneral.Controls.Add(this.lblMaterial);
            this.gpGeneral.Controls.Add(this.iiType);
            this.gpGeneral.Controls.Add(this.lblLength);
            this.gpGeneral.Controls.Add(this.iiProfile);
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(21, 26);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(563, 206);
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 35;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(606, 295);
            this.HelpId = 165;
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLength)).EndInit();
            this.gpGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.BindingSource bsOptions;
        private ElnoRa.SpIntegerInput iiProfile;
        private ElnoRa.SpIntegerInput iiType;
        private ElnoRa.SpIntegerInput iiLength;
        private DevComponents.DotNetBar.LabelX lblProfile;
        private DevComponents.DotNetBar.LabelX lblMaterial;
        private DevComponents.DotNetBar.LabelX lblLength;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkShowErrorLog;
        internal ElnoRa.PathTextBox tbBackupPath;
        internal DevComponents.DotNetBar.LabelX lblBackupPath;
        internal System.Windows.Forms.ToolTip toolTipMgr;
        private DevComponents.DotNetBar.LabelX lblQuantity;
        internal ElnoRa.SpIntegerInput iiQuantity;
        private DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
    }
}
