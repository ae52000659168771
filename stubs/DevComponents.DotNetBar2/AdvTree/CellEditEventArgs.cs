// Stand-in for DevComponents.AdvTree.CellEditEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the cell being edited, the new text and whether the edit is cancelled.
using System;

namespace DevComponents.AdvTree
{
    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(Cell cell, eTreeAction action, string newText)
        {
            Cell = cell;
            Action = action;
            NewText = newText;
        }

        public Cell Cell { get; }

        /// <summary>Whether the user cancelled the edit (Escape).</summary>
        public bool IsUserCanceled { get; set; }

        public eTreeAction Action { get; }

        public string NewText { get; set; }

        public bool Cancel { get; set; }

        /// <summary>The editor that edited the cell (a custom editor, or null).</summary>
        public ICellEditControl Editor { get; set; }
    }
}
