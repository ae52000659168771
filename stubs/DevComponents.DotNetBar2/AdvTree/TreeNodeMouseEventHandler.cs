// Stand-in for DevComponents.AdvTree.TreeNodeMouseEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.AdvTree
{
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
}
