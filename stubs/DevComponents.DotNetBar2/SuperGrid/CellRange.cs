// Stand-in for DevComponents.DotNetBar.SuperGrid.CellRange of the DevComponents DotNetBar control library (not served by any
// registry): a block of cells (first row and column, row and column counts) that the grid shows merged.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class CellRange
    {
        public CellRange(int rowStart, int columnStart, int rowCount, int columnCount)
        {
            RowStart = rowStart;
            ColumnStart = columnStart;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int RowStart { get; set; }

        public int ColumnStart { get; set; }

        public int RowCount { get; set; }

        public int ColumnCount { get; set; }

        public int RowEnd => RowStart + RowCount - 1;
    }
}
