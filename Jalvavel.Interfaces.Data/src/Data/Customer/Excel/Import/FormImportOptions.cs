/*
 * Lays out an import options dialog on the inherited main panel, with a compare-data check box, a
 * starting-row number box and an Excel column editor. Each control is bound through bsOptions to
 * one ImportOptions property, and OnPropertyChanged writes each edit straight back. Until a real
 * options object is assigned, bsOptions knows only the ImportOptions type.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Data.Customer.Excel.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        #region Campos
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Internal so FormImportOptionsManager can replace the type-only DataSource with the
        /// options object being edited.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        private ElnoRa.ExcelColumnSetting excelColumnSetting;
        private DevComponents.DotNetBar.LabelX lblColumn;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCompare;
        private DevComponents.DotNetBar.LabelX lblCompare;
        private DevComponents.DotNetBar.LabelX lblfirstRowIndex;
        private ElnoRa.SpIntegerInput npStartRowIndex;
        #endregion

        public FormImportOptions()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.excelColumnSetting = new ElnoRa.ExcelColumnSetting();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblColumn = new DevComponents.DotNetBar.LabelX();
            this.chbCompare = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCompare = new DevComponents.DotNetBar.LabelX();
            this.lblfirstRowIndex = new DevComponents.DotNetBar.LabelX();
            this.npStartRowIndex = new ElnoRa.SpIntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.npStartRowIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 341);
            this.stateBar.Size = new System.Drawing.Size(408, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.chbCompare);
            this.pnlPrincipal.Controls.Add(this.lblCompare);
            this.pnlPrincipal.Controls.Add(this.lblfirstRowIndex);
            this.pnlPrincipal.Controls.Add(this.npStartRowIndex);
            this.pnlPrincipal.Controls.Add(this.lblColumn);
            this.pnlPrincipal.Controls.Add(this.excelColumnSetting);
            this.pnlPrincipal.Size = new System.Drawing.Size(408, 341);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // excelColumnSetting
            // 
            this.excelColumnSetting.Location = new System.Drawing.Point(49, 112);
            this.excelColumnSetting.Name = "excelColumnSetting";
            this.excelColumnSetting.Size = new System.Drawing.Size(313, 208);
            this.excelColumnSetting.TabIndex = 0;
            this.excelColumnSetting.Value = null;
            this.excelColumnSetting.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ColumnSettings", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // lblColumn
            // 
            this.lblColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblColumn.Location = new System.Drawing.Point(29, 80);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(75, 23);
            this.lblColumn.TabIndex = 1;
            this.lblColumn.Text = "Colunas:";
            // 
            // chbCompare
            // 
            this.chbCompare.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCompare.Location = new System.Drawing.Point(138, 23);
            this.chbCompare.Name = "chbCompare";
            this.chbCompare.Size = new System.Drawing.Size(13, 23);
            this.chbCompare.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCompare.TabIndex = 6;
            this.chbCompare.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CompareData", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblCompare
            // 
            this.lblCompare.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCompare.Location = new System.Drawing.Point(29, 23);
            this.lblCompare.Name = "lblCompare";
            this.lblCompare.Size = new System.Drawing.Size(103, 23);
            this.lblCompare.TabIndex = 5;
            this.lblCompare.Text = "Comparar dados:";
            // 
            // lblfirstRowIndex
            // 
            this.lblfirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblfirstRowIndex.Location = new System.Drawing.Point(29, 51);
            this.lblfirstRowIndex.Name = "lblfirstRowIndex";
            this.lblfirstRowIndex.Size = new System.Drawing.Size(103, 23);
            this.lblfirstRowIndex.TabIndex = 7;
            this.lblfirstRowIndex.Text = "Linha inicial:";
            // 
            // npStartRowIndex
            // 
            this.npStartRowIndex.AllowEmptyState = false;
            this.npStartRowIndex.BackgroundStyle.Class = "DateTimeInputBackground";
            this.npStartRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.npStartRowIndex.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.npStartRowIndex.Location = new System.Drawing.Point(138, 54);
            this.npStartRowIndex.MinValue = 0;
            this.npStartRowIndex.Name = "npStartRowIndex";
            this.npStartRowIndex.ShowUpDown = true;
            this.npStartRowIndex.Size = new System.Drawing.Size(67, 20);
            this.npStartRowIndex.TabIndex = 8;
            this.npStartRowIndex.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "StartRowIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(408, 383);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.npStartRowIndex)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
