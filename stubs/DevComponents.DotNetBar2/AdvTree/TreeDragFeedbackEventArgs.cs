// Stand-in for DevComponents.AdvTree.TreeDragFeedbackEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a node dragged over a would-be parent; a handler refuses the drop with AllowDrop.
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

        public Node ParentNode { get; }

        public bool AllowDrop { get; set; } = true;
    }
}
