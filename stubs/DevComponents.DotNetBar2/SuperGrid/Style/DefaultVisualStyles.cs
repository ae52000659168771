// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles of the DevComponents DotNetBar control library
// (not served by any registry): a panel's default styles of its cells and of its merged cells.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class DefaultVisualStyles
    {
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();

        public CellVisualStyles MergedCellStyles { get; } = new CellVisualStyles();
    }
}
