// Stand-in for DevComponents.AdvTree.AdvTreeCellEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the cell an action of the tree is about.
using System;

namespace DevComponents.AdvTree
{
    public class AdvTreeCellEventArgs : EventArgs
    {
        public AdvTreeCellEventArgs(eTreeAction action, Cell cell)
        {
            Action = action;
            Cell = cell;
        }

        public eTreeAction Action { get; }

        public Cell Cell { get; }
    }
}
