// Stand-in for DevComponents.Instrumentation.PointerStyle of the DevComponents gauge library
// (not served by any registry): the members the project names.
namespace DevComponents.Instrumentation
{
    public enum PointerStyle
    {
        Marker,
        Needle
    }
}
