// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Control
{
    /// <summary>How the view pans with the mouse and keys.</summary>
    public class PanSettings
    {
        public bool Enabled { get; set; } = true;

        public MouseButton MouseButton { get; set; }

        public int KeysStep { get; set; } = 1;
    }
}
