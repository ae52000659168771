// Stand-in for DevComponents.AdvTree.eNodeExpandVisibility of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.AdvTree
{
    public enum eNodeExpandVisibility
    {
        Auto,
        Visible,
        Hidden
    }
}
