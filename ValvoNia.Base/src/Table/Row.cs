using System.Collections.Generic;

namespace ValvoNia.Base.Table
{
    /// <summary>
    /// One row of a table: its header cell and the cells of the columns it has a value for.
    /// </summary>
    public class Row
    {
        private readonly Dictionary<Column, Cell> _cells = new Dictionary<Column, Cell>();

        /// <summary>
        /// A data row gets its header cell here; the table's header row receives the header
        /// column's cell from the Table constructor, since that column does not exist yet.
        /// </summary>
        public Row(Table table, bool isHeader)
        {
            Table = table;
            IsHeader = isHeader;
            if (!isHeader)
            {
                AddCell(new Cell(this, table.HeaderColumn));
            }
        }

        public Table Table { get; private set; }

        public bool IsHeader { get; private set; }

        public Cell HeaderCell => this[Table.HeaderColumn];

        /// <summary>
        /// The cell of a column, or null when the row has none there.
        /// </summary>
        public Cell this[Column column] => column != null && _cells.TryGetValue(column, out Cell cell) ? cell : null;

        /// <summary>
        /// A second cell for the same column replaces the first.
        /// </summary>
        public void AddCell(Cell cell)
        {
            _cells[cell.Column] = cell;
        }
    }
}
