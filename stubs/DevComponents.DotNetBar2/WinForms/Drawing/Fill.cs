// Stand-in for DevComponents.WinForms.Drawing.Fill of the DevComponents DotNetBar control library
// (not served by any registry): what an area is painted with; the caller owns the pen and brush.
using System.Drawing;

namespace DevComponents.WinForms.Drawing
{
    public abstract class Fill
    {
        public abstract Brush CreateBrush(Rectangle bounds);

        public abstract Pen CreatePen(int width);
    }
}
