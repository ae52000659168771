/*
 * A Windows Forms control that shows one KPI on a circular gauge, with a title label above it, a
 * needle for the current value, a second pointer for a target and a digital readout. Callers give
 * values in their own units; SetTarget and the Value setter place both pointers by scaling value /
 * MaxValue onto the gauge scale's own range. Each MaxValue change rewrites the scale's tick labels
 * in caller units. A Value above MaxValue raises the maximum, which rebuilds the labels and moves
 * the target marker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValvoNia.UI;
using DevComponents.Instrumentation;
using static ValvoNia.UI.Constants;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using ValvoNia.Base;


namespace ElnoRa.Data.Alridex.Analysis
{
    [Designer(typeof(WorkstationFeedbackKpiDesigner))]
    [ToolboxBitmap(typeof(GaugeControl))]
    public class WorkstationFeedbackKpi : SpUserControl
    {


        /// <summary>
        /// Equals the MinimumSize and initial Size that InitializeComponent gives the control.
        /// </summary>
        public static readonly Size KpiMinimumSize = new Size(300, 280);

        public WorkstationFeedbackKpi()
        {
            // The designer layout runs first so that the colors, frame style and indicator size
            // set below take precedence over its values.
            InitializeComponent();

            gaugeControl1.Frame.Style = GaugeFrameStyle.None;
            section1.FillColor.Color1 = Colors.Green.Normal;
            section1.FillColor.Color1 = Colors.Red.Normal;
            markerPointer.FillColor.Color1 = Colors.Blue.Normal;
            markerPointer.FillColor.Color2 = Colors.Blue.Normal;
            pointer1.FillColor.Color1 = Colors.Gray.Light;
            pointer1.FillColor.Color2 = Colors.Gray.Light;
            numericIndicator1.BackColor.Color1 = Color.White;
            numericIndicator1.BackColor.Color2 = Color.White;
            numericIndicator1.BackColor.BorderColor = Colors.Gray.Normal;
            numericIndicator1.BackColor.BorderWidth = 1;
            numericIndicator1.DigitColor = Colors.Gray.Normal;
            numericIndicator1.Size = new SizeF(0.3F, 0.08F);
        }

        #region Properties

        /// <summary>
        /// Returns the inner gauge itself, so callers can change scales and pointers directly; it
        /// is hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        [Category("Contoso")]
        [Description("Workstation Feedback Gauge.")]
        public GaugeControl Gauge { get { return this.gaugeControl1; } }

        /// <summary>
        /// Makes ReverseSectionColors take effect only once; a second call leaves the swapped
        /// colors in place.
        /// </summary>
        bool reversedColors = false;

        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue("")]
        [Description("KPI Name.")]
        public String KpiName { get; set; }

        private Double _maxValue = double.NaN;
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue( Double.NaN )]
        [Description("Max value.")]
        public Double MaxValue
        {
            get
            {
                return _maxValue;
            }

            set
            {
                _maxValue = value;
                // Only the labels are rebuilt here; the target marker keeps the position it was
                // given under the earlier maximum until SetTarget runs again.
                SetMajorMinorLabels();

            }
        }

        


        private Double _targetValue;
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(Double.NaN)]
        [Description("Target value.")]
        public Double TargetValue
        {
            get
            {
                return _targetValue;
            }

            set
            {
                _targetValue = value;
                SetTarget();
            }
        }

  

        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(false)]
        [Description("Marker visible.")]
        public Boolean MarkerVisible
        {
            get
            {
                return markerPointer.Visible;
            }

            set
            {
                markerPointer.Visible = value;
            }
        }

        /// <summary>
        /// Rounds to two decimals.
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(Double.NaN)]
        [Description("Indicates the Pointer value.")]
        public Double Value
        {
            get { return _value; }

            set 
            { 
                _value = ValvoNia.Base.Tools.Math.Round(value, 2, false);

                // While MaxValue is still NaN this comparison is false, so the maximum is not
                // raised.
                if(_value > _maxValue)
                {
                    // The new maximum is the truncated value plus one, e.g. 57.3 becomes 58; going
                    // through the property rebuilds the labels, and SetTarget then rescales the
                    // marker onto the new maximum.
                    MaxValue = (int)(_value + 1);
                    SetTarget();
                }

                // The maximum is updated before this line so the needle uses it, e.g. value 25,
                // max 50 and scale max 100 give 50.
                circularGauge1.Pointers[0].Value = _value / _maxValue * circularGauge1.MaxValue;

                // The readout and tooltip show the rounded value in caller units, not the scaled
                // needle position.
                numericIndicator1.Value = _value;
                pointer1.Tooltip = _value.ToString();

            }
        }
        private Double _value;



        private String _title;
        /// <summary>
        /// Title shown at the top of the gauge
        /// </summary>
        [Category("Contoso")]
        [DefaultValue("")]
        [Description("Gauge title.")]
        public String Title
        {
            get { return _title; }

            set 
            {
                _title = value;
                this.labelX1.Text = value;
            }
        }

        private void SetTarget()
        {
            // Uses the same value / _maxValue × scale-max mapping as the needle, so both pointers
            // share one scale.
            markerPointer.Value = TargetValue / _maxValue * circularGauge1.MaxValue;
            markerPointer.Tooltip = TargetValue.ToString();
        }
        private void SetMajorMinorLabels()
        {

            // Clearing first also removes the reused maximum label, which is added again at the
            // end so only one copy is kept.
            circularGauge1.CustomLabels.Clear();

            // NaN, zero and negative maxima all fail the first test, which leaves the scale with
            // no custom labels.
            if ( _maxValue > 0 && _maxValue != Double.NaN )
            {
                GaugeCustomLabel label;

                // The maximum label is created once and then reused on later rebuilds; its text follows the current maximum.
                if ( customMaxLabel == null )
                {

                    customMaxLabel = new GaugeCustomLabel();
                    // The position is taken from the scale only when the label is created; later
                    // rebuilds change its text but not its position.
                    customMaxLabel.Value = circularGauge1.MaxValue;
                    ((GaugeItem)(this.customMaxLabel)).Visible = true;
                }
                customMaxLabel.Text = ((int)_maxValue).ToString();

                // For every major tick mark but the last ... because it is at the MAX position where we just handled it.
                for ( int i = 1; i < circularGauge1.MajorTickMarks.Interval; i++)
                {
                    label = new GaugeCustomLabel();
                    // With a scale max of 100 and an interval of 10, i runs 1 to 9 and labels sit
                    // at 10 to 90; with _maxValue 50 the label at 30 reads 30 / 100 × 50 = 15.
                    label.Value = i * circularGauge1.MajorTickMarks.Interval;
                    label.Text = ValvoNia.Base.Tools.Math.Round((label.Value / circularGauge1.MaxValue) * _maxValue, 1, false).ToString();
                    ((GaugeItem)(label)).Visible = true;
                    circularGauge1.CustomLabels.Add(label);
                }

                circularGauge1.CustomLabels.Add(customMaxLabel);


            }

        }



        #region Methods

        /// <summary>
        /// Reverses the red and green section colors.
        /// The section colors are red by default and switch to green when this method is called.
        /// </summary>
        public void ReverseSectionColors()
        {
            // Swaps the two fill colors of the single section; the flag keeps a repeated call from
            // swapping them back.
            if ( !this.reversedColors )
            {
                Color save = section1.FillColor.Color1;
                section1.FillColor.Color1 = section1.FillColor.Color2;
                section1.FillColor.Color2 = save;
                this.reversedColors = true;
            }
        }

        #endregion


        #endregion



        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.Instrumentation.GradientFillColor gradientFillColor1;
            DevComponents.Instrumentation.GradientFillColor gradientFillColor2 = new DevComponents.Instrumentation.GradientFillColor();
                this.numericIndicator1 = new DevComponents.Instrumentation.NumericIndicator();
            this.gaugeControl1 = new DevComponents.Instrumentation.GaugeControl();
            this.circularGauge1 = new DevComponents.Instrumentation.GaugeCircularScale();
            this.pointer1 = new DevComponents.Instrumentation.GaugePointer();
            this.markerPointer = new DevComponents.Instrumentation.GaugePointer();
            this.section1 = new DevComponents.Instrumentation.GaugeSection();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeControl1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericIndicator1
            // 
            this.numericIndicator1.BackColor.BorderColor = System.Drawing.Color.Gray;
            this.numericIndicator1.BackColor.BorderWidth = 3;
            this.numericIndicator1.BackColor.Color1 = System.Drawing.Color.Black;
            this.numericIndicator1.DecimalColor = System.Drawing.Color.Lime;
            this.numericIndicator1.DecimalDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(94)))), ((int)(((byte)(0)))));
            this.numericIndicator1.DigitColor = System.Drawing.Color.Red;
            this.numericIndicator1.DigitDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numericIndicator1.Name = "numericIndicator1";
            this.numericIndicator1.Size = new System.Drawing.SizeF(0.4F, 0.08F);
            this.numericIndicator1.Value = 10;
            this.numericIndicator1.FormatString = "00";
            // 
            // gaugeControl1
            // 
            this.gaugeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl1.GaugeItems.AddRange(new DevComponents.Instrumentation.GaugeItem[] {
            this.numericIndicator1});
            gradientFillColor2.Color1 = System.Drawing.Color.Gainsboro;
            gradientFillColor2.Color2 = System.Drawing.Color.DarkGray;
            this.gaugeControl1.Frame.BackColor = gradientFillColor2;
            gradientFillColor1 = new DevComponents.Instrumentation.GradientFillColor();
            gradientFillColor1.BorderColor = System.Drawing.Color.Gainsboro;
            gradientFillColor1.BorderWidth = 1;
            gradientFillColor1.Color1 = System.Drawing.Color.White;
            gradientFillColor1.Color2 = System.Drawing.Color.DimGray;
            this.gaugeControl1.Frame.FrameColor = gradientFillColor1;
            this.gaugeControl1.Frame.Style = DevComponents.Instrumentation.GaugeFrameStyle.Circular;
            this.gaugeControl1.LicenseKey = "YOUR-LICENSE-KEY";
            this.gaugeControl1.Location = new System.Drawing.Point(5, 31);
            this.gaugeControl1.Name = "gaugeControl1";
            this.gaugeControl1.CircularScales.AddRange(new DevComponents.Instrumentation.GaugeCircularScale[] {
            this.circularGauge1});
            this.gaugeControl1.Size = new System.Drawing.Size(290, 244);
            this.gaugeControl1.TabIndex = 11;
            this.gaugeControl1.Text = "gaugeControl1";
            // 
            // circularGauge1
            // 
            this.circularGauge1.MaxPin.Name = "MaxPin";
            this.circularGauge1.MinPin.Name = "MinPin";
            this.circularGauge1.Name = "circularGauge1";
            this.circularGauge1.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
            this.pointer1,
            this.markerPointer});
            this.circularGauge1.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
            this.section1});
            // 
            // pointer1
            // 
            this.pointer1.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            this.pointer1.CapFillColor.BorderWidth = 1;
            this.pointer1.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            this.pointer1.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            this.pointer1.FillColor.BorderColor = System.Drawing.Color.DimGray;
            this.pointer1.FillColor.BorderWidth = 1;
            this.pointer1.FillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            this.pointer1.FillColor.Color2 = System.Drawing.Color.Red;
            this.pointer1.Length = 0.358F;
            this.pointer1.Name = "pointer1";
            this.pointer1.Style = DevComponents.Instrumentation.PointerStyle.Needle;
            this.pointer1.Value = 0;
            // 
            // markerPointer
            // 
            this.markerPointer.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            this.markerPointer.CapFillColor.BorderWidth = 1;
            this.markerPointer.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            this.markerPointer.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            this.markerPointer.FillColor.BorderColor = System.Drawing.Color.DimGray;
            this.markerPointer.FillColor.BorderWidth = 1;
            this.markerPointer.FillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            this.markerPointer.FillColor.Color2 = System.Drawing.Color.Yellow;
            this.markerPointer.Length = 0.313F;
            this.markerPointer.Name = "marker";
            this.markerPointer.ThermoBackColor.BorderColor = System.Drawing.Color.Black;
            this.markerPointer.ThermoBackColor.BorderWidth = 1;
            this.markerPointer.ThermoBackColor.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.markerPointer.Value = 59;
            // 
            // section1
            // 
            this.section1.FillColor.Color1 = System.Drawing.Color.Red;
            this.section1.FillColor.Color2 = System.Drawing.Color.Lime;
            this.section1.Name = "section1";
            this.section1.Width = 0.132F;
            this.section1.EndValue = 100;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gaugeControl1);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx1.Size = new System.Drawing.Size(300, 280);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 12;
            // 
            // labelX1
            // 
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Location = new System.Drawing.Point(5, 5);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(290, 26);
            this.labelX1.TabIndex = 0;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // WorkstationFeedbackKpi
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "WorkstationFeedbackKpi";
            this.MinimumSize = new System.Drawing.Size(300, 280);
            this.Size = new System.Drawing.Size(300, 280);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeControl1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private NumericIndicator numericIndicator1;
        private GaugeControl gaugeControl1;
        private GaugePointer pointer1;
        private GaugeCircularScale circularGauge1;
        GaugeCustomLabel customMaxLabel = null;
        private GaugeSection section1;
        private GaugePointer markerPointer;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
