/*
 * Shows an XlsTable in a DataGridViewX bound through a BindingSource, with 26 fixed text columns
 * whose headers, names and bound properties come from XlsDocument.ColumnFromNumber. Private grid
 * handlers keep the table in step: begin and end of an edit toggle the matching table cell's
 * EditMode and re-raise the event, formatting takes cell colors from the table, and added rows get
 * 1-based header numbers. Dispose unhooks the handlers before releasing the grid and binding
 * source, and nulls all three fields, so the view cannot be used afterwards.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Xls;

namespace ElnoRa.Xls
{
    public class XlsSheetView
    {
        private DataGridViewX grid;
        private BindingSource bindingSource;
        private XlsTable table;
        
        public event DataGridViewCellCancelEventHandler CellBeginEdit;
        public event DataGridViewCellEventHandler CellEndEdit;

        public DataGridViewX DataGridView => grid;
        
        public BindingSource BindingSource => bindingSource;

        public XlsTable XlsTable => table;
        
        /// <summary>
        /// AutoGenerateColumns is off, so only the columns made by CreateColumns appear. The table
        /// must be assigned before CreateColumns runs, because that method reads the table's name
        /// and column widths.
        /// </summary>
        public XlsSheetView(XlsTable xlsTable)
        {
            table = xlsTable;
            bindingSource = new BindingSource();
            bindingSource.DataSource = xlsTable;
            grid = new DataGridViewX();
            grid.Name = xlsTable.Name;
            grid.RowsAdded += OnGridRowsAdded;
            grid.CellBeginEdit += OnGridCellBeginEdit;
            grid.CellEndEdit += OnGridCellEndEdit;
            grid.DataError += OnGridDataError;
            grid.CellFormatting += OnGridCellFormatting;
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToOrderColumns = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersWidth = 60;
            grid.ColumnHeadersHeight = 25;
            // ReadOnly is read from AllowEdit once, here; later changes to AllowEdit do not reach
            // the grid.
            grid.ReadOnly = !xlsTable.AllowEdit;
            CreateColumns(grid, 26);
            grid.DataSource = bindingSource;
        }
        
        private void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.ThrowException = false;
        }
        
        private void OnGridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewX senderGrid;
            // Grid row and column indexes are used directly as table indexes.
            table[e.RowIndex][e.ColumnIndex].EditMode = false;
            OnCellEndEdit(e);
            // Repainting the grid makes CellFormatting run again, so colors from GetCellColor are
            // reapplied after the edit.
            senderGrid = sender as DataGridViewX;
            if (senderGrid != null)
            {
                senderGrid.Refresh();
            }
        }
        
        private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The cell is marked as editing before subscribers can cancel; cancelling here clears
            // EditMode again.
            table[e.RowIndex][e.ColumnIndex].EditMode = true;
            OnCellBeginEdit(e);
            if (e.Cancel)
            {
                table[e.RowIndex][e.ColumnIndex].EditMode = false;
            }
        }

        /// <summary>
        /// Labels each newly added row with its 1-based position; adding 3 rows at index 5 gives
        /// headers 6, 7 and 8. The outer check skips the loop when RowCount is 0.
        /// </summary>
        private void OnGridRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridViewRow row;
            int offset = 0;
            if (offset < e.RowCount)
            {
                while (true)
                {
                    row = grid.Rows[e.RowIndex + offset];
                    row.HeaderCell.Value = (row.Index + 1).ToString();
                    offset++;
                    if (offset >= e.RowCount)
                    {
                        break;
                    }
                }
            }
        }
        
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            e.CellStyle.BackColor = table.GetCellColor(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// The ACTUAL sheet uses half the divisor of other sheets. A stored width of 1800 becomes
        /// 100 pixels there and 50 elsewhere. A null target throws instead of building columns.
        /// </summary>
        private void CreateColumns(DataGridView target, int count)
        {
            if (target != null)
            {
                target.Columns.Clear();
                for (int i = 0; i < count; i++)
                {
                    // The same letter string serves as header text, as the bound property name
                    // and, with a "col" prefix, as the column name.
                    string columnName = XlsDocument.ColumnFromNumber(i);
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.HeaderText = columnName;
                    column.Name = "col" + columnName;
                    column.DataPropertyName = columnName;
                    if (table.Name == "ACTUAL")
                    {
                        column.Width = table.GetColWidth(i) / 18;
                    }
                    else
                    {
                        column.Width = table.GetColWidth(i) / 36;
                    }
                    target.Columns.Add(column);
                }
                return;
            }
            throw new Exception("Datagrid cannot be null");
        }
        
        /// <summary>
        /// The event is raised with this view as sender rather than the grid, so subscribers can
        /// reach the table through XlsTable.
        /// </summary>
        protected virtual void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (CellEndEdit != null)
            {
                CellEndEdit(this, e);
            }
        }
        
        /// <summary>
        /// Subscribers may set e.Cancel, which OnGridCellBeginEdit checks afterwards to clear the
        /// cell's EditMode.
        /// </summary>
        protected virtual void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (CellBeginEdit != null)
            {
                CellBeginEdit(this, e);
            }
        }
        
        /// <summary>
        /// Handlers are removed before the grid is disposed. The table is only dereferenced, not
        /// disposed, so its owner keeps control of it.
        /// </summary>
        public void Dispose()
        {
            if (bindingSource != null)
            {
                bindingSource.Dispose();
                bindingSource = null;
            }
            if (grid != null)
            {
                grid.RowsAdded -= OnGridRowsAdded;
                grid.CellBeginEdit -= OnGridCellBeginEdit;
                grid.CellEndEdit -= OnGridCellEndEdit;
                grid.DataError -= OnGridDataError;
                grid.CellFormatting -= OnGridCellFormatting;
                grid.Dispose();
                grid = null;
            }
            if (table != null)
            {
                table = null;
            }
        }
    }
}
