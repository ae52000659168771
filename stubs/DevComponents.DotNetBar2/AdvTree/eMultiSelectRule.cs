// Stand-in for DevComponents.AdvTree.eMultiSelectRule of the DevComponents DotNetBar control library
// (not served by any registry): which nodes may be selected together.
namespace DevComponents.AdvTree
{
    public enum eMultiSelectRule
    {
        SameParent,
        AnyNode
    }
}
