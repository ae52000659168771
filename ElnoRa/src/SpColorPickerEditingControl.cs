/*
 * Adapts SpColorPicker to serve as the grid's in-cell editor for SpColorPickerCell. The grid sets
 * the row index and the grid reference on it and reads its int Value through
 * EditingControlFormattedValue. When the picker reports a change to the matching property,
 * OnPropertyChanged flags the edit and marks the current cell dirty, so the grid will commit the
 * new colour.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElnoRa;

namespace ElnoRa
{
	[ToolboxItem(false)]
	[ComVisible(false)]
	public class SpColorPickerEditingControl : SpColorPicker, IDataGridViewEditingControl
	{
		public object EditingControlFormattedValue
		{
			get
			{
				return this.Value;
			}
			set
			{
				// Anything that is not a boxed int, null included, resets the picker to 0, the
				// cell's "no colour" value.
				if (value is int)
				{
					this.Value = (int)value;
					return;
				}
				this.Value = 0;
			}
		}
		public int EditingControlRowIndex
		{
			get
			{
				return this.rowIndex;
			}
			set
			{
				this.rowIndex = value;
			}
		}
		public bool RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}
		public DataGridView EditingControlDataGridView
		{
			get
			{
				return this.dataGridView;
			}
			set
			{
				this.dataGridView = value;
			}
		}
		public bool EditingControlValueChanged
		{
			get
			{
				return this.valueChanged;
			}
			set
			{
				this.valueChanged = value;
			}
		}
		public Cursor EditingPanelCursor
		{
			get
			{
				return base.Cursor;
			}
		}
		/// <summary>
		/// Stays -1 until the grid assigns the row being edited.
		/// </summary>
		private int rowIndex = -1;
		private DataGridView dataGridView;
		private bool valueChanged;
		public SpColorPickerEditingControl()
		{
			// Shows the drop-down button so the colour list can be opened from inside the cell.
			base.ButtonDropDown.Visible = true;
		}
		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.EditingControlFormattedValue;
		}
		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
		}
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			// Masking with KeyCode drops modifiers, so Shift+Left is kept by the control just like
			// Left.
			switch (key & Keys.KeyCode)
			{
			case Keys.Left:
			case Keys.Up:
			case Keys.Right:
			case Keys.Down:
			// Prior and Next are Page Up and Page Down. The control keeps these and the arrow,
			// Home and End keys for itself instead of letting the grid move the selection.
			case Keys.Prior:
			case Keys.Next:
			case Keys.Home:
			case Keys.End:
				return true;
			default:
				// Any other key goes to the control only when the grid does not claim it.
				return !dataGridViewWantsInputKey;
			}
		}
		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			// Only a property name equal to the cp.eab(8078) result counts as an edit. Marking the
			// cell dirty lets the grid know there is an uncommitted value to push back into the
			// cell.
			if (propertyName == cp.eab(8078))
			{
				this.valueChanged = true;
				this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
			}
		}
	}
}
