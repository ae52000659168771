// Stand-in for DevComponents.DotNetBar.SuperGrid.GridAfterCheckEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the element whose tick changed.
using System;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridAfterCheckEventArgs : EventArgs
    {
        public GridAfterCheckEventArgs(GridPanel gridPanel, GridElement item)
        {
            GridPanel = gridPanel;
            Item = item;
        }

        public GridPanel GridPanel { get; }

        public GridElement Item { get; }
    }
}
