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

        /// <summary>Sets the standard view, fitting the scene in it.</summary>
        public void SetView(viewType view)
        {
            SetView(view, true, false);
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
        /// <summary>The toolbars of the view; the first one is the view's toolbar.</summary>
        public ToolBar[] ToolBars { get; set; } = { new ToolBar() };

        public ToolBar ToolBar => ToolBars != null && ToolBars.Length > 0 ? ToolBars[0] : null;

        public Camera Camera { get; } = new Camera();

        public ZoomSettings Zoom { get; } = new ZoomSettings();

        public PanSettings Pan { get; } = new PanSettings();

        public NavigationSettings Navigation { get; } = new NavigationSettings();

        public ViewCubeIcon ViewCubeIcon { get; } = new ViewCubeIcon();

        public BackgroundSettings Background { get; } = new BackgroundSettings();

        public Grid[] Grids { get; set; } = new Grid[0];

        public Legend[] Legends { get; set; } = new Legend[0];

        public bool ShowLabels { get; set; } = true;

        public bool ShowVertices { get; set; }

        public bool ShowVertexIndices { get; set; }

        /// <summary>Fits the given entities in the view; the stand-in draws no scene, so the camera stays.</summary>
        public void ZoomFit(System.Collections.Generic.IList<Entities.Entity> entities, bool selectedOnly, perspectiveFitType perspectiveFit)
        {
        }

        /// <summary>Fits the whole scene in the view.</summary>
        public void ZoomFit()
        {
        }

        /// <summary>Asks for the view to be drawn again; the stand-in draws nothing.</summary>
        public void Invalidate()
        {
        }

        public void Dispose()
        {
            Camera.Dispose();
        }
    }
}
