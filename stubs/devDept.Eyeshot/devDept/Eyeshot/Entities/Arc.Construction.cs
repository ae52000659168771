// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Arc
    {
        /// <summary>An arc starting on the plane's AxisX and turning by the angle (a negative angle turns clockwise).</summary>
        public Arc(Plane plane, Point3D center, double radius, double angleInRadians)
            : this(Turned(plane, angleInRadians), center, radius, 0.0, Math.Abs(angleInRadians))
        {
        }

        /// <summary>An arc from the start angle to the end angle (radians, from the plane's AxisX towards its AxisY).</summary>
        public Arc(Plane plane, Point3D center, double radius, double startAngle, double endAngle)
            : base(plane, center, radius, startAngle, endAngle)
        {
        }

        /// <summary>An arc on the XY plane through the centre's height, counter-clockwise from the start point to the end point's direction.</summary>
        public Arc(Point3D center, Point3D start, Point3D end)
            : base(new Plane(center, Vector3D.AxisX, Vector3D.AxisY), center, center.DistanceTo(start), start, end, false)
        {
        }

        /// <summary>An arc on the plane through the centre, counter-clockwise from the start point to the end point's direction.</summary>
        public Arc(Plane plane, Point3D center, Point3D start, Point3D end)
            : this(plane, center, center.DistanceTo(start), start, end, false)
        {
        }

        /// <summary>The angle the arc turns by.</summary>
        public double AngleInRadians => domainHigh - domainLow;

        /// <summary>True when the arc turns a full circle.</summary>
        public bool IsCircle => System.Math.Abs(AngleInRadians - 2.0 * System.Math.PI) < 1e-9;

        private static Plane Turned(Plane plane, double angle)
        {
            if (angle >= 0)
                return plane;
            var flipped = (Plane)plane.Clone();
            flipped.Flip();
            return flipped;
        }
    }
}
