// Stand-in for DevComponents.Instrumentation.GaugeFrame of the DevComponents gauge library
// (not served by any registry): the frame drawn around a gauge.
namespace DevComponents.Instrumentation
{
    public class GaugeFrame
    {
        public GaugeFrameStyle Style { get; set; }

        public GradientFillColor BackColor { get; set; } = new GradientFillColor();

        public GradientFillColor FrameColor { get; set; } = new GradientFillColor();
    }
}
