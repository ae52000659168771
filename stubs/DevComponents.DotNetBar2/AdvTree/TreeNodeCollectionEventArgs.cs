// Stand-in for DevComponents.AdvTree.TreeNodeCollectionEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the row added to or taken from a collection of rows, and the row it sits under.
using System;

namespace DevComponents.AdvTree
{
    public class TreeNodeCollectionEventArgs : EventArgs
    {
        public TreeNodeCollectionEventArgs(eTreeAction action, Node node, Node parentNode)
        {
            Action = action;
            Node = node;
            ParentNode = parentNode;
        }

        public eTreeAction Action { get; }

        public Node Node { get; }

        public Node ParentNode { get; }
    }
}
