// Stand-in for DevComponents.DotNetBar.eLayoutType of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eLayoutType
    {
        Toolbar,
        TaskList,
        DockContainer
    }
}
