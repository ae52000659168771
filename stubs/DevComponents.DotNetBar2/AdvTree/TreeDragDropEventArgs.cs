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
            Nodes = node == null ? new Node[0] : new[] { node };
        }

        /// <summary>The dragged nodes: here the one node dropped.</summary>
        public Node[] Nodes { get; }

        public Node Node { get; }

        public Node OldParentNode { get; }

        public Node NewParentNode { get; }

        /// <summary>Set by a BeforeNodeDrop handler to keep the node where it is.</summary>
        public bool Cancel { get; set; }

        /// <summary>Set by a BeforeNodeDrop handler when the dropped node is a copy: the source node stays where it was.</summary>
        public bool IsCopy { get; set; }

        /// <summary>The index among the new parent's rows at which the node is dropped.</summary>
        public int InsertPosition { get; set; }
    }
}
