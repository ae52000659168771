// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A full ellipse with semi-axes RadiusX along the plane's X axis and RadiusY along its Y axis.</summary>
    public class Ellipse : ConicCurve
    {
        public Ellipse(Plane plane, Point3D center, double radiusX, double radiusY)
            : base(plane, center, radiusX, radiusY, 0.0, 2.0 * Math.PI)
        {
        }

        public Ellipse(Point3D center, double radiusX, double radiusY)
            : this(Plane.XY, center, radiusX, radiusY)
        {
        }

        public double RadiusX => radiusX;

        public double RadiusY => radiusY;
    }
}
