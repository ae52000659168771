// Stand-in for DevComponents.AdvTree.eView of the DevComponents DotNetBar control library (not served by
// any registry): how a tree lays out its rows.
namespace DevComponents.AdvTree
{
    public enum eView
    {
        Tree,
        Tile
    }
}
