// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.ColumnHeaderVisualStyles of the DevComponents DotNetBar control
// library (not served by any registry): the styles a column's header is drawn with.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class ColumnHeaderVisualStyles
    {
        public CellVisualStyle Default { get; } = new CellVisualStyle();

        public CellVisualStyle MouseOver { get; } = new CellVisualStyle();

        public CellVisualStyle Selected { get; } = new CellVisualStyle();
    }
}
