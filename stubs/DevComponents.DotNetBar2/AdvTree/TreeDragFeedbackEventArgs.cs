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

        /// <summary>The would-be parent; a handler may change it (null: the tree's top level).</summary>
        public Node ParentNode { get; set; }

        /// <summary>Where among the parent's children the node would go; a handler may change it.</summary>
        public int InsertPosition { get; set; }

        public bool AllowDrop { get; set; } = true;
    }
}
