// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.BorderColor of the DevComponents DotNetBar control library (not
// served by any registry): the colours of the four sides of a border.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class BorderColor
    {
        public BorderColor(Color all)
        {
            Left = Right = Top = Bottom = all;
        }

        public Color Left { get; set; }

        public Color Right { get; set; }

        public Color Top { get; set; }

        public Color Bottom { get; set; }
    }
}
