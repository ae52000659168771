// Stand-in for DevComponents.DotNetBar.eHotTrackingStyle of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eHotTrackingStyle
    {
        Default,
        None,
        Image,
        Color
    }
}
