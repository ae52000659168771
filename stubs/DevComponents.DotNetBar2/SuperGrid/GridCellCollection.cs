// Stand-in for DevComponents.DotNetBar.SuperGrid.GridCellCollection of the DevComponents DotNetBar control library
// (not served by any registry): the cells of a row; each cell added knows its row and its column index.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCellCollection : Collection<GridCell>
    {
        private readonly GridRow row;

        public GridCellCollection(GridRow row)
        {
            this.row = row;
        }

        /// <summary>The cell under the panel's column of that name; null when the panel has no such column.</summary>
        public GridCell this[string columnName]
        {
            get
            {
                GridColumn column = row.GridPanel?.Columns[columnName];
                return column != null && column.ColumnIndex >= 0 && column.ColumnIndex < Count ? this[column.ColumnIndex] : null;
            }
        }

        protected override void InsertItem(int index, GridCell item)
        {
            base.InsertItem(index, item);
            item.GridRow = row;
            Renumber();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++)
                this[i].ColumnIndex = i;
        }
    }
}
