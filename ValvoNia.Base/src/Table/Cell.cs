using System.Drawing;

namespace ValvoNia.Base.Table
{
    /// <summary>
    /// One cell of a table: where a row meets a column, with the text drawn in it.
    /// </summary>
    public class Cell
    {
        public Cell(Row row, Column column)
        {
            Row = row;
            Column = column;
        }

        public Row Row { get; private set; }

        public Column Column { get; private set; }

        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Draws the text turned a quarter turn, for narrow header columns.
        /// </summary>
        public bool Vertical { get; set; }

        public Color TextColor { get; set; } = Color.Black;

        /// <summary>
        /// The table's font, or the system's default font when the table has none.
        /// </summary>
        public Font GetFont()
        {
            return Column.Table.Font ?? SystemFonts.DefaultFont;
        }
    }
}
