// Stand-in for DevComponents.AdvTree.TreeDragDropEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a node dropped by the user, with its parent before and after the drop.
using System;

namespace DevComponents.AdvTree
{
    public class TreeDragDropEventArgs : EventArgs
    {
        public TreeDragDropEventArgs(Node node, Node oldParentNode, Node newParentNode)
        {
            Node = node;
            OldParentNode = oldParentNode;
            NewParentNode = newParentNode;
        }

        public Node Node { get; }

        public Node OldParentNode { get; }

        public Node NewParentNode { get; }

        /// <summary>Set by a BeforeNodeDrop handler to keep the node where it is.</summary>
        public bool Cancel { get; set; }
    }
}
