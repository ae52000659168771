// Stand-in for DevComponents.Instrumentation.GaugeSection of the DevComponents gauge library
// (not served by any registry): a coloured band of a scale, from its start up to EndValue.
namespace DevComponents.Instrumentation
{
    public class GaugeSection : GaugeItem
    {
        public GradientFillColor FillColor { get; set; } = new GradientFillColor();

        /// <summary>The width as a fraction of the scale's radius.</summary>
        public float Width { get; set; }

        public double EndValue { get; set; }
    }
}
