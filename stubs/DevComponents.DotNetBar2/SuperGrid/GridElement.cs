// Stand-in for DevComponents.DotNetBar.SuperGrid.GridElement of the DevComponents DotNetBar control library
// (not served by any registry): an element of a grid, with its bounds and its location within the grid.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public abstract class GridElement
    {
        public Rectangle Bounds { get; set; }

        public Point LocationRelative { get; set; }

        public object Tag { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>Asks the grid to draw the element again.</summary>
        public virtual void InvalidateRender()
        {
        }

        /// <summary>Draws the element; the stand-in grid paints no elements, so the base draws nothing.</summary>
        protected virtual void RenderOverride(GridRenderInfo renderInfo)
        {
        }
    }
}
