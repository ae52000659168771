// Stand-in for DevComponents.DotNetBar.eTabStripAlignment of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eTabStripAlignment
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
