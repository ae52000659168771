using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;
using TextBoxX = DevComponents.DotNetBar.Controls.TextBoxX;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel
{
    public class FormExportOptions : FormBaseExportOptions
    {
        private IContainer components;

        internal UnitPicker upImportUnit;
        private LabelX lblFormat;
        private LabelX lblCSVSeparator;
        internal SpComboBox cbFormat;
        internal SPTextBox tbCSVSeparator;
        internal BindingSource bsOptions;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();

            this.bsOptions = new BindingSource(this.components);
            this.lblCSVSeparator = new LabelX();
            this.tbCSVSeparator = new SPTextBox();
            this.lblFormat = new LabelX();
            this.cbFormat = new SpComboBox();
            this.upImportUnit = new UnitPicker();
            this.stateBar.BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.bsOptions.BeginInit();
            this.SuspendLayout();
            this.stateBar.Location = new Point(0, 247);
            this.stateBar.Size = new Size(610, 42);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.lblFormat);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Size = new Size(610, 247);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart =
                eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.bsOptions.DataSource = typeof(ExportOptions);
            this.lblCSVSeparator.BackColor =
                System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCSVSeparator.Location = new Point(353, 41);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new Size(90, 18);
            this.lblCSVSeparator.TabIndex = 5;
            this.lblCSVSeparator.Text = "Separator :";
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new Binding("Text", this.bsOptions, "Separator", true,
                DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new Point(459, 40);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new Size(25, 20);
            this.tbCSVSeparator.TabIndex = 6;
            this.tbCSVSeparator.TextAlign = HorizontalAlignment.Center;
            this.lblFormat.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblFormat.Location = new Point(30, 39);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new Size(100, 23);
            this.lblFormat.TabIndex = 2;
            this.lblFormat.Text = "Format :";
            this.cbFormat.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new Point(145, 40);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new Size(130, 20);
            this.cbFormat.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbFormat.TabIndex = 3;
            this.upImportUnit.DataBindings.Add(new Binding("SP_Unite", this.bsOptions, "ImportUnite", true,
                DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new Point(348, 14);
            this.upImportUnit.MaximumSize = new Size(250, 20);
            this.upImportUnit.MinimumSize = new Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new Size(250, 20);
            this.upImportUnit.SP_Type = MeasurementType.SP_INCONNUE;
            this.upImportUnit.SP_Unite = Unite.SP_UNITE_ms;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 4;
            this.upImportUnit.Visible = false;
            this.ClientSize = new Size(610, 289);
            this.KeyPreview = true;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.stateBar.EndInit();
            pnlPrincipal.ResumeLayout(false);
            this.bsOptions.EndInit();
            this.ResumeLayout(false);
        }
    }
}
