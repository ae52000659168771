// Stand-in for DevComponents.DotNetBar.eDockSide of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eDockSide
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
        Document
    }
}
