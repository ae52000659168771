// Stand-in for DevComponents.AdvTree.eEnsureVisibleOption of the DevComponents DotNetBar control library
// (not served by any registry): where Node.EnsureVisible scrolls a row to.
namespace DevComponents.AdvTree
{
    public enum eEnsureVisibleOption
    {
        Bottom
    }
}
