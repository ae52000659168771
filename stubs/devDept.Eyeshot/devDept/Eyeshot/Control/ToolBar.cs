// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>A toolbar drawn in the view.</summary>
    public class ToolBar
    {
        /// <summary>Where the toolbar is drawn; empty while it is not drawn.</summary>
        public System.Drawing.Rectangle Bounds { get; set; }

        /// <summary>True when the point lies on the toolbar.</summary>
        internal bool fia(int x, int y)
        {
            return Bounds.Contains(x, y);
        }

        /// <summary>Where the toolbar sits in the view.</summary>
        public enum positionType
        {
            HorizontalTopLeft,
            HorizontalTopCenter,
            HorizontalTopRight,
            HorizontalBottomCenter,
            VerticalMiddleLeft,
            VerticalMiddleRight,
            // A name another version of the library gives; ElnoRa.Graphics sets it.
            BottomLeft,
        }

        public bool Visible { get; set; } = true;

        public positionType Position { get; set; }

        public ToolBarButtonList Buttons { get; set; }

        /// <summary>True when the point lies on the toolbar.</summary>
        public bool Contains(System.Drawing.Point location)
        {
            return fia(location.X, location.Y);
        }
    }
}
