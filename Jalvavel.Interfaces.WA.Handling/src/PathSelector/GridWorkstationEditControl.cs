using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;

namespace Jalvavel.Interfaces.WA.Handling.PathSelector {
    /// <summary>
    /// Adds the Workstation capability to the SuperGrid
    /// </summary>
    public class GridWorkstationEditControl : GridImageEditControl {
        private Workstation workstation = null;

        public GridWorkstationEditControl() : base() {
        }

        /// <summary>
        /// Sets a workstation to be visually represented in the cell.
        /// </summary>
        /// <param name="value"></param>
        public override void SetValue(object value) {
            if (value is Workstation) {
                // Any other value, including null, clears the workstation so CellRender draws
                // nothing.
                this.workstation = (Workstation)value;
            } else {
                this.workstation = null;
            }
        }

        /// <summary>
        /// Determine if the cell is selected
        /// </summary>
        /// <returns></returns>
        public bool CellIsChecked() {
            // The cell's own row counts as checked even when merging is off.
            bool isChecked = ((GridContainer)this.EditorCell.GridRow).Checked;
            // A merged cell spans several rows, so the header is highlighted if any spanned row is
            // checked.
            if (this.EditorCell.Merged) {
                CellRange cr = this.EditorCell.GetCellRange();
                for (int i = cr.RowStart; i <= cr.RowEnd; i++) {
                    // The column is taken from ColumnStart by display index, so reordered columns
                    // still resolve to the merged cell's first column.
                    GridColumn col = this.EditorCell.GridPanel.Columns.ColumnAtDisplayIndex(cr.ColumnStart);
                    if (((GridContainer)this.EditorCell.GridPanel.GetCell(i, col.ColumnIndex).GridRow).Checked == true) {
                        isChecked = true;
                        break;
                    }
                }
            }
            return isChecked;
        }

        /// <summary>
        /// Renders the represntation of the workstation in the cell.
        /// </summary>
        /// <param name="g"></param>
        public override void CellRender(System.Drawing.Graphics g) {
            if (this.workstation != null) {
                // Rendering is delegated with the edit bounds; the checked state decides the
                // header fill colour.
                this.workstation.Render(g, this.EditorCell.GetCellEditBounds(this), this.CellIsChecked(), this.Font);
            }
        }
    }
}
