// Stand-in for DevComponents.AdvTree.ColumnMovedEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a column that moved and its old and new places.
using System;

namespace DevComponents.AdvTree
{
    public class ColumnMovedEventArgs : EventArgs
    {
        public ColumnMovedEventArgs(ColumnHeader column, int oldColumnDisplayIndex, int newColumnDisplayIndex)
        {
            Column = column;
            OldColumnDisplayIndex = oldColumnDisplayIndex;
            NewColumnDisplayIndex = newColumnDisplayIndex;
        }

        public ColumnHeader Column { get; }

        public int OldColumnDisplayIndex { get; }

        public int NewColumnDisplayIndex { get; }
    }
}
