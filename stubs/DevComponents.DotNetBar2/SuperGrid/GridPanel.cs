// Stand-in for DevComponents.DotNetBar.SuperGrid.GridPanel of the DevComponents DotNetBar control library
// (not served by any registry): a grid panel with its columns, its column header, its rows and its merging and
// style settings.
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridPanel
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();

        public GridItemsCollection Rows { get; } = new GridItemsCollection();

        public bool EnableCellMerging { get; set; }

        public CellMergeMode CellMergeMode { get; set; }

        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();

        /// <summary>Starts a batch of row changes; the stand-in draws nothing, so there is no repaint to hold back.</summary>
        public void BeginDataUpdate()
        {
        }

        /// <summary>Ends a batch of row changes.</summary>
        public void EndDataUpdate()
        {
        }
    }
}
