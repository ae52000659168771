// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>An arc of an ellipse, from start to end.</summary>
    public partial class EllipticalArc : ConicCurve
    {
        public EllipticalArc(Plane plane, Point3D center, double radiusX, double radiusY, Point3D start, Point3D end, bool clockwise)
            : base(plane, center, radiusX, radiusY, start, end, clockwise)
        {
        }

        public double RadiusX => radiusX;

        public double RadiusY => radiusY;

        public double AngleInRadians => domainHigh - domainLow;
    }
}
