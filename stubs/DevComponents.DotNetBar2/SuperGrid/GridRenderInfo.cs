// Stand-in for DevComponents.DotNetBar.SuperGrid.GridRenderInfo of the DevComponents DotNetBar control library
// (not served by any registry): what an element is drawn with, the graphics and the area being drawn.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRenderInfo
    {
        public GridRenderInfo(Graphics graphics, Rectangle clipRectangle)
        {
            Graphics = graphics;
            ClipRectangle = clipRectangle;
        }

        public Graphics Graphics { get; }

        public Rectangle ClipRectangle { get; }
    }
}
