// Stand-in for DevComponents.AdvTree.AdvTreeNodeCancelEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the node an action of the tree is about; a handler may cancel it.
using System.ComponentModel;

namespace DevComponents.AdvTree
{
    public class AdvTreeNodeCancelEventArgs : CancelEventArgs
    {
        public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node)
        {
            Action = action;
            Node = node;
        }

        public eTreeAction Action { get; }

        public Node Node { get; }
    }
}
