// Stand-in for DevComponents.DotNetBar.eVerticalItemsAlignment of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eVerticalItemsAlignment
    {
        Top,
        Middle,
        Bottom
    }
}
