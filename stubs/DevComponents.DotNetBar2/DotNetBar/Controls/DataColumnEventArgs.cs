// Stand-in for DevComponents.DotNetBar.Controls.DataColumnEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): the column a tree created for a field of its data.
using System;
using DevComponents.AdvTree;

namespace DevComponents.DotNetBar.Controls
{
    public class DataColumnEventArgs : EventArgs
    {
        public DataColumnEventArgs(ColumnHeader columnHeader)
        {
            ColumnHeader = columnHeader;
        }

        public ColumnHeader ColumnHeader { get; }
    }
}
