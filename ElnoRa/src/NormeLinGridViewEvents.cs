/*
 * Defines event data for a grid: one class reports how many rows a removal ended with, and the
 * other carries a clicked row, column and hit-test type, deriving the clicked cell from them. The
 * click data refuses a row and a column that belong to different grids.
 */
using System.Windows.Forms;

namespace ElnoRa
{
	public class NormeLinGridViewEndRemovedEventArgs : System.EventArgs
	{
		private int iNB;

		public int iRowsRemoved
		{
			get => this.iNB;
		}

		public NormeLinGridViewEndRemovedEventArgs(int iNbRowRemoved)
		{
			this.iNB = iNbRowRemoved;
		}
	}

    public class NormeLinGridViewClicEventArgs : System.EventArgs
    {
        private DataGridViewRow            rowClic;
        private DataGridViewColumn         colClic;
        private DataGridViewHitTestType    enTypeClic;

        public DataGridViewRow RowClic
        {
			get => this.rowClic;
        }

        public DataGridViewColumn ColumnClic
		{
			get => this.colClic;
		}

        /// <summary>
        /// Looks up the cell by the column's index within the row; returns null when either the row
        /// or the column is null.
        /// </summary>
        public DataGridViewCell CellClic
        {
			get
            {
                if (this.ColumnClic != null && this.RowClic != null)
                {
                    return this.RowClic.Cells[this.ColumnClic.Index];
                }
                else
                {
                    return null;
                }
            }
        }

        public DataGridViewHitTestType Type
        {
			get => this.enTypeClic;
		}

        public NormeLinGridViewClicEventArgs(DataGridViewRow RowClic,DataGridViewColumn ColumnClic,DataGridViewHitTestType Type)
        {
            // The grid check runs only when both are given, so a null row or a null column is
            // stored without checks.
            if (ColumnClic != null && RowClic != null)
            {
				// A matching grid keeps the column index used by CellClic meaningful for the
				// stored row.
				if (ColumnClic.DataGridView != RowClic.DataGridView)
				{
					throw new System.Exception("les collections de RowClic et ColumnClic sont differentes");
				}
			}

			this.rowClic      = RowClic;
			this.colClic      = ColumnClic;
			this.enTypeClic   = Type;
        }
    }
}
