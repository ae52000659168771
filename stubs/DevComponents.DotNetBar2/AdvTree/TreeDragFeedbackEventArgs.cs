// Stand-in for DevComponents.AdvTree.TreeDragFeedbackEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): the node being dragged over a tree and whether the tree takes it.
using System;

namespace DevComponents.AdvTree
{
    public class TreeDragFeedbackEventArgs : EventArgs
    {
        public TreeDragFeedbackEventArgs(Node dragNode, Node parentNode)
        {
            DragNode = dragNode;
            ParentNode = parentNode;
        }

        public Node DragNode { get; }

        public Node ParentNode { get; set; }

        public bool AllowDrop { get; set; } = true;
    }
}
