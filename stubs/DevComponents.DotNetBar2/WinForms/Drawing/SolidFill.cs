// Stand-in for DevComponents.WinForms.Drawing.SolidFill of the DevComponents DotNetBar control library
// (not served by any registry): a fill of one colour.
using System.Drawing;

namespace DevComponents.WinForms.Drawing
{
    public class SolidFill : Fill
    {
        public SolidFill(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override Brush CreateBrush(Rectangle bounds)
        {
            return new SolidBrush(Color);
        }

        public override Pen CreatePen(int width)
        {
            return new Pen(Color, width);
        }
    }
}
