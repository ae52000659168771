using System.Windows.Forms;

namespace Jalvavel.Interfaces.VelleTor.StockImport
{
    public partial class FormImportOptions
    {
        private global::System.ComponentModel.IContainer components;

        internal ElnoRa.UnitPicker upImportUnit;
        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.LabelX lblCSVSeparator;
        internal ElnoRa.SPTextBox tbCSVSeparator;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxHeadersOnFirstLine;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxDelUnusedStock;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxNestdetFilter;
        private DevComponents.DotNetBar.LabelX lblFilters;
        internal ElnoRa.SPTextBox tbFilters;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.bsOptions = new BindingSource(this.components);
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            this.cbxHeadersOnFirstLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxDelUnusedStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxNestdetFilter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbFilters = new ElnoRa.SPTextBox();
            this.lblFilters = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 249);
            this.stateBar.Size = new System.Drawing.Size(637, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cbxNestdetFilter);
            this.pnlPrincipal.Controls.Add(this.cbxDelUnusedStock);
            this.pnlPrincipal.Controls.Add(this.cbxHeadersOnFirstLine);
            this.pnlPrincipal.Controls.Add(this.lblFilters);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbFilters);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Size = new System.Drawing.Size(637, 249);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(326, 12);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.NA;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.NA;
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.TabIndex = 2;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(24, 13);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 0;
            this.lblCSVSeparator.Text = "CSV Séparateur";
            // 
            // tbCSVSeparator
            // 
            // 
            // 
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Location = new System.Drawing.Point(130, 12);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 1;
            this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbxHeadersOnFirstLine
            // 
            // 
            // 
            // 
            this.cbxHeadersOnFirstLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxHeadersOnFirstLine.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "HeadersOnFirstLine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxHeadersOnFirstLine.Location = new System.Drawing.Point(24, 47);
            this.cbxHeadersOnFirstLine.Name = "cbxHeadersOnFirstLine";
            this.cbxHeadersOnFirstLine.Size = new System.Drawing.Size(281, 23);
            this.cbxHeadersOnFirstLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxHeadersOnFirstLine.TabIndex = 3;
            this.cbxHeadersOnFirstLine.Text = "Entêtes en première ligne";
            // 
            // cbxDelUnusedStock
            // 
            // 
            // 
            // 
            this.cbxDelUnusedStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxDelUnusedStock.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "RemoveUnusedStock", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxDelUnusedStock.Location = new System.Drawing.Point(24, 107);
            this.cbxDelUnusedStock.Name = "cbxDelUnusedStock";
            this.cbxDelUnusedStock.Size = new System.Drawing.Size(281, 23);
            this.cbxDelUnusedStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxDelUnusedStock.TabIndex = 4;
            this.cbxDelUnusedStock.Text = "Supprimer stocks non utilisés";
            // 
            // cbxNestdetFilter
            // 
            // 
            // 
            // 
            this.cbxNestdetFilter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxNestdetFilter.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "NestdetFilter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxNestdetFilter.Location = new System.Drawing.Point(24, 77);
            this.cbxNestdetFilter.Name = "cbxNestdetFilter";
            this.cbxNestdetFilter.Size = new System.Drawing.Size(281, 23);
            this.cbxNestdetFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxNestdetFilter.TabIndex = 5;
            this.cbxNestdetFilter.Text = "Filtre CAO - Nesting";
            // 
            // tbFilters
            // 
            // 
            // 
            // 
            this.tbFilters.Border.Class = "TextBoxBorder";
            this.tbFilters.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFilters.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Filters", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFilters.Location = new System.Drawing.Point(130, 151);
            this.tbFilters.MaxLength = 150;
            this.tbFilters.Name = "tbFilters";
            this.tbFilters.Size = new System.Drawing.Size(495, 20);
            this.tbFilters.TabIndex = 6;
            // 
            // lblFilters
            // 
            this.lblFilters.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFilters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFilters.Location = new System.Drawing.Point(24, 152);
            this.lblFilters.Name = "lblFilters";
            this.lblFilters.Size = new System.Drawing.Size(90, 18);
            this.lblFilters.TabIndex = 5;
            this.lblFilters.Text = "Filtres";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(637, 291);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
