/*
 * Subclasses the DotNetBar DataGridViewX grid so that clicking a column header switches it to
 * column-header selection and clicking a row header switches it back to row-header selection.
 */
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public class DGV : DevComponents.DotNetBar.Controls.DataGridViewX
    {
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The header handlers are attached on mouse clicks rather than at construction;
            // removing each one before adding it keeps a single subscription per event, however
            // many clicks occur.
            this.RowHeaderMouseClick -= new DataGridViewCellMouseEventHandler(RowHeaderClicked);
            this.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(RowHeaderClicked);
            this.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(ColumnHeaderClicked);
            this.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(ColumnHeaderClicked);
        }

        void ColumnHeaderClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }
        void RowHeaderClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }
    }
}
