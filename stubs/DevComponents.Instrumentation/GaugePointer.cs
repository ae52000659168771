// Stand-in for DevComponents.Instrumentation.GaugePointer of the DevComponents gauge library
// (not served by any registry): a needle or marker pointing at Value on its scale.
namespace DevComponents.Instrumentation
{
    public class GaugePointer : GaugeItem
    {
        public GradientFillColor CapFillColor { get; set; } = new GradientFillColor();

        public GradientFillColor FillColor { get; set; } = new GradientFillColor();

        public GradientFillColor ThermoBackColor { get; set; } = new GradientFillColor();

        /// <summary>The length as a fraction of the gauge's size.</summary>
        public float Length { get; set; }

        public PointerStyle Style { get; set; }

        public double Value { get; set; }
    }
}
