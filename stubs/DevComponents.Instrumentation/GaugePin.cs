// Stand-in for DevComponents.Instrumentation.GaugePin of the DevComponents gauge library
// (not served by any registry): the pin at one end of a scale.
namespace DevComponents.Instrumentation
{
    public class GaugePin : GaugeItem
    {
    }
}
