// Stand-in for DevComponents.DotNetBar.SuperGrid.GridRenderInfo of the DevComponents DotNetBar control library
// (not served by any registry): what an element is drawn with: the graphics.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRenderInfo
    {
        public GridRenderInfo(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }
    }
}
