/*
 * Editing control for SpMeasureInputCell that puts the SpMeasureInput numeric box into the
 * DataGridView editing contract. Values move as strings: the grid sets and reads
 * EditingControlFormattedValue, which converts to and from the base nullable double. A
 * PropertyChanged handler marks the cell dirty when the watched property changes. The first key
 * press after editing starts goes to SetKeyPress.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base.Tools;

namespace ElnoRa
{
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SpMeasureInputEditingControl : SpMeasureInput, IDataGridViewEditingControl
	{
		/// <summary>
		/// The cell sets this to true each time it starts an edit; OnKeyPress clears it after the
		/// first key.
		/// </summary>
		private bool startEditing = true;

		private int rowIndex = -1;

		private DataGridView editingControlDataGridView;

		private bool editingControlValueChanged;

		public bool StartEditing
		{
			get
			{
				return startEditing;
			}
			set
			{
				startEditing = value;
			}
		}

		public DataGridView EditingControlDataGridView
		{
			get
			{
				return editingControlDataGridView;
			}
			set
			{
				editingControlDataGridView = value;
			}
		}

		public object EditingControlFormattedValue
		{
			get
			{
				// A null Value gives an empty string from Convert.ToString.
				return Convert.ToString(base.Value);
			}
			set
			{
				if (!CompareFunctions.NullOrDbNull(value) && !string.IsNullOrWhiteSpace(Convert.ToString(value)))
				{
					base.Value = Convert.ToDouble(value);
				}
				else
				{
					base.Value = null;
				}
			}
		}

		public int EditingControlRowIndex
		{
			get
			{
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}

		public bool EditingControlValueChanged
		{
			get
			{
				return editingControlValueChanged;
			}
			set
			{
				editingControlValueChanged = value;
			}
		}

		public Cursor EditingPanelCursor => base.Cursor;

		/// <summary>
		/// False, so the grid never moves or resizes the editor when its value changes.
		/// </summary>
		public bool RepositionEditingControlOnValueChange => false;

		public SpMeasureInputEditingControl()
		{
			base.PropertyChanged += SpMeasureInputEditingControl_PropertyChanged;
		}

		private void SpMeasureInputEditingControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The cell is marked dirty only for the property name from cp.eab(7180), and only
			// while the control is attached to a grid.
			if (e.PropertyName == cp.eab(7180) && editingControlDataGridView != null)
			{
				editingControlValueChanged = true;
				EditingControlDataGridView.NotifyCurrentCellDirty(dirty: true);
			}
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Only the font is taken from the cell style; colours and alignment stay as the
			// control sets them.
			base.Font = dataGridViewCellStyle.Font;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Modifiers are masked off, so Shift+Left counts as Left. Paging, Home, End and the
			// arrow keys stay in the editor; other keys go to the grid only if it asks for them.
			Keys keys = keyData & Keys.KeyCode;
			return keys switch
			{
				Keys.Prior => true, 
				Keys.Next => true, 
				Keys.End => true, 
				Keys.Home => true, 
				Keys.Left => true, 
				Keys.Up => true, 
				Keys.Right => true, 
				Keys.Down => true, 
				_ => !dataGridViewWantsInputKey, 
			};
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Only the key that opened the edit goes to SetKeyPress; later keys take the normal
			// path.
			if (startEditing)
			{
				SetKeyPress(e);
				startEditing = false;
			}
			base.OnKeyPress(e);
		}
	}
}
