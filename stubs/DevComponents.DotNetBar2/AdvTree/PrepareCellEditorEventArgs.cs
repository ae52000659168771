// Stand-in for DevComponents.AdvTree.PrepareCellEditorEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the cell about to be edited and the editor made for it, which a handler may set up.
using System;

namespace DevComponents.AdvTree
{
    public class PrepareCellEditorEventArgs : EventArgs
    {
        public PrepareCellEditorEventArgs(Cell editedCell, ICellEditControl editor)
        {
            EditedCell = editedCell;
            Editor = editor;
        }

        public Cell EditedCell { get; }

        public ICellEditControl Editor { get; }
    }
}
