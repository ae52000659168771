/*
 * Paints a grid cell that shows a profile-category icon in place of text and edits it with
 * SPProfileCategoryEditingControl. The cell's string value is read by its first character, which
 * is cast to Profile_Category. The image comes from the ProfileTypeCollection of the owning
 * SPProfileCategoryColumn. Painting runs in two passes: first the background and border with the
 * text blanked out, then the icon is drawn, then only the content foreground is painted again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;


namespace ElnoRa
{
	public class SPProfileCategoryCell : DataGridViewTextBoxCell
	{
		private SPProfileCategoryEditingControl editingControl;

		public override Type EditType => typeof(SPProfileCategoryEditingControl);

		public override Type ValueType => typeof(string);

		public override object DefaultNewRowValue => cp.eab(864);

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			editingControl = DataGridView.EditingControl as SPProfileCategoryEditingControl;
			// The editor takes the column's NullValue flag, so whether a null choice is offered is
			// set per column, not per cell.
			editingControl.NullValue = ((SPProfileCategoryColumn)OwningColumn).NullValue;
			editingControl.Value = Value.ToString();
			((ComboBoxEx)editingControl).AutoItemHeight = true;
		}

		private Bitmap GetImage(Profile_Category category)
		{
			// Profile_Category.Null means no icon, and the collection is not consulted.
			if (category == Profile_Category.Null)
			{
				return null;
			}
			if (OwningColumn is SPProfileCategoryColumn sPProfileCategoryColumn)
			{
				try
				{
					// A new Bitmap is returned so Paint can dispose it without touching the
					// collection's image; any failure, such as a missing category, gives null and
					// no icon.
					return new Bitmap(sPProfileCategoryColumn.ProfileTypeCollection[category].Image24x20);
				}
				catch
				{
				}
			}
			return null;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			DpiManager dpiManager = DpiManager.GetFrom(graphics);
			string text = (string)formattedValue;
			// The text is blanked before the first base.Paint, so that pass draws the background
			// and border but no characters over the icon.
			formattedValue = "";
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			Profile_Category profile_Category = Profile_Category.Null;
			if (text != null && text.Length > 0)
			{
				// A value such as "A" gives the category whose enum number is the character code
				// of 'A'; an empty or null string stays Null.
				profile_Category = (Profile_Category)text.ToCharArray()[0];
			}
			Bitmap bitmap = GetImage(profile_Category);
			if (bitmap != null)
			{
				Size size = new Size(24, 20);
				Bitmap original = bitmap;
				// The icon is resampled to 24x20 and the source bitmap is disposed at once, so
				// only one copy stays alive until the draw.
				bitmap = new Bitmap(bitmap, size);
				original.Dispose();
				// The icon sits 3 logical pixels right and 4 down from the cell corner, and both
				// offset and size are scaled for the DPI of the Graphics.
				RectangleF dest = new RectangleF(new PointF((float)(cellBounds.Location.X + dpiManager.GetX(3.0)), (float)(cellBounds.Location.Y + dpiManager.GetY(4.0))), new SizeF((float)dpiManager.GetX(size.Width), (float)dpiManager.GetY(size.Height)));
				graphics.DrawImage(bitmap, dest);
				bitmap.Dispose();
			}
			// This second pass paints only the content foreground, with the same blanked text,
			// after the icon has been drawn.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
		}
	}
}
