// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.Background of the DevComponents DotNetBar control library
// (not served by any registry): the colour (or the two colours of a gradient) a cell is filled with.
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

        /// <summary>The end colour of a gradient fill; empty fills plainly with Color1.</summary>
        public Color Color2 { get; set; } = Color.Empty;
    }
}
