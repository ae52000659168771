/*
 * A tree row for one Excel import column, showing a translated caption, an optional check box, a
 * spin input for the column number, and a cell with the Excel column letters for that number. The
 * constructor reads the entry's flags and subscribes to its changes. LoadData builds the input and
 * must run after the node is in a tree, because it adds the input to TreeControl. Edits to the
 * input write ColumnIndex back and refresh the letters, and a change of ImportColumn enables or
 * disables the input. Dispose detaches both handlers and removes and disposes the input.
 */
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Xls;

namespace ElnoRa
{
	public class ExcelImportColumnNode : Node
    {
		private ExcelImportColumnInfo columnInfo = null;
		private Cell colIndexTextCell = null;
		private Cell colIndexValueCell = null;
		private SpIntegerInput columnIndex = null;

		public ExcelImportColumnInfo ColumnInfo
		{
			get { return columnInfo; }
		}
		public ExcelImportColumnNode(ExcelImportColumnInfo columnInfo) : base()
		{
			if (columnInfo == null)
				throw new ArgumentNullException(nameof(columnInfo));
			this.columnInfo = columnInfo;
			this.Text = Traduction.TradWord(columnInfo.PropertyText);
			// Mandatory columns get no check box, so they cannot be switched off from this row.
			this.CheckBoxVisible = !columnInfo.MandatoryColumn;
			columnInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(columnInfo_PropertyChanged);
			this.Checked = columnInfo.ImportColumn;
			this.Name = columnInfo.PropertyName;
		}

		public void LoadData()
		{
			this.columnIndex = new SpIntegerInput();
			this.colIndexTextCell = new Cell();
			this.colIndexValueCell = new Cell();
			this.columnIndex.Increment = 1;
			// Only a lower bound of zero is set; no maximum is applied.
			this.columnIndex.MinValue = 0;
			this.columnIndex.ShowUpDown = true;
			this.columnIndex.Value = columnInfo.ColumnIndex;
			this.columnIndex.ValueChanged += new EventHandler(ColummIndex_ValueChanged);
			this.columnIndex.Enabled = columnInfo.ImportColumn;
			this.columnIndex.InputMouseWheelEnabled = false;
			this.colIndexTextCell.Text = XlsDocument.ColumnFromNumber(columnIndex.Value);
			// The value cell lands in the second column, under the n° header, and the letters cell
			// follows it.
			this.Cells.Add(colIndexValueCell);
			this.Cells.Add(colIndexTextCell);
			this.colIndexValueCell.HostedControl = columnIndex;
			this.TreeControl.Controls.Add(columnIndex);
		}

		private void columnInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only ImportColumn changes matter here; changes to any other property are ignored.
			if (e.PropertyName == nameof(ExcelImportColumnInfo.ImportColumn))
			{
				columnIndex.Enabled = this.columnInfo.ImportColumn;
			}
		}
		private void ColummIndex_ValueChanged(object sender, EventArgs e)
		{
			this.columnInfo.ColumnIndex = columnIndex.Value;
			this.colIndexTextCell.Text = XlsDocument.ColumnFromNumber(columnIndex.Value);
		}

		protected override void Dispose(bool disposing)
        {
			if (this.columnInfo != null)
			{
				this.columnInfo.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(columnInfo_PropertyChanged);
				// Clearing the reference makes a second Dispose call skip the unsubscribe.
				this.columnInfo = null;
            }
			if (this.columnIndex != null)
			{
                // If the input was already disposed, for example along with the tree, the removal,
                // unhooking and disposal are all skipped.
                if(!this.columnIndex.IsDisposed)
                {
					if (this.TreeControl != null)
					{
                        if(!this.TreeControl.IsDisposed)
                            this.TreeControl.Controls.Remove(columnIndex);
					}
					this.columnIndex.ValueChanged -= new EventHandler(ColummIndex_ValueChanged);
					this.columnIndex.Dispose();
					this.columnIndex = null;
				}
			}
			base.Dispose(disposing);
        }
    }
}
