// Stand-in for DevComponents.AdvTree.AdvTreeCellBeforeCheckEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the check state a cell's check box is about to take; a handler may cancel it.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class AdvTreeCellBeforeCheckEventArgs : CancelEventArgs
    {
        public AdvTreeCellBeforeCheckEventArgs(eTreeAction action, Cell cell, CheckState newCheckState)
        {
            Action = action;
            Cell = cell;
            NewCheckState = newCheckState;
        }

        public eTreeAction Action { get; }

        public Cell Cell { get; }

        public CheckState NewCheckState { get; set; }
    }
}
