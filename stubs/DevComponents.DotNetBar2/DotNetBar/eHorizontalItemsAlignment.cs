// Stand-in for DevComponents.DotNetBar.eHorizontalItemsAlignment of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eHorizontalItemsAlignment
    {
        Left,
        Center,
        Right
    }
}
