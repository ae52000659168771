namespace Jalvavel.Interfaces.Data.Supplier.Excel.Import
{
    public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.BindingSource bsOptions;
        private ElnoRa.ExcelColumnSetting supplierExcelColumnSetting;
        private DevComponents.DotNetBar.LabelX lblSupplierColumns;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbIsAddressImportEnabled;
        internal ElnoRa.SpIntegerInput iiFirstRowNumberToImport;
        internal DevComponents.DotNetBar.LabelX lblFirstRowNumberToImport;
        internal ElnoRa.ExcelColumnSetting addressExcelColumnSetting;

        /// <summary>
        /// Constructeur.
        /// </summary>
        public FormImportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFirstRowNumberToImport = new DevComponents.DotNetBar.LabelX();
            this.iiFirstRowNumberToImport = new ElnoRa.SpIntegerInput();
            this.chbIsAddressImportEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.supplierExcelColumnSetting = new ElnoRa.ExcelColumnSetting();
            this.lblSupplierColumns = new DevComponents.DotNetBar.LabelX();
            this.addressExcelColumnSetting = new ElnoRa.ExcelColumnSetting();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFirstRowNumberToImport)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.iiFirstRowNumberToImport);
            this.pnlPrincipal.Controls.Add(this.lblFirstRowNumberToImport);
            this.pnlPrincipal.Controls.Add(this.chbIsAddressImportEnabled);
            this.pnlPrincipal.Controls.Add(this.addressExcelColumnSetting);
            this.pnlPrincipal.Controls.Add(this.lblSupplierColumns);
            this.pnlPrincipal.Controls.Add(this.supplierExcelColumnSetting);
            this.pnlPrincipal.Size = new System.Drawing.Size(750, 395);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 395);
            this.stateBar.Size = new System.Drawing.Size(750, 42);
            // 
            // lblFirstRowNumberToImport
            // 
            this.lblFirstRowNumberToImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFirstRowNumberToImport.Location = new System.Drawing.Point(29, 12);
            this.lblFirstRowNumberToImport.Name = "lblFirstRowNumberToImport";
            this.lblFirstRowNumberToImport.Size = new System.Drawing.Size(234, 23);
            this.lblFirstRowNumberToImport.TabIndex = 26;
            this.lblFirstRowNumberToImport.Text = "#FirstNumberToImport";
            // 
            // iiFirstRowNumberToImport
            // 
            this.iiFirstRowNumberToImport.BackgroundStyle.Class = "";
            this.iiFirstRowNumberToImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiFirstRowNumberToImport.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiFirstRowNumberToImport.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "FirstRowNumberToImport", true));
            this.iiFirstRowNumberToImport.AllowEmptyState = false;
            this.iiFirstRowNumberToImport.LockUpdateCheckedObject = true;
            this.iiFirstRowNumberToImport.Location = new System.Drawing.Point(269, 12);
            this.iiFirstRowNumberToImport.MaxValue = 99999;
            this.iiFirstRowNumberToImport.MinValue = 1;
            this.iiFirstRowNumberToImport.Name = "iiFirstRowNumberToImport";
            this.iiFirstRowNumberToImport.ShowUpDown = true;
            this.iiFirstRowNumberToImport.Size = new System.Drawing.Size(93, 20);
            this.iiFirstRowNumberToImport.TabIndex = 27;
            this.iiFirstRowNumberToImport.Value = 1;
            // 
            // chbIsAddressImportEnabled
            // 
            this.chbIsAddressImportEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbIsAddressImportEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsAddressImportEnabled", true));
            this.chbIsAddressImportEnabled.Location = new System.Drawing.Point(392, 40);
            this.chbIsAddressImportEnabled.Name = "chbIsAddressImportEnabled";
            this.chbIsAddressImportEnabled.Size = new System.Drawing.Size(150, 23);
            this.chbIsAddressImportEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbIsAddressImportEnabled.TabIndex = 24;
            this.chbIsAddressImportEnabled.Text = "#AddressImportIsEnabled";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // supplierExcelColumnSetting
            // 
            this.supplierExcelColumnSetting.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "SupplierColumnSettings", true));
            this.supplierExcelColumnSetting.Location = new System.Drawing.Point(49, 69);
            this.supplierExcelColumnSetting.Name = "supplierExcelColumnSetting";
            this.supplierExcelColumnSetting.Size = new System.Drawing.Size(313, 315);
            this.supplierExcelColumnSetting.TabIndex = 0;
            this.supplierExcelColumnSetting.Value = null;
            // 
            // lblSupplierColumns
            // 
            this.lblSupplierColumns.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSupplierColumns.Location = new System.Drawing.Point(29, 40);
            this.lblSupplierColumns.Name = "lblSupplierColumns";
            this.lblSupplierColumns.Size = new System.Drawing.Size(75, 23);
            this.lblSupplierColumns.TabIndex = 1;
            this.lblSupplierColumns.Text = "#SupplierColumns";
            // 
            // addressExcelColumnSetting
            // 
            this.addressExcelColumnSetting.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "AddressColumnSettings", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.addressExcelColumnSetting.Location = new System.Drawing.Point(415, 71);
            this.addressExcelColumnSetting.Name = "addressExcelColumnSetting";
            this.addressExcelColumnSetting.Size = new System.Drawing.Size(313, 313);
            this.addressExcelColumnSetting.TabIndex = 2;
            this.addressExcelColumnSetting.Value = null;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(750, 437);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFirstRowNumberToImport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
