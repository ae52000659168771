// Stand-in for DevComponents.Instrumentation.NumericIndicator of the DevComponents gauge library
// (not served by any registry): a digital read-out of a value; the control draws it with FormatString.
using System.Drawing;

namespace DevComponents.Instrumentation
{
    public class NumericIndicator : GaugeItem
    {
        public GradientFillColor BackColor { get; set; } = new GradientFillColor();

        public Color DigitColor { get; set; } = Color.Empty;

        public Color DigitDimColor { get; set; } = Color.Empty;

        public Color DecimalColor { get; set; } = Color.Empty;

        public Color DecimalDimColor { get; set; } = Color.Empty;

        /// <summary>The size as fractions of the gauge's width and height.</summary>
        public SizeF Size { get; set; }

        public double Value { get; set; }

        public string FormatString { get; set; } = "";
    }
}
