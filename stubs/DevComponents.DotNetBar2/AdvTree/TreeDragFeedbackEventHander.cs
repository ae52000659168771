// Stand-in for DevComponents.AdvTree.TreeDragFeedbackEventHander of the DevComponents DotNetBar control library
// (not served by any registry; the library spells the name so).
namespace DevComponents.AdvTree
{
    public delegate void TreeDragFeedbackEventHander(object sender, TreeDragFeedbackEventArgs e);
}
