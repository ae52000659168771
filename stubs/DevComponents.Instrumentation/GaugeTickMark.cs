// Stand-in for DevComponents.Instrumentation.GaugeTickMark of the DevComponents gauge library
// (not served by any registry): the tick marks of a scale, one every Interval of the scale's values.
namespace DevComponents.Instrumentation
{
    public class GaugeTickMark
    {
        public GaugeTickMark(double interval)
        {
            Interval = interval;
        }

        public double Interval { get; set; }
    }
}
