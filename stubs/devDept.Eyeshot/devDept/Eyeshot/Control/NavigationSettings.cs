// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Control
{
    /// <summary>How the camera moves in navigation mode.</summary>
    public class NavigationSettings
    {
        public bool Enabled { get; set; } = true;

        public MouseButton MouseButton { get; set; }

        public int KeysStep { get; set; } = 1;

        public navigationType Mode { get; set; }

        public double Acceleration { get; set; }

        public double Speed { get; set; }

        public double RotationSpeed { get; set; }

        public Point3D Min { get; set; }

        public Point3D Max { get; set; }
    }
}
