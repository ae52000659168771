// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A circular arc; its parameter is the angle from the plane's X axis.</summary>
    public partial class Arc : Circle
    {
        public Arc(Plane plane, Point3D center, double radius, Point3D start, Point3D end, bool clockwise)
            : base(plane, center, radius, start, end, clockwise)
        {
        }

        /// <summary>The point halfway along the arc.</summary>
        public Point3D MidPoint => PointAt((domainLow + domainHigh) / 2.0);

        /// <summary>The angle the arc spans, in degrees.</summary>
        public double AngleInDegrees => (domainHigh - domainLow) * 180.0 / System.Math.PI;
    }
}
