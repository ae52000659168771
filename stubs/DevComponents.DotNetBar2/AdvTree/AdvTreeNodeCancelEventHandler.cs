// Stand-in for DevComponents.AdvTree.AdvTreeNodeCancelEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
}
