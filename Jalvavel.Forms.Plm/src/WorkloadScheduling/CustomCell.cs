/*
 * Renders a grid cell that cannot be edited. After the normal painting it draws an outline
 * rectangle set in from the cell edges, and it can also draw an icon in the top-right corner.
 * RenderOverride reads RectangleColor and AnyPartialQty each time it paints. The default light
 * gray gives a thin outline, any other color a 2-pixel one, and the icon appears only while
 * AnyPartialQty is true.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa.Properties;
using ValvoNia.Base.Constants;
using static ValvoNia.UI.Constants;
using System.Drawing;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
	internal class CustomCell : GridCell
	{
		private Color rectangleColor;

		private bool anyPartialQty;

		public Color RectangleColor
		{
			get
			{
				return rectangleColor;
			}
			set
			{
				rectangleColor = value;
			}
		}

		public bool AnyPartialQty
		{
			get
			{
				return anyPartialQty;
			}
			set
			{
				anyPartialQty = value;
			}
		}

		/// <summary>
		/// Selected read-only states keep black text on a light lemon background. With the flag off
		/// and the color left at gray, the cell paints a thin gray outline and no icon until a
		/// caller sets either property.
		/// </summary>
		public CustomCell()
		{
			base.AllowEdit = false;
			((VisualStyle)base.CellStyles.ReadOnlySelected).TextColor = Color.Black;
			((VisualStyle)base.CellStyles.ReadOnlySelected).Background = new Background(ColorStyle.Sp2025.LemonLight);
			((VisualStyle)base.CellStyles.ReadOnlySelectedMouseOver).TextColor = Color.Black;
			base.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
			base.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
			((VisualStyle)base.CellStyles.ReadOnly).TextColor = Color.Black;
			AnyPartialQty = false;
			((VisualStyle)base.CellStyles.ReadOnlySelectedMouseOver).Background = new Background(ColorStyle.Sp2025.LemonLight);
			rectangleColor = Colors.Gray.Light;
		}

		protected override void RenderOverride(GridRenderInfo renderInfo)
		{
			base.RenderOverride(renderInfo);
			// Only the default gray gets a 1-pixel pen; every other color gets width 2.
			Pen pen = ((!(rectangleColor != Colors.Gray.Light)) ? new Pen(rectangleColor) : new Pen(rectangleColor, 2f));
			Rectangle rectangle = new Rectangle(base.Bounds.Location, base.Bounds.Size);
			// Shrinks the rectangle by 5 on every side, so bounds at (10, 20) sized 100x40 become
			// (15, 25) sized 90x30.
			rectangle.Inflate(-5, -5);
			renderInfo.Graphics.DrawRectangle(pen, rectangle);
			// The pen is created on each paint, so it is disposed right after the draw.
			pen.Dispose();
			if (!anyPartialQty)
			{
				return;
			}
			// Converts the resource icon to a new bitmap on every paint, which is why it is
			// disposed after drawing.
			Bitmap bitmap = ElnoRa.Properties.Resources.AnyPartialQty_16.ToBitmap();
			int margin = 6;
			// Anchors the icon 6 pixels in from the top-right corner; with a right edge of 200 and
			// a 16-pixel-wide bitmap, x = 200 - 16 - 6 = 178.
			int x = base.Bounds.Right - bitmap.Width - margin;
			int y = base.Bounds.Top + margin;
			renderInfo.Graphics.DrawImage(bitmap, x, y, bitmap.Width, bitmap.Height);
			bitmap.Dispose();
		}
	}
}
