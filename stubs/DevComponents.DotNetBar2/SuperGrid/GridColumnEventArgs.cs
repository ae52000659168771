// Stand-in for DevComponents.DotNetBar.SuperGrid.GridColumnEventArgs of the DevComponents DotNetBar control library (not
// served by any registry): names the column (and its panel) a grid event is about.
using System;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumnEventArgs : EventArgs
    {
        public GridColumnEventArgs(GridPanel gridPanel, GridColumn gridColumn)
        {
            GridPanel = gridPanel;
            GridColumn = gridColumn;
        }

        public GridPanel GridPanel { get; }

        public GridColumn GridColumn { get; }
    }
}
