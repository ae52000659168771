// Stand-in for DevComponents.DotNetBar.SuperGrid.GridRow of the DevComponents DotNetBar control library (not served by any
// registry): a row of cells of a panel; RowIndex is its place among the panel's rows.
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRow : GridContainer
    {
        public GridRow()
        {
            Cells = new GridCellCollection(this);
        }

        public GridCellCollection Cells { get; }

        public int RowIndex { get; internal set; } = -1;

        /// <summary>The row's index among its panel's rows (as RowIndex).</summary>
        public int Index => RowIndex;

        /// <summary>The text shown in the row's header.</summary>
        public string RowHeaderText { get; set; }

        public bool ShowCheckBox { get; set; }

        public int RowHeight { get; set; }

        /// <summary>The data-source item the row shows; the stand-in binds no data source, so rows it makes hold none.</summary>
        public object DataItem { get; set; }

        public RowVisualStyles RowStyles { get; } = new RowVisualStyles();

        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();

        /// <summary>Releases the row; the stand-in's row holds nothing to release.</summary>
        public virtual void Dispose()
        {
        }
    }
}
