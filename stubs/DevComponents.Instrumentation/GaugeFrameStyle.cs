// Stand-in for DevComponents.Instrumentation.GaugeFrameStyle of the DevComponents gauge library
// (not served by any registry): the members the project names.
namespace DevComponents.Instrumentation
{
    public enum GaugeFrameStyle
    {
        None,
        Circular
    }
}
