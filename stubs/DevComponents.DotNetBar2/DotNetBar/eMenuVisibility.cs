// Stand-in for DevComponents.DotNetBar.eMenuVisibility of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eMenuVisibility
    {
        VisibleAlways,
        VisibleIfRecentlyUsed,
        /// <summary>The item never shows in a menu (053's component search); chosen.</summary>
        VisibleNever
    }
}
