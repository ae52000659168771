// Stand-in for DevComponents.Instrumentation.GaugeItem of the DevComponents gauge library
// (not served by any registry): the base of the parts of a gauge.
namespace DevComponents.Instrumentation
{
    public class GaugeItem
    {
        public string Name { get; set; } = "";

        public bool Visible { get; set; } = true;

        public string Tooltip { get; set; } = "";
    }
}
