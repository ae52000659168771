// Stand-in for DevComponents.DotNetBar.eProgressItemType of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eProgressItemType
    {
        Standard,
        Marquee
    }
}
