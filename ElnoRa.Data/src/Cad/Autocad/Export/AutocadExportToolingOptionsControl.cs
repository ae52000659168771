/*
 * A WinForms options panel whose check boxes, two-choice pointing radio panel and measurement box
 * are all bound through one BindingSource, pushing each edit to the bound options on every
 * property change. The constructor builds the layout first, then sets the measurement unit.
 */
using DevComponents.DotNetBar;
using ValvoNia.Cad;
using ValvoNia.Cad.Autocad.Export;
using ValvoNia.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data.Cad.Autocad.Export
{
    public class AutocadExportToolingOptionsControl : SpUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbLeadcut;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMillings;
        private RadioButtonPanel rbpPointing;
        private TexteBoxMesure TB_Mesure_PointingCross;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbPointingPoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbPointingCross;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbContours;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTexts;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbDrillings;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbScribing;
        /// <summary>
        /// Public. InitializeComponent sets only the AutocadExportOptions type as its data source,
        /// so no options instance is bound until a caller assigns one.
        /// </summary>
        public System.Windows.Forms.BindingSource bsOptions;

        public AutocadExportToolingOptionsControl() : base()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the text box is created there and
            // would still be null before it.
            this.TB_Mesure_PointingCross.SP_Unite = ValvoNia.Base.Param.Unite;
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns bsOptions, since it was passed to its constructor, so disposing
            // the container also disposes the binding source.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cbLeadcut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.cbMillings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbContours = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbpPointing = new RadioButtonPanel();
            this.TB_Mesure_PointingCross = new TexteBoxMesure();
            this.cbPointingPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPointingCross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.cbScribing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.cbDrillings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTexts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.rbpPointing.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.cbLeadcut);
            this.panelEx1.Controls.Add(this.cbMillings);
            this.panelEx1.Controls.Add(this.cbContours);
            this.panelEx1.Controls.Add(this.rbpPointing);
            this.panelEx1.Controls.Add(this.cbScribing);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.cbDrillings);
            this.panelEx1.Controls.Add(this.cbTexts);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "";
            this.panelEx1.Size = new System.Drawing.Size(358, 221);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // cbLeadcut
            // 
            this.cbLeadcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLeadcut.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbLeadcut.Location = new System.Drawing.Point(15, 49);
            this.cbLeadcut.Name = "";
            this.cbLeadcut.Size = new System.Drawing.Size(100, 23);
            this.cbLeadcut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbLeadcut.TabIndex = 2;
            this.cbLeadcut.Text = "";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ValvoNia.Cad.Autocad.Export.AutocadExportOptions);
            // 
            // cbMillings
            // 
            this.cbMillings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMillings.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbMillings.Location = new System.Drawing.Point(15, 78);
            this.cbMillings.Name = "";
            this.cbMillings.Size = new System.Drawing.Size(100, 23);
            this.cbMillings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMillings.TabIndex = 4;
            this.cbMillings.Text = "";
            // 
            // cbContours
            // 
            this.cbContours.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbContours.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbContours.Location = new System.Drawing.Point(15, 20);
            this.cbContours.Name = "";
            this.cbContours.Size = new System.Drawing.Size(100, 23);
            this.cbContours.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbContours.TabIndex = 0;
            this.cbContours.Text = "";
            // 
            // rbpPointing
            // 
            this.rbpPointing.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.rbpPointing.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpPointing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpPointing.Controls.Add(this.TB_Mesure_PointingCross);
            this.rbpPointing.Controls.Add(this.cbPointingPoint);
            this.rbpPointing.Controls.Add(this.cbPointingCross);
            this.rbpPointing.Controls.Add(this.labelX3);
            this.rbpPointing.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rbpPointing.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpPointing.Location = new System.Drawing.Point(131, 136);
            this.rbpPointing.Name = "";
            this.rbpPointing.Size = new System.Drawing.Size(208, 67);
            this.rbpPointing.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpPointing.Style.BackColorGradientAngle = 90;
            this.rbpPointing.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpPointing.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpPointing.Style.BorderBottomWidth = 1;
            this.rbpPointing.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpPointing.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpPointing.Style.BorderLeftWidth = 1;
            this.rbpPointing.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpPointing.Style.BorderRightWidth = 1;
            this.rbpPointing.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpPointing.Style.BorderTopWidth = 1;
            this.rbpPointing.Style.CornerDiameter = 4;
            this.rbpPointing.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpPointing.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpPointing.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpPointing.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpPointing.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpPointing.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpPointing.TabIndex = 9;
            this.rbpPointing.Value = 0;
            this.rbpPointing.ValueObject = 0;
            // 
            // TB_Mesure_PointingCross
            // 
            this.TB_Mesure_PointingCross.BackColor = System.Drawing.Color.Transparent;
            this.TB_Mesure_PointingCross.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_Mesure_PointingCross.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_Mesure_PointingCross.Location = new System.Drawing.Point(91, 35);
            this.TB_Mesure_PointingCross.Margin = new System.Windows.Forms.Padding(0);
            this.TB_Mesure_PointingCross.MaximumSize = new System.Drawing.Size(1000, 20);
            this.TB_Mesure_PointingCross.MinimumSize = new System.Drawing.Size(60, 20);
            this.TB_Mesure_PointingCross.MinimumValue = 1D;
            this.TB_Mesure_PointingCross.Name = "";
            this.TB_Mesure_PointingCross.ObjectValue = 1D;
            this.TB_Mesure_PointingCross.Size = new System.Drawing.Size(111, 20);
            this.TB_Mesure_PointingCross.SP_Val = 1D;
            this.TB_Mesure_PointingCross.TabIndex = 3;
            this.TB_Mesure_PointingCross.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.TB_Mesure_PointingCross.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // cbPointingPoint
            // 
            this.cbPointingPoint.BackColor = System.Drawing.Color.Transparent;
            this.cbPointingPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbPointingPoint.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbPointingPoint.Checked = true;
            this.cbPointingPoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPointingPoint.CheckValue = "";
            this.cbPointingPoint.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbPointingPoint.Location = new System.Drawing.Point(13, 3);
            this.cbPointingPoint.Name = "";
            this.cbPointingPoint.Size = new System.Drawing.Size(97, 23);
            this.cbPointingPoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbPointingPoint.TabIndex = 0;
            this.cbPointingPoint.Text = "";
            // 
            // cbPointingCross
            // 
            this.cbPointingCross.BackColor = System.Drawing.Color.Transparent;
            this.cbPointingCross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbPointingCross.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbPointingCross.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbPointingCross.Location = new System.Drawing.Point(116, 3);
            this.cbPointingCross.Name = "";
            this.cbPointingCross.Size = new System.Drawing.Size(94, 23);
            this.cbPointingCross.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbPointingCross.TabIndex = 1;
            this.cbPointingCross.TabStop = false;
            this.cbPointingCross.Text = "";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.labelX3.Location = new System.Drawing.Point(13, 32);
            this.labelX3.Name = "";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 2;
            this.labelX3.Text = "";
            // 
            // cbScribing
            // 
            this.cbScribing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbScribing.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbScribing.Location = new System.Drawing.Point(174, 20);
            this.cbScribing.Name = "";
            this.cbScribing.Size = new System.Drawing.Size(100, 23);
            this.cbScribing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbScribing.TabIndex = 1;
            this.cbScribing.Text = "";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.labelX2.Location = new System.Drawing.Point(50, 136);
            this.labelX2.Name = "";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 6;
            this.labelX2.Text = "";
            // 
            // cbDrillings
            // 
            this.cbDrillings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDrillings.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbDrillings.Location = new System.Drawing.Point(15, 107);
            this.cbDrillings.Name = "";
            this.cbDrillings.Size = new System.Drawing.Size(100, 23);
            this.cbDrillings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDrillings.TabIndex = 5;
            this.cbDrillings.Text = "";
            // 
            // cbTexts
            // 
            this.cbTexts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTexts.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsOptions, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbTexts.Location = new System.Drawing.Point(174, 49);
            this.cbTexts.Name = "";
            this.cbTexts.Size = new System.Drawing.Size(89, 23);
            this.cbTexts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbTexts.TabIndex = 3;
            this.cbTexts.Text = "";
            // 
            // AutocadExportToolingOptionsControl
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "";
            this.Size = new System.Drawing.Size(358, 221);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.rbpPointing.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
