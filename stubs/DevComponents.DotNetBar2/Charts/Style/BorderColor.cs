// Stand-in for DevComponents.DotNetBar.Charts.Style.BorderColor of the DevComponents DotNetBar chart library
// (not served by any registry): the colours of a border's four sides.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class BorderColor
    {
        public BorderColor() { }

        public BorderColor(Color all)
        {
            Left = Top = Right = Bottom = all;
        }

        public Color Left { get; set; }
        public Color Top { get; set; }
        public Color Right { get; set; }
        public Color Bottom { get; set; }
    }
}
