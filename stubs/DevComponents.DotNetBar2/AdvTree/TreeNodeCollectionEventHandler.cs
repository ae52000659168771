// Stand-in for DevComponents.AdvTree.TreeNodeCollectionEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.AdvTree
{
    public delegate void TreeNodeCollectionEventHandler(object sender, TreeNodeCollectionEventArgs e);
}
