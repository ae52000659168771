/*
 * Lets a DataGridView column hold an int ARGB colour: the grid edits the cell with a
 * SpColorPickerEditingControl and paints a small colour swatch in place of the number. The grid
 * calls InitializeEditingControl when editing starts, which styles the editor to blend into the
 * cell and loads the current value. ParseFormattedValue turns the editor's result back into a cell
 * value. Paint draws the normal cell first and then a swatch over it for non-zero values outside
 * the new row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa
{
	public class SpColorPickerCell : DataGridViewTextBoxCell
	{
		/// <summary>
		/// Set on each InitializeEditingControl call to the grid's current editing control, so it
		/// refers to the editor of the most recent edit.
		/// </summary>
		private SpColorPickerEditingControl editingControl;
		public override Type EditType
		{
			get
			{
				return typeof(SpColorPickerEditingControl);
			}
		}
		public override Type ValueType
		{
			get
			{
				return typeof(int);
			}
		}
		public override Type FormattedValueType
		{
			get
			{
				return typeof(int);
			}
		}
		/// <summary>
		/// New rows start at 0, which Paint treats as "no colour" and draws no swatch for.
		/// </summary>
		public override object DefaultNewRowValue
		{
			get
			{
				return 0;
			}
		}
		public SpColorPickerCell() : base()
		{
		}
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			// The grid created this control from EditType, so the cast gives the color picker
			// instance that belongs to this edit.
			this.editingControl = (this.DataGridView.EditingControl as SpColorPickerEditingControl);
			// Border colours and background all take the inner text box's back colour, so the
			// editor shows no visible frame inside the cell.
			this.editingControl.BackgroundStyle.Border = eStyleBorderType.None;
			this.editingControl.BackgroundStyle.BorderColor = this.editingControl.TextBox.BackColor;
			this.editingControl.BackgroundStyle.BorderColor2 = this.editingControl.TextBox.BackColor;
			this.editingControl.BackgroundStyle.BackColor = this.editingControl.TextBox.BackColor;
			this.editingControl.TextAlign = this.ToHorizontalAlignment(dataGridViewCellStyle.Alignment);
			// A null cell value is loaded as 0; any other value is cast straight to int.
			if (this.Value != null)
			{
				this.editingControl.Value = (int)this.Value;
				return;
			}
			this.editingControl.Value = 0;
		}
		/// <summary>
		/// Only a boxed int passes through unchanged; any other formatted value, including a
		/// string, makes the cell value null.
		/// </summary>
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			if (formattedValue is int)
			{
				return formattedValue;
			}
			return null;
		}
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			Color color = Color.Empty;
			// The first base call paints every requested part; the swatch is then drawn on top of
			// it.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			// Zero and null both mean "no colour", so Color.FromArgb never sees 0 here. For
			// example, -65536 (0xFFFF0000) gives opaque red.
			if (value != null && (int)value != 0)
			{
				if (this.DataGridView != null && !this.DataGridView.Rows[rowIndex].IsNewRow)
				{
					formattedValue = string.Empty;
					color = Color.FromArgb((int)value);
					using (Pen pen = new Pen(Color.Black, 1f))
					{
						// Centres a 10x10 outline. For a 100x20 cell at (0,0) the outline starts
						// at (45,5) and covers x 45 to 55, and the 9x9 fill from (46,6) covers x
						// 46 to 54, inside the black edge.
						graphics.DrawRectangle(pen, cellBounds.Location.X + cellBounds.Width / 2 - 5, cellBounds.Location.Y + cellBounds.Height / 2 - 5, 10, 10);
					}
					using (SolidBrush solidBrush = new SolidBrush(color))
					{
						graphics.FillRectangle(solidBrush, cellBounds.Location.X + cellBounds.Width / 2 - 4, cellBounds.Location.Y + cellBounds.Height / 2 - 4, 9, 9);
					}
				}
			}
			// Repaints only the foreground content, with the formatted value emptied whenever a
			// swatch was drawn.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
		}
		/// <summary>
		/// Reduces the nine grid alignments to the three text-box alignments by column. Left, and
		/// also NotSet, fall through to Left.
		/// </summary>
		private HorizontalAlignment ToHorizontalAlignment(DataGridViewContentAlignment alignment)
		{
			if (alignment == DataGridViewContentAlignment.TopCenter || alignment == DataGridViewContentAlignment.MiddleCenter || alignment == DataGridViewContentAlignment.BottomCenter)
			{
				return HorizontalAlignment.Center;
			}
			if (alignment == DataGridViewContentAlignment.TopRight || alignment == DataGridViewContentAlignment.MiddleRight || alignment == DataGridViewContentAlignment.BottomRight)
			{
				return HorizontalAlignment.Right;
			}
			return HorizontalAlignment.Left;
		}
	}
}
