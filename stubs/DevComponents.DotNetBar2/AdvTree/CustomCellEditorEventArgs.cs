// Stand-in for DevComponents.AdvTree.CustomCellEditorEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the cell about to be edited with a custom editor, and the editor a handler gives it.
using System;

namespace DevComponents.AdvTree
{
    public class CustomCellEditorEventArgs : EventArgs
    {
        public CustomCellEditorEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; }

        public ICellEditControl EditControl { get; set; }
    }
}
