// Stand-in for DevComponents.Instrumentation.GradientFillColor of the DevComponents gauge library
// (not served by any registry): the two fill colours and the border of a gauge part.
using System.Drawing;

namespace DevComponents.Instrumentation
{
    public class GradientFillColor
    {
        public Color Color1 { get; set; } = Color.Empty;

        public Color Color2 { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Empty;

        public int BorderWidth { get; set; }
    }
}
