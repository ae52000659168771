// Stand-in for DevComponents.AdvTree.eTreeAction of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.AdvTree
{
    public enum eTreeAction
    {
        Code,
        Mouse,
        Keyboard,
        Expand,
        Collapse
    }
}
