// Stand-in for DevComponents.DotNetBar.SuperGrid.GridCellEventArgs of the DevComponents DotNetBar control library (not
// served by any registry): names the cell (and its panel) a grid event is about.
using System;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCellEventArgs : EventArgs
    {
        public GridCellEventArgs(GridPanel gridPanel, GridCell gridCell)
        {
            GridPanel = gridPanel;
            GridCell = gridCell;
        }

        public GridPanel GridPanel { get; }

        public GridCell GridCell { get; }
    }
}
