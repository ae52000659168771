// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A full circle; its parameter is the angle from the plane's X axis, from 0 to 2 pi.</summary>
    public partial class Circle : ConicCurve
    {
        public Circle(Plane plane, Point3D center, double radius)
            : base(plane, center, radius, radius, 0.0, 2.0 * Math.PI)
        {
        }

        /// <summary>A circle on a plane parallel to XY about the center (x, y, z).</summary>
        public Circle(double x, double y, double z, double radius)
            : this(Plane.XY, new Point3D(x, y, z), radius)
        {
        }

        internal Circle(Plane plane, Point3D center, double radius, Point3D start, Point3D end, bool clockwise)
            : base(plane, center, radius, radius, start, end, clockwise)
        {
        }

        /// <summary>Setting it sets both radii, so the circle stays round.</summary>
        public double Radius
        {
            get => radiusX;
            set { radiusX = value; radiusY = value; }
        }
    }
}
