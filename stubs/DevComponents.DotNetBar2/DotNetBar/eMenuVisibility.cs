// Stand-in for DevComponents.DotNetBar.eMenuVisibility of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eMenuVisibility
    {
        VisibleAlways,
        VisibleIfRecentlyUsed
    }
}
