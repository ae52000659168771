// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.Background of the DevComponents DotNetBar control library
// (not served by any registry): the colour a cell is filled with.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class Background
    {
        public Background()
        {
        }

        public Background(Color color)
        {
            Color1 = color;
        }

        public Color Color1 { get; set; } = Color.Empty;
    }
}
