using Core = ValvoNia;
using System;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;
using ValvoNia.Base;

namespace ElnoRa
{
    /// <summary>
    /// A column which contains <see cref="NodeCell"/>
    /// </summary>
    public class NodeColumn : DataGridViewColumn, IFixedWidthColumn
    {
        #region Fields (1)

        private DataGridView _dataGridView;

        #endregion

        #region Properties (2)

        public override DataGridViewTriState Resizable
        {
            get
            {
                // The setter ignores every value, so the column stays fixed at the False set in
                // the constructor.
                return base.Resizable;
            }
            set
            {
                // Do nothing...column will not be resizeable.
            }
        }

        public int Width
        {
            get
            {
                return base.Width;
            }
        }

        #endregion

        #region Constructors (1)

        /// <summary>
        /// Creates a new <see cref="NodeColumn"/>
        /// </summary>
        public NodeColumn()
            : base(new NodeCell())
        {
            ValvoNia.Base.DpiManager dpi = Core.Base.DpiManager.GetDefault();
            base.Resizable = DataGridViewTriState.False;
            // The fixed width of 24 is scaled by the default DPI factor, so at 150% scaling the
            // column is 36 pixels wide.
            base.Width = dpi.GetX(((IFixedWidthColumn)this).Width);
        }

        #endregion

        #region Properties (1)

        /// <summary>
        /// Retrieves or sets the cell used as a template to create the rest of the cells in the column.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Ensure that the cell used for the template is a NodeCell.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(NodeCell)))
                {
                    throw new InvalidCastException("Must be a NodeCell");
                }
                base.CellTemplate = value;
            }
        }

        private bool _indentNextColumnText = true;

        public bool IndentNextColumnText
        {
            get { return _indentNextColumnText; }
            set
            {
                if (_indentNextColumnText != value)
                {
                    _indentNextColumnText = value;

                    // There may be no grid yet, in which case the new value simply shows at the
                    // next paint.
                    if (_dataGridView != null)
                    {
                        // Because we've changed the value, we'll force the DGV to paint.  This will ensure that
                        // the visual state is updated immediately.
                        _dataGridView.Invalidate();
                    }
                }
            }
        }

        #endregion

        #region Methods (2)

        /// <summary>
        /// Invoked when the owning DataGridView changes.  We hook into the KeyDown event so we
        /// can respond and do some custom processing.  
        /// </summary>
        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();

            // NOTE: Like with the DataGridViewButtonColumn, we need to make sure that we don't process an event if the 
            // column is shared across multiple DataGridViews.  So, we hookup the event in OnDataGridViewChanged, and 
            // remove it if we need to switch grids.

            // Remove the event from the old DGV.
            if (_dataGridView != null)
            {
                _dataGridView.KeyDown -= this.dataGridView_KeyDown;
                _dataGridView.CellFormatting -= dataGridView_CellFormatting;
            }

            _dataGridView = this.DataGridView;

            // Hook the event to the new DGV.
            if (_dataGridView != null)
            {
                _dataGridView.KeyDown += new KeyEventHandler(this.dataGridView_KeyDown);
                _dataGridView.CellFormatting += dataGridView_CellFormatting;
            }
        }

        /// <summary>
        /// Handles KeyDown events on the DataGridView so we be immediately responsive to key presses.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (_dataGridView != null)
            {
                // Ctrl plus or minus switches every selected row at once. Only the selected rows
                // are touched, and only those holding the two named states.
                if (e.Control)
                {
                    // The wait cursor covers the loop, and the cursor is then set to Arrow, not
                    // back to the cursor the grid had before.
                    _dataGridView.Cursor = Cursors.WaitCursor;
                    for (int i = 0; i < _dataGridView.SelectedRows.Count; i++)
                    {
                        object value = null;
                        value = _dataGridView.SelectedRows[i].Cells[this.Index].Value;
                        if (value != null && value != DBNull.Value)
                        {
                            if (e.KeyCode == Keys.Add)
                            {
                                if (value.ToString() == ResourceDataGridView.zero)
                                    _dataGridView.SelectedRows[i].Cells[this.Index].Value = ResourceDataGridView.two;
                            }
                            else if (e.KeyCode == Keys.Subtract)
                            {
                                if (value.ToString() == ResourceDataGridView.two)
                                    _dataGridView.SelectedRows[i].Cells[this.Index].Value = ResourceDataGridView.zero;
                            }
                        }
                    }
                    _dataGridView.Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// 单元格文本预留位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the column just to the right of this one is indented, and only for rows whose
            // node cell holds the literal string "open".
            if (_indentNextColumnText && this.Index + 1 == e.ColumnIndex && e.RowIndex >= 0)
            {
                if (_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value != null)
                {
                    if (_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value.ToString() == "open")
                    {
                        // The left padding becomes 25 pixels with no DPI scaling. The other sides
                        // keep their padding.
                        e.CellStyle.Padding = new Padding(25, e.CellStyle.Padding.Top, e.CellStyle.Padding.Right, e.CellStyle.Padding.Bottom);
                        e.FormattingApplied = true;
                    }
                }
            }

        }

        int IFixedWidthColumn.Width
        {
            get
            {
                // This unscaled width of 24 pixels is what the constructor multiplies by the DPI
                // factor.
                return 24;
            }
        }
        #endregion
    }
}
