/*
 * Lays out a table as a grid of cells and paints it onto a GDI+ surface. The grid has one more row
 * and column than the table, with index 0 of each holding header cells. The constructor measures
 * each cell's text on a scratch bitmap and fixes all column widths, row heights and edge positions
 * once. GetSize reports the resulting bounds, and Paint draws the grid lines and then each cell's
 * text from those stored positions.
 */
using System;
using System.Drawing;

namespace ValvoNia.Base.Table;

public class TableRenderer
{
    private const int VMargin = 1;
    private const int HMargin = 5;
    private static readonly Color TableEdges = Color.Black;
    private const int CellTextMargin = 5;

    /// <summary>
    /// These are computed once in the constructor and never recomputed, so changes made to the
    /// table afterwards are not reflected in the layout.
    /// </summary>
    private readonly Table table;
    private readonly SolidBrush lineColor;
    private readonly Size size;
    private readonly DpiManager dpiHelper;
    private readonly float tableEdgeSize;
    private readonly float innerLinesSize;
    private readonly float vBorder;
    private readonly float hBorder;
    private readonly float cellTextVBorder;
    private readonly float cellTextHBorder;

    private readonly float[] columnWidths;
    private readonly float[] rowHeights;
    private readonly float[] columnLeftEdges;
    private readonly float[] rowTopEdges;
    private readonly float tableWidth;
    private readonly float tableHeight;

    public TableRenderer(Table table)
    {
        if (table is null)
            throw new ArgumentNullException(nameof(table));

        // A 1x1 bitmap supplies a Graphics for measuring text and reading DPI before any real
        // painting surface is available; both are disposed when the constructor ends.
        using (var bitmap = new Bitmap(1, 1))
        using (var g = Graphics.FromImage(bitmap))
        {
            if (table is null)
                throw new ArgumentNullException(nameof(table));

            this.table = table;
            // Size is ColumnCount + 1 by Rows.Count + 1, so it is at least 1x1 and the last-index
            // lookups below stay in range even for an empty table.
            size = GetGridSize();
            columnWidths = new float[size.Width];
            rowHeights = new float[size.Height];

            dpiHelper = DpiManager.GetFrom(g);
            tableEdgeSize = dpiHelper.GetY(VMargin);
            hBorder = dpiHelper.GetX(HMargin);
            vBorder = dpiHelper.GetY(HMargin);
            cellTextVBorder = dpiHelper.GetY(CellTextMargin);
            cellTextHBorder = dpiHelper.GetX(CellTextMargin);
            innerLinesSize = dpiHelper.GetX(1);
            CalculateMetrics(g, dpiHelper, out var columnMinWidths, out var rowMinHeights);

            lineColor = new SolidBrush(TableEdges);

            float minTableHeight = dpiHelper.GetY(26f);
            float minColumnWidth = dpiHelper.GetX(26f);
            // Each column is its widest text plus a text margin on both sides, raised to the
            // minimum; for example, if the widest text is 10 and cellTextHBorder is 5, the width
            // is 20, which is then raised to minColumnWidth if that is larger.
            for (int column = 0; column < size.Width; ++column)
            {
                columnWidths[column] = columnMinWidths[column] + 2 * cellTextHBorder;
                if (columnWidths[column] < minColumnWidth)
                    columnWidths[column] = minColumnWidth;
            }
            for (int row = 0; row < size.Height; row++)
            {
                rowHeights[row] = rowMinHeights[row] + 2 * cellTextVBorder;
                if (rowHeights[row] < minTableHeight)
                    rowHeights[row] = minTableHeight;
            }
            // tady budu znát minimální výšky a šířky všech řádků


            columnLeftEdges = new float[size.Width];
            // Left edges accumulate from the outer margin; for example, with a margin of 5 and
            // widths of 30 and 40, the edges are 5 and 35, and tableWidth becomes 75.
            for (int column = 0; column < size.Width; column++)
            {
                var dimX = column == 0
                    ? dpiHelper.GetX(HMargin)
                    : columnLeftEdges[column - 1] + columnWidths[column - 1];

                columnLeftEdges[column] = dimX;
            }
            rowTopEdges = new float[size.Height];
            float cury = vBorder;// table Outer Border
            for (int row = 0; row < size.Height; row++)
            {
                rowTopEdges[row] = cury;
                cury += rowHeights[row];
            }

            // tableWidth and tableHeight are the right and bottom edge coordinates including the
            // leading margin, not just the sum of the cells.
            tableWidth = columnLeftEdges[size.Width - 1] + columnWidths[size.Width - 1];
            tableHeight = rowTopEdges[size.Height - 1] + rowHeights[size.Height - 1];
        }
    }

    private Size GetGridSize()
    {
        return new Size(table.ColumnCount + 1, table.Rows.Count + 1);
    }

    // helper to be used below
    private Cell? GetCell(int row, int column)
    {
        //   input of 0 to be treated as Header for that dimension (row/column)
        //   that means that indexes (row/column) of 0..N are technically for N+1 rows/columns (or cells)

        if (row < 0)
            if (row > table.Rows.Count)
                throw new ArgumentOutOfRangeException(nameof(row));

        if (column < 0)
            if (column > table.ColumnCount)
                throw new ArgumentOutOfRangeException(nameof(column));

        // Grid index 0 maps to headers: (0,0) is the table's corner header, (0,c) is the header of
        // column c-1, (r,0) is the header of row r-1, and any other pair is row r-1's cell for
        // column c-1.
        if (row == 0)
        // horizontal header
        {
            if (column == 0)
            {
                return table.HeaderCell; // top left corner
            }
            else if (column > 0)
            {
                return table[column - 1].HeaderCell;
            }
            else throw new InvalidOperationException(); // should never happen
        }
        else if (row > 0)
        {
            if (column == 0)
            {
                return table.Rows[row - 1].HeaderCell;
            }
            else if (column > 0)
            {
                // The row is indexed by the column object rather than by position, and the result
                // may be null, which callers treat as an empty cell.
                return table.Rows[row - 1][table[column - 1]];
            }
            else throw new InvalidOperationException();  // should never happen
        }
        else
        {
            throw new InvalidOperationException(); // should never happen
        }

    }

    /// <summary>
    /// For each row and column, this records the largest measured text among its cells; null cells
    /// count as zero size.
    /// </summary>
    private void CalculateMetrics(Graphics g, DpiManager dpi, out float[] columnMinWidths, out float[] rowMinHeights)
    {
        var size = GetGridSize();
        rowMinHeights = new float[size.Height];
        columnMinWidths = new float[size.Width];

        for (int row = 0; row < size.Height; row++)
            for (int column = 0; column < size.Width; column++)
            {
                var cell = GetCell(row, column);
                // Measurement uses the same StringFormat as drawing, so vertical cells report
                // their size along the rotated direction.
                SizeF sizef = cell != null ? MeasureCellText(g, cell) : SizeF.Empty;
                if (sizef.Width > columnMinWidths[column]) columnMinWidths[column] = sizef.Width;
                if (sizef.Height > rowMinHeights[row]) rowMinHeights[row] = sizef.Height;
            }

    }

    /// <summary>
    /// Adding the margin again to the far edges leaves equal space on both sides; in the example
    /// above, the width becomes 80.
    /// </summary>
    public SizeF GetSize()
    {
        return new SizeF(tableWidth + hBorder, tableHeight + vBorder);
    }

    /// <summary>
    /// Lines are drawn before text so that text is painted on top of them. Positions come from the
    /// layout computed at construction, not from the target surface's DPI.
    /// </summary>
    public void Paint(Graphics g)
    {
        var dpi = DpiManager.GetFrom(g);
        DrawLines(g, dpi);
        DrawText(g, dpi);
    }

    private void DrawLines(Graphics g, DpiManager dpiHelper)
    {
        using var pen = new Pen(lineColor, tableEdgeSize);
        using var thinPen = new Pen(lineColor, innerLinesSize);

        // A horizontal line is drawn across the full width at each row's top edge, plus one
        // closing line along the bottom.
        for (int row = 0; row < size.Height; row++)
        {
            g.DrawLine(pen, columnLeftEdges[0], rowTopEdges[row], tableWidth, rowTopEdges[row]);
        }
        g.DrawLine(pen, columnLeftEdges[0], tableHeight, tableWidth, tableHeight);

        // A vertical line is drawn at each column's left edge, plus a closing one at the right
        // edge, and each spans from the first row's top edge to the bottom.
        for (int column = 0; column < size.Width; column++)
            g.DrawLine(thinPen, columnLeftEdges[column], rowTopEdges[0], columnLeftEdges[column], tableHeight);
        g.DrawLine(thinPen, tableWidth, rowTopEdges[0], tableWidth, tableHeight);
    }

    private void DrawText(Graphics g, DpiManager dpiHelper)
    {
        for (int row = 0; row < size.Height; row++)
            for (int column = 0; column < size.Width; column++)
            {
                var pos = new PointF(columnLeftEdges[column], rowTopEdges[row]);
                var cellsize = new SizeF(columnWidths[column], rowHeights[row]);

                var cell = GetCell(row, column);
                if (cell != null)
                {
                    DrawText(cell, g, new RectangleF(pos, cellsize), this.dpiHelper);
                }
            }
    }

    /// <summary>
    /// Horizontal text is inset from the left and centred vertically; for example, with a cell top
    /// of 10, a height of 30 and a text height of 14, the text starts at y = 10 + 15 - 7 = 18.
    /// </summary>
    private void DrawText(Cell cell, Graphics g, RectangleF cellrect, DpiManager dpiHelper)
    {
        var textsize = MeasureCellText(g, cell);

        var format = MakeFormat(cell);
        using var brush = new SolidBrush(cell.TextColor);
        PointF pos;

        if (!cell.Vertical)
        {
            pos = new PointF(cellrect.X + cellTextHBorder,
                cellrect.Y + cellrect.Height / 2 - textsize.Height / 2);
            g.DrawString(cell.Text, cell.GetFont(), brush, pos, format);
        }
        else
        {
            pos = new PointF(cellrect.Width / 2 - textsize.Width / 2, cellTextVBorder);
            var state = g.Save();
            // The origin moves to the cell's bottom-right corner and is turned 180 degrees, so pos
            // is measured back from that corner.
            g.TranslateTransform(cellrect.X + cellrect.Width, cellrect.Y + cellrect.Height);
            g.RotateTransform(180);
            g.DrawString(cell.Text, cell.GetFont(), brush, pos, format);
            // This returns the surface to the transforms it had before this cell, including any
            // the caller had set before painting.
            g.Restore(state);
        }
    }

    private static SizeF MeasureCellText(Graphics g, Cell cell)
    {
        if (cell is null)
            throw new ArgumentNullException(nameof(cell));
        var format = MakeFormat(cell);
        return g.MeasureString(cell.Text, cell.GetFont(), new PointF(0, 0), format);
    }

    /// <summary>
    /// A new StringFormat is built on each call, and the only setting applied is the vertical
    /// direction flag for vertical cells.
    /// </summary>
    private static StringFormat MakeFormat(Cell cell)
    {
        if (cell is null)
            throw new ArgumentNullException(nameof(cell));
        var res = new StringFormat();
        if (cell.Vertical)
            res.FormatFlags = StringFormatFlags.DirectionVertical;
        return res;
    }
}
