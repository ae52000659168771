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
    }
}
