/*
 * Draws a button cell with the owning column's icon centered over it and forwards clicks to that
 * column through a per-cell ClickCell event.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa
{
    public class SP_ButtonDataGridViewCell : DataGridViewButtonCell
    {
        public event DataGridViewCellEventHandler ClickCell;
        private bool columnHandlerAdded;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            SP_ButtonDataGridViewColumn col = this.OwningColumn as SP_ButtonDataGridViewColumn;
            if (col != null)
                if (col.ico != null)
                {
                    int offsetX, offsetY;
                    // Centering offsets: a 100x30 cell with a 16x16 icon gives offsets of 42 and
                    // 7.
                    offsetX = (cellBounds.Width - col.ico.Width) / 2;
                    offsetY = (cellBounds.Height - col.ico.Height) / 2;
                    graphics.DrawIcon(col.ico, cellBounds.Left + offsetX, cellBounds.Top + offsetY);
                }
        }
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // Hooks the column handler on the first click only, so it is added once
            // per cell and clicks are not forwarded twice.
            if (!columnHandlerAdded)
            {
                // The cast assumes the owning column is an SP_ButtonDataGridViewColumn; any other
                // column makes it throw.
                ClickCell += new DataGridViewCellEventHandler(((SP_ButtonDataGridViewColumn)this.OwningColumn).OnCellClick);
                columnHandlerAdded = true;
            }
            // Raises ClickCell with the cell as sender, which reaches the column's OnCellClick
            // along with any other subscribers.
            ClickCell(this, e);
        }
    }
}
