// Stand-in for DevComponents.DotNetBar.eGrabHandleStyle of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eGrabHandleStyle
    {
        None,
        Caption
    }
}
