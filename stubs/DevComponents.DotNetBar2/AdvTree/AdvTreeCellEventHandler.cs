// Stand-in for DevComponents.AdvTree.AdvTreeCellEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.AdvTree
{
    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);
}
