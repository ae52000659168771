// Stand-in for DevComponents.AdvTree.TreeDragDropEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.AdvTree
{
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
}
