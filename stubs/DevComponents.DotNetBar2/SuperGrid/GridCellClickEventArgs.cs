// Stand-in for DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a click on a cell, with the mouse event that made it.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCellClickEventArgs : GridCellEventArgs
    {
        public GridCellClickEventArgs(GridPanel gridPanel, GridCell gridCell, MouseEventArgs e)
            : base(gridPanel, gridCell)
        {
            MouseEventArgs = e;
        }

        public MouseEventArgs MouseEventArgs { get; }
    }
}
