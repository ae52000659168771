// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Control
{
    /// <summary>One of the workspace's lights.</summary>
    public class LightSettings
    {
        public bool Active { get; set; }

        public Color Color { get; set; }

        public Color Specular { get; set; }

        public Vector3D Direction { get; set; }

        public bool Stationary { get; set; }

        public bool YieldShadow { get; set; }
    }
}
