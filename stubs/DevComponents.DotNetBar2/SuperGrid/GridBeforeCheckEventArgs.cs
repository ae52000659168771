// Stand-in for DevComponents.DotNetBar.SuperGrid.GridBeforeCheckEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the element whose tick is about to change; Cancel keeps it as it is.
using System.ComponentModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridBeforeCheckEventArgs : CancelEventArgs
    {
        public GridBeforeCheckEventArgs(GridPanel gridPanel, GridElement item)
        {
            GridPanel = gridPanel;
            Item = item;
        }

        public GridPanel GridPanel { get; }

        public GridElement Item { get; }
    }
}
