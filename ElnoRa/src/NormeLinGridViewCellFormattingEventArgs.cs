/*
 * Wraps an existing cell-formatting event in a derived event that also carries a cell data state
 * and a sort-formatting flag, copying the column, row, value, desired type and style from the
 * source event.
 */
using System.Windows.Forms;

namespace ElnoRa
{
    public class NormeLinGridViewCellFormattingEventArgs : DataGridViewCellFormattingEventArgs
    {
        private NormeLinGridViewCellDataState _cellDataState;
        /// <summary>
        /// Defaults to false, and the constructor never sets it, so a handler must set it to true
        /// to opt in.
        /// </summary>
        private bool _allowCellFormattingOnSort = false;
        public NormeLinGridViewCellDataState CellDataState { get => _cellDataState; set => _cellDataState = value; }
        public bool AllowCellFormattingOnSort { get => _allowCellFormattingOnSort; set => _allowCellFormattingOnSort = value; }

        public NormeLinGridViewCellFormattingEventArgs(DataGridViewCellFormattingEventArgs srcEvent,NormeLinGridViewCellDataState state)
        : base(srcEvent.ColumnIndex, srcEvent.RowIndex, srcEvent.Value, srcEvent.DesiredType, srcEvent.CellStyle)
        {
            _cellDataState = state; 
        }
    }
}
