// Stand-in for DevComponents.DotNetBar.SuperGrid.GridGetCellRangesEventArgs of the DevComponents DotNetBar control library (not served by any
// registry): asks a handler for the merged cell ranges of a panel; a handler that sets Cancel gives its own
// CellRanges instead of the grid's.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridGetCellRangesEventArgs : CancelEventArgs
    {
        public GridGetCellRangesEventArgs(GridPanel gridPanel, List<CellRange> cellRanges)
        {
            GridPanel = gridPanel;
            CellRanges = cellRanges;
        }

        public GridPanel GridPanel { get; }

        public List<CellRange> CellRanges { get; set; }
    }
}
