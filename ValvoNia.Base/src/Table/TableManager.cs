using System;
using System.Collections.Generic;

namespace ValvoNia.Base.Table
{
    /// <summary>
    /// Represents a column in a table, which contains header and data cells.
    /// </summary>
    public class Column
    {
        /// <summary>
        /// Gets the table that contains this column.
        /// </summary>
        public Table Table { get; private set; }

        /// <summary>
        /// Gets the header cell of this column.
        /// </summary>
        public Cell HeaderCell { get; private set; }

        /// <summary>
        /// Gets the name of this column.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this column is a header column.
        /// </summary>
        public bool IsHeader { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Column"/> class with the given table, name, and header flag.
        /// </summary>
        /// <param name="table">The table that contains this column.</param>
        /// <param name="name">The name of this column.</param>
        /// <param name="isHeader">A value indicating whether this column is a header column.</param>
        public Column(Table table, string name, bool isHeader = false)
        {
            if (table == null)
            {
                throw new ArgumentNullException(nameof(table));
            }
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            // Only a non-header column needs a visible name, since names are the lookup keys;
            // whitespace-only names are rejected here along with empty ones.
            if (!isHeader && string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            IsHeader = isHeader;
            Table = table;
            Name = name;
            // Table.HeaderRow must already exist when this runs, so the Table constructor creates
            // HeaderRow before the header column; reversing those two steps would pass a null row
            // here.
            HeaderCell = new Cell(Table.HeaderRow, this);
        }
    }

    /// <summary>
    /// Represents a table that contains rows and columns.
    /// </summary>
    public class Table
    {
        private Dictionary<string, Column> _columns = new Dictionary<string, Column>();
        private List<Column> _columnsInOrder = new List<Column>();

        /// <summary>
        /// Gets or sets the font used in the table.
        /// </summary>
        public System.Drawing.Font Font { get; set; }

        /// <summary>
        /// Gets the header row of the table.
        /// </summary>
        public Row HeaderRow { get; private set; }

        /// <summary>
        /// Gets the header column of the table.
        /// </summary>
        public Column HeaderColumn { get; private set; }

        /// <summary>
        /// Gets the header cell of the table.
        /// </summary>
        public Cell HeaderCell => HeaderColumn.HeaderCell;

        private readonly List<Row> _rows = new List<Row>();

        /// <summary>
        /// Gets the rows of the table.
        /// </summary>
        public List<Row> Rows => _rows;

        /// <summary>
        /// Gets the column at the specified index.
        /// </summary>
        /// <param name="index">The index of the column to get.</param>
        /// <returns>The column at the specified index.</returns>
        public Column this[int index] => _columnsInOrder[index];

        /// <summary>
        /// Gets the column with the specified name.
        /// </summary>
        /// <param name="name">The name of the column to get.</param>
        /// <returns>The column with the specified name.</returns>
        public Column this[string name] => _columns.ContainsKey(name) ? _columns[name] : null;

        /// <summary>
        /// Gets the number of columns in the table.
        /// </summary>
        public int ColumnCount => _columnsInOrder.Count;

        /// <summary>
        /// Initializes a new instance of the <see cref="Table"/> class.
        /// </summary>
        public Table()
        {
            // Order matters: the row first, then the header column whose cell refers to it, then
            // that cell is added to the row so it comes before any data column's header cell.
            HeaderRow = new Row(this, true);
            // The header column is the only one allowed an empty name; it is kept out of the name
            // and position lookups, so ColumnCount and the indexers cover added columns only.
            HeaderColumn = new Column(this, string.Empty, isHeader: true);
            HeaderRow.AddCell(HeaderColumn.HeaderCell);
        }

        /// <summary>
        /// Adds a column to the table.
        /// </summary>
        /// <param name="column">The column to add.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="column"/> is null.</exception>
        /// <exception cref="ArgumentException">Thrown if <paramref name="column"/> belongs to another table or is a header column.</exception>
        /// <exception cref="InvalidOperationException">Thrown if a column with the same name already exists.</exception>
        public void AddColumn(Column column)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }
            // A column records its table when it is built, so one made for another table cannot be
            // moved here.
            if (column.Table != this)
            {
                throw new ArgumentException(nameof(column));
            }
            if (column.IsHeader)
            {
                throw new ArgumentException(nameof(column));
            }
            // Names are compared by ordinal, case-sensitive dictionary equality, so "A" and "a"
            // may both be added.
            if (_columns.ContainsKey(column.Name))
            {
                throw new InvalidOperationException();
            }

            // Both collections and the header row are updated only after every check passes, so a
            // rejected column leaves the table unchanged and index order matches header-cell
            // order.
            _columnsInOrder.Add(column);
            _columns.Add(column.Name, column);
            HeaderRow.AddCell(column.HeaderCell);
        }
    }
}
