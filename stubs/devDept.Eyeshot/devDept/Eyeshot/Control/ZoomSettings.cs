// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Control
{
    /// <summary>How the view zooms with the mouse and keys.</summary>
    public class ZoomSettings
    {
        public bool Enabled { get; set; } = true;

        public MouseButton MouseButton { get; set; }

        public int KeysStep { get; set; } = 1;

        public double Speed { get; set; } = 1;

        public Color BoxColor { get; set; }

        public bool ReverseMouseWheel { get; set; }

        public perspectiveFitType PerspectiveFitMode { get; set; }

        public zoomStyleType ZoomStyle { get; set; }
    }
}
