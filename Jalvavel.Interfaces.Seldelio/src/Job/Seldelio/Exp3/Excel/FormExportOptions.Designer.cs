using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Schedule;

using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Job.Seldelio.Exp3.Excel
{
    public partial class FormExportOptions
    {
        private IContainer components;

        public FormExportOptions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components is not null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bsOptions = new BindingSource(this.components);
            this.lblCSVSeparator = new LabelX();
            this.tbCSVSeparator = new SPTextBox();
            this.lblFormat = new LabelX();
            this.cbFormat = new SpComboBox();
            this.upImportUnit = new UnitPicker();
            ((ISupportInitialize)this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)this.bsOptions).BeginInit();
            this.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Location = new System.Drawing.Point(0, 247);
            this.stateBar.Size = new System.Drawing.Size(610, 42);
            //
            // upImportUnit
            //
            this.upImportUnit.DataBindings.Add(new Binding("SP_Unite", this.bsOptions, "Unit", true, DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(348, 14);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = Enums.MeasurementType.Both;
            this.upImportUnit.SP_Unite = Enums.Unite.Inch;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 4;
            this.upImportUnit.Visible = false;
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.lblFormat);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Size = new System.Drawing.Size(610, 247);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Top | eBorderSide.Left | eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // bsOptions
            //
            this.bsOptions.DataSource = typeof(ExportOptions);
            //
            // cbFormat
            //
            this.cbFormat.Size = new System.Drawing.Size(130, 20);
            this.cbFormat.Style = eDotNetBarStyle.Metro;
            this.cbFormat.TabIndex = 3;
            //
            // lblCSVSeparator
            //
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 5;
            this.lblCSVSeparator.Text = "SP_CSV_SEPARATOR";
            //
            // tbCSVSeparator
            //
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new Binding("Text", this.bsOptions, "CSVSeparator", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 6;
            this.tbCSVSeparator.TextAlign = HorizontalAlignment.Center;
            //
            // lblFormat
            //
            this.lblFormat.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(30, 39);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(100, 23);
            this.lblFormat.TabIndex = 2;
            this.lblFormat.Text = "Export FileType";
            //
            // cbFormat
            //
            this.cbFormat.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(145, 40);
            this.cbFormat.Name = "cbFormat";
            //
            // FormExportOptions
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 289);
            this.Name = "FormExportOptions";
            this.pnlPrincipal.ResumeLayout(false);
            this.ShowInTaskbar = false;
            ((ISupportInitialize)this.bsOptions).EndInit();
            ((ISupportInitialize)this.stateBar).EndInit();
            this.ResumeLayout(false);
        }

        internal UnitPicker upImportUnit;
        private LabelX lblFormat;
        private LabelX lblCSVSeparator;

        internal SpComboBox cbFormat;
        internal SPTextBox tbCSVSeparator;

        internal BindingSource bsOptions;
    }
}
