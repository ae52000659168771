// Stand-in for DevComponents.AdvTree.AdvTreeNodeEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the row an action of a tree is about.
using System;

namespace DevComponents.AdvTree
{
    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(eTreeAction action, Node node)
        {
            Action = action;
            Node = node;
        }

        public eTreeAction Action { get; }

        public Node Node { get; }
    }
}
