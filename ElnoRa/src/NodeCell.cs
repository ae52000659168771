/*
 * Draws a tree-style expand/collapse box or connector lines in a grid cell, chosen by the cell's
 * string value, and toggles that value on click or on Ctrl with the numeric keypad plus and minus.
 * The constructor prepares one dotted pen and, when visual styles are on, two glyph renderers that
 * Paint reuses on every redraw. GetFormattedValue returns an empty string, so Paint shows only the
 * drawing. The value strings all come from ResourceDataGridView, and the click, key and paint code
 * each compare against a different subset of them.
 */
using Core = ValvoNia;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ElnoRa
{
    /// <summary>
    /// A cell which draws a tree node expand / collapse box and its connector lines.
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NodeCell : DataGridViewTextBoxCell
    {
        #region Constants
        /// <summary>
        /// Box side length before DPI scaling; Paint passes it through the DpiManager so the box
        /// grows with the display scale.
        /// </summary>
        private const int _expandBoxSize = 10;
        private const int _expandBoxMiddle = _expandBoxSize / 2;
        #endregion

        #region Fields (6)
        #region VisualStyleRenderers

        #region Variable

        /// <summary>
        /// VisualStyleRenderer for the Collapse Node Button in Application.RenderWithVisualStyles == true
        /// </summary>
        private VisualStyleRenderer _expandBoxExpandRenderer = null;
        /// <summary>
        /// VisualStyleRenderer for the Expand Node Button in Application.RenderWithVisualStyles == true
        /// </summary>
        private VisualStyleRenderer _expandBoxCollapseRenderer = null;
        #endregion

        #endregion

        /// <summary>
        /// Pen for the expand / collapse box lines
        /// and tree hierarchy level visual guide lines
        /// </summary>
        private Pen _nodePen;

        #endregion

        #region Constructors (1)

        /// <summary>
        /// Creates a new <see cref="NodeCell"/>
        /// </summary>
        public NodeCell() : base()
        {
            // The dotted 1.5-wide pen is used only for connector lines; the manual box outline and
            // its plus and minus use the solid Pens.Black instead.
            _nodePen = new Pen(Brushes.Black);
            _nodePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            _nodePen.Width = 1.5f;
            _nodePen.LineJoin = LineJoin.Miter;
            // Both renderers are created only when visual styles are on, and Paint uses them only
            // under the same condition, so otherwise they stay null.
            if (Application.RenderWithVisualStyles)
            {
                _expandBoxExpandRenderer = new VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Opened);
                _expandBoxCollapseRenderer = new VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Closed);
            }
        }

        #endregion

        #region Properties (3)

        /// <summary>
        /// Returns null
        /// </summary>
        public override Type EditType
        {
            // Returning null means the grid creates no editing control for this cell, which is why
            // InitializeEditingControl does nothing.
            get { return null; }
        }

        /// <summary>
        /// Returns typeof(String) <see cref="DataGridViewCell.ValueType"/>
        /// </summary>
        public override Type ValueType { get { return typeof(string); } }

        /// <summary>
        /// The default value of the cell 'empty'
        /// <see cref="DataGridViewCell.DefaultNewRowValue"/>
        /// </summary>
        public override object DefaultNewRowValue { get { return DBNull.Value; } }

        #endregion

        #region Methods (4)

        /// <summary>
        /// Prepares the class as editing.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        /// <summary>
        /// The node state is drawn, so no text is shown.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // The base result is discarded; the empty string keeps the base painter from drawing
            // the value text over the glyph.
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            return "";
        }

        /// <summary>
        /// Changes the node state with the plus and minus keys while Ctrl is held.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="rowIndex"></param>
        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            // Only Ctrl combinations are handled, and the null and DBNull checks come before
            // ToString so an empty cell is never read.
            if (e.Control && this.Value != DBNull.Value && this.Value != null)
            {
                // Keys.Add and Keys.Subtract are the numeric keypad keys: Add turns zero into two
                // and Subtract turns two back, and any other value is left unchanged.
                if (e.KeyCode == Keys.Add)
                {
                    if (this.Value.ToString() == ResourceDataGridView.zero)
                        this.Value = ResourceDataGridView.two;
                }
                else if (e.KeyCode == Keys.Subtract)
                {
                    if (this.Value.ToString() == ResourceDataGridView.two)
                        this.Value = ResourceDataGridView.zero;
                }
            }
            // The base handler runs for every key, including the ones handled here.
            base.OnKeyDown(e, rowIndex);
        }

        /// <summary>
        /// Toggles the clicked cell between close and open after the base click handling runs;
        /// null, DBNull and any other value, such as child, are left as they are.
        /// </summary>
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            base.OnClick(e);
            if (this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != DBNull.Value && this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                if (this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == ResourceDataGridView.close)
                {
                    this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ResourceDataGridView.open;
                }
                else if (this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == ResourceDataGridView.open)
                {
                    this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ResourceDataGridView.close;
                }
            }
        }

        /// <summary>
        /// Draws the control onto the grid. <see cref="DataGridViewCell.Paint"/>
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The full cell is painted first (background, border, selection), and the tree
            // graphics are drawn on top of it.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            try
            {
                // The scaler is taken from this Graphics, so sizes follow the DPI of the surface
                // being drawn on.
                ValvoNia.Base.DpiManager dpi = Core.Base.DpiManager.GetFrom(graphics);

                // A solid pen, used only by the manual box drawing when visual styles are off.
                var blackBrush = Pens.Black;
                if (value != null && value != DBNull.Value)
                {
                    //get the region we should draw our toggle element
                    float centreX = cellBounds.X + cellBounds.Width / 2f - dpi.GetX((float)_expandBoxSize) / 2f;
                    // Centres the scaled box in the cell: with a 24-wide cell at X=0 and GetX(10)
                    // returning 10, centreX = 0 + 12 - 5 = 7, so the box spans 7 to 17.
                    float centreY = cellBounds.Y + cellBounds.Height / 2f - dpi.GetY((float)_expandBoxSize) / 2f;
                    RectangleF expandBoxHitBounds = new System.Drawing.RectangleF(centreX, centreY, dpi.GetX(_expandBoxSize), dpi.GetY(_expandBoxSize));

                    // The plus and minus strokes are inset 2 units from each box edge; in the
                    // example above they run from X=9 to X=15 through the middle X=12.
                    float l = expandBoxHitBounds.Left + dpi.GetX(2f);
                    float top = expandBoxHitBounds.Top + dpi.GetY(2f);
                    float expandBoxMiddleX = cellBounds.X + cellBounds.Width / 2f;
                    float expandBoxMiddleY = cellBounds.Y + cellBounds.Height / 2f;

                    float r = expandBoxHitBounds.Right - dpi.GetX(2f);
                    float bottom = expandBoxHitBounds.Bottom - dpi.GetY(2f);

                    var minusRight = new PointF(r, expandBoxMiddleY);
                    var minusLeft = new PointF(l, expandBoxMiddleY);
                    var plusTop = new PointF(expandBoxMiddleX, top);
                    var plusBottom = new PointF(expandBoxMiddleX, bottom);
                    var centre = new PointF(expandBoxMiddleX, expandBoxMiddleY);

                    // Only open and close draw a box, and child draws connector lines; any other
                    // non-null value gets nothing beyond the base painting.
                    if (Convert.ToString(value) == ResourceDataGridView.close || Convert.ToString(value) == ResourceDataGridView.open)
                    {
                        // Visual Style Rendering
                        if (Application.RenderWithVisualStyles)
                        {
                            var expandBoxBounds = Rectangle.Round(expandBoxHitBounds);

                            if (Convert.ToString(value) == ResourceDataGridView.open)
                            {
                                // An open node first gets a dotted line from its centre down to
                                // the cell bottom, linking it to the child rows below, and then
                                // the glyph is drawn over the line's top end.
                                graphics.DrawLine(_nodePen, centre.X, centre.Y, centre.X, cellBounds.Y + cellBounds.Height);
                                _expandBoxExpandRenderer.DrawBackground(graphics, expandBoxBounds);
                            }
                            else if (Convert.ToString(value) == ResourceDataGridView.close)
                            {
                                _expandBoxCollapseRenderer.DrawBackground(graphics, expandBoxBounds);
                            }
                        }
                        else
                        {
                            // If drawing manually draw a box
                            graphics.DrawRectangle(blackBrush, expandBoxHitBounds.X, expandBoxHitBounds.Y, expandBoxHitBounds.Width, expandBoxHitBounds.Height);
                            // Minus to go inside of box
                            graphics.DrawLine(blackBrush, minusRight, minusLeft);
                            // Both states get the horizontal minus, and close adds the vertical
                            // stroke to make a plus.
                            if (Convert.ToString(value) == ResourceDataGridView.close)
                            {
                                // Plus to go inside of box
                                graphics.DrawLine(blackBrush, plusTop, plusBottom);
                            }
                        }
                    }
                    else if (Convert.ToString(value) == ResourceDataGridView.child)
                    {
                        object nextNode = null;
                        // The last row has no following row, so nextNode stays null and the line
                        // stops at the centre.
                        if (rowIndex != this.DataGridView.Rows.Count - 1)
                        {
                            // The next visible row is checked, so rows that are hidden do not
                            // break the connector line.
                            int nextRow = this.DataGridView.Rows.GetNextRow(rowIndex, DataGridViewElementStates.Visible);
                            nextNode = this.DataGridView.Rows[nextRow].Cells[this.OwningColumn.Index].Value;
                        }
                        // If the next visible row is also a child, the vertical line runs the full
                        // cell height to join it; otherwise it runs only from the top to the
                        // centre, forming a corner that ends the branch.
                        if (nextNode != null && nextNode != DBNull.Value && nextNode.ToString() == ResourceDataGridView.child)
                        {
                            graphics.DrawLine(_nodePen, centre.X, cellBounds.Y + cellBounds.Height, centre.X, cellBounds.Y);
                        }
                        else
                        {
                            graphics.DrawLine(_nodePen, centre.X, centre.Y, centre.X, cellBounds.Y);
                        }

                        // The horizontal branch starts one unit right of centre and runs to the
                        // right edge, toward the next column's text.
                        graphics.DrawLine(_nodePen, centre.X + 1, centre.Y, cellBounds.X + cellBounds.Width, centre.Y);
                    }
                    // Repaints only the content foreground on top of the drawn lines, so that part
                    // of the cell is not covered by them.
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
