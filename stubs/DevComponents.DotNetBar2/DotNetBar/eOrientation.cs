// Stand-in for DevComponents.DotNetBar.eOrientation of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eOrientation
    {
        Horizontal,
        Vertical
    }
}
