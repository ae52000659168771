// Stand-in for DevComponents.Instrumentation.GaugeCustomLabel of the DevComponents gauge library
// (not served by any registry): a text shown at Value on a scale in place of the number.
namespace DevComponents.Instrumentation
{
    public class GaugeCustomLabel : GaugeItem
    {
        public double Value { get; set; }

        public string Text { get; set; } = "";
    }
}
