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

        public CoordinateSystemIcon CoordinateSystemIcon { get; } = new CoordinateSystemIcon();

        public Grid Grid { get; } = new Grid();

        public OriginSymbol OriginSymbol { get; } = new OriginSymbol();

        public displayType DisplayMode { get; set; }

        /// <summary>The standard view the camera looks from.</summary>
        public viewType View { get; private set; }

        /// <summary>Sets the standard view; the stand-in has no camera to fit or animate.</summary>
        public void SetView(viewType view, bool zoomFit, bool animate)
        {
            View = view;
        }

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
