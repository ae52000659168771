// Stand-in for DevComponents.DotNetBar.eDockContainerClose of the DevComponents DotNetBar control library
// (not served by any registry): whether a dock tab shows a close button (Inherit follows its bar).

namespace DevComponents.DotNetBar
{
    public enum eDockContainerClose
    {
        Inherit,
        Yes,
        No
    }
}
