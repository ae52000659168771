// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Collections.Generic;
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>A view inside the workspace, at Location with Size in the workspace's coordinates.</summary>
    public class Viewport
    {
        public Point Location { get; set; }

        public Size Size { get; set; }

        public List<Labels.Label> Labels { get; } = new List<Labels.Label>();

        public RotateSettings Rotate { get; } = new RotateSettings();

        /// <summary>Turns a point in the workspace's coordinates into this viewport's.</summary>
        public Point ScreenToViewport(Point point)
        {
            return new Point(point.X - Location.X, point.Y - Location.Y);
        }

        /// <summary>Redraws the viewport. The renderer is a plain stand-in: the view stays empty.</summary>
        internal void fwg(Workspace owner, int width, int height, double scale)
        {
        }
    }
}
