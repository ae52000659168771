// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class EllipticalArc
    {
        /// <summary>The ellipse's arc from the start angle to the end angle (radians, parameter of the ellipse).</summary>
        public EllipticalArc(Plane plane, Point3D center, double radiusX, double radiusY, double startAngle, double endAngle)
            : base(plane, center, radiusX, radiusY, startAngle, endAngle)
        {
        }
    }
}
