/*
 * Defines an options dialog whose controls are bound through one BindingSource to the
 * ImportOptions properties Compare, FirstRowIndex and ColumnSettings, plus a manager that points
 * that BindingSource at a concrete options instance. Each binding uses OnPropertyChanged, so every
 * edit is written to the options object as soon as the control's value changes rather than when
 * the control is validated.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Data.Employee.Excel.Import
{
    public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal rather than private so that FormImportOptionsManager can replace its DataSource
        /// with the options instance being edited.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.LabelX lblfirstRowIndex;
        private ElnoRa.SpIntegerInput numFirstRowIndex;
        private ElnoRa.SPTextBox textBoxX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCompare;
        private DevComponents.DotNetBar.LabelX lblCompare;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX lblColumn;
        private ElnoRa.ExcelColumnSetting excelColumnsInfo;

        public FormImportOptions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // bsOptions was created with this container, so disposing the container also
                // releases the binding source.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX1 = new ElnoRa.SPTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.numFirstRowIndex = new ElnoRa.SpIntegerInput();
            this.lblfirstRowIndex = new DevComponents.DotNetBar.LabelX();
            this.lblCompare = new DevComponents.DotNetBar.LabelX();
            this.chbCompare = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.excelColumnsInfo = new ElnoRa.ExcelColumnSetting();
            this.lblColumn = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstRowIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 341);
            this.stateBar.Size = new System.Drawing.Size(408, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.textBoxX1);
            this.pnlPrincipal.Controls.Add(this.lblColumn);
            this.pnlPrincipal.Controls.Add(this.excelColumnsInfo);
            this.pnlPrincipal.Controls.Add(this.chbCompare);
            this.pnlPrincipal.Controls.Add(this.lblCompare);
            this.pnlPrincipal.Controls.Add(this.lblfirstRowIndex);
            this.pnlPrincipal.Controls.Add(this.numFirstRowIndex);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            this.pnlPrincipal.Size = new System.Drawing.Size(408, 341);
            // 
            // textBoxX1
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "FirstRowIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxX1.Location = new System.Drawing.Point(330, 54);
            this.textBoxX1.MaxLength = 1;
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.PreventEnterBeep = true;
            this.textBoxX1.Size = new System.Drawing.Size(32, 20);
            this.textBoxX1.TabIndex = 15;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // numFirstRowIndex
            // 
            this.numFirstRowIndex.AllowEmptyState = false;
            this.numFirstRowIndex.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numFirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numFirstRowIndex.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numFirstRowIndex.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "FirstRowIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numFirstRowIndex.Location = new System.Drawing.Point(138, 54);
            this.numFirstRowIndex.MinValue = 0;
            this.numFirstRowIndex.Name = "numFirstRowIndex";
            this.numFirstRowIndex.ShowUpDown = true;
            this.numFirstRowIndex.Size = new System.Drawing.Size(67, 20);
            this.numFirstRowIndex.TabIndex = 4;
            // 
            // lblfirstRowIndex
            // 
            this.lblfirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblfirstRowIndex.Location = new System.Drawing.Point(29, 51);
            this.lblfirstRowIndex.Name = "lblfirstRowIndex";
            this.lblfirstRowIndex.Size = new System.Drawing.Size(103, 23);
            this.lblfirstRowIndex.TabIndex = 3;
            this.lblfirstRowIndex.Text = "Première ligne";
            // 
            // lblCompare
            // 
            this.lblCompare.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCompare.Location = new System.Drawing.Point(29, 23);
            this.lblCompare.Name = "lblCompare";
            this.lblCompare.Size = new System.Drawing.Size(103, 23);
            this.lblCompare.TabIndex = 1;
            this.lblCompare.Text = "Compare";
            // 
            // chbCompare
            // 
            this.chbCompare.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCompare.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Compare", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbCompare.Location = new System.Drawing.Point(138, 23);
            this.chbCompare.Name = "chbCompare";
            this.chbCompare.Size = new System.Drawing.Size(13, 23);
            this.chbCompare.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCompare.TabIndex = 2;
            // 
            // excelColumnsInfo
            // 
            this.excelColumnsInfo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ColumnSettings", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.excelColumnsInfo.Location = new System.Drawing.Point(49, 112);
            this.excelColumnsInfo.Name = "excelColumnsInfo";
            this.excelColumnsInfo.TabIndex = 5;
            this.excelColumnsInfo.Value = null;
            this.excelColumnsInfo.Size = new System.Drawing.Size(313, 208);
            // 
            // lblColumn
            // 
            this.lblColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblColumn.Location = new System.Drawing.Point(29, 80);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(103, 23);
            this.lblColumn.TabIndex = 6;
            this.lblColumn.Text = "Colonnes";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(239, 51);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(85, 23);
            this.labelX1.TabIndex = 14;
            this.labelX1.Text = "Séparateur CSV:";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(408, 383);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstRowIndex)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }

    public class FormImportOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormImportOptions>
    {
        ImportOptions _Options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            _Options = options;

            // Replaces the design-time type with this instance, so every binding set up in
            // InitializeComponent reads and writes this object's properties from here on.
            this.Form.bsOptions.DataSource = _Options;
        }
    }
}
