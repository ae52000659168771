// Stand-in for DevComponents.DotNetBar.SuperGrid.GridColumnHeaderDoubleClickEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): a double-click on a column header, with the mouse event that made it.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumnHeaderDoubleClickEventArgs : GridColumnEventArgs
    {
        public GridColumnHeaderDoubleClickEventArgs(GridPanel gridPanel, GridColumn gridColumn, MouseEventArgs e)
            : base(gridPanel, gridColumn)
        {
            MouseEventArgs = e;
        }

        public MouseEventArgs MouseEventArgs { get; }
    }
}
