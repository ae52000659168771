/*
 * Distance and point helpers for curves and planes. Each method first rejects null or invalid
 * arguments, throwing ArgumentNullException, InvalidCurveException or InvalidSurfaceException,
 * before any math runs. ComputePoint places a point on a circle that lies in a plane.
 */
using System;
using Jalvavel.Cad.Lib.Helpers;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Geometry.Exceptions;

namespace Jalvavel.Cad.Geometry.Helpers
{
    internal static partial class GeometryHelper
    {
        internal static double Distance(Point3D p0, Segment segment)
        {
            if (p0 is null)
                throw new ArgumentNullException("p0");

            if (segment is null)
                throw new ArgumentNullException("segment");

            if (!segment.IsValid)
                throw new InvalidCurveException();

            Vector3D v = new Vector3D(segment.EndPoint - segment.StartPoint);
            Vector3D pt = new Vector3D(p0 - segment.StartPoint);

            // t is the projection of pt onto v, scaled by |v|. So t <= 0 means the point falls
            // before the start and t >= |v|² means past the end. For segment (0,0,0)-(2,0,0) and
            // point (3,1,0), t = 6 >= 4, and the result is the end-point distance, √2.
            double t = Vector3D.Dot(v, pt);
            if (t <= 0)
                return pt.Length;
            if (t >= v.LengthSquared)
                return Point3D.Distance(p0, segment.EndPoint);

            // |v × pt| is the parallelogram area and dividing by the base |v| leaves its height,
            // the distance to the infinite line through the segment; points projecting beyond an
            // end use the distance to that end point instead.
            return Vector3D.Cross(v, pt).Length / v.Length;
        }

        internal static double Distance(Point3D p, PlanarSurface plane)
        {
            if (p is null)
                throw new ArgumentNullException("p");

            if (plane is null)
                throw new ArgumentNullException("plane");

            if (!plane.IsValid)
                throw new InvalidSurfaceException("plane");

            // The equation is read as Ax + By + Cz + D = 0 and need not be normalized, hence the
            // division by the coefficient vector's length. For z - 5 = 0 and point (0,0,2) this
            // gives |2 - 5| / 1 = 3.
            double num = plane.Equation.A * p.X + plane.Equation.B * p.Y + plane.Equation.C * p.Z + plane.Equation.D;
            double denum = Math.Pow(plane.Equation.A, 2) + Math.Pow(plane.Equation.B, 2) + Math.Pow(plane.Equation.C, 2);

            return Math.Abs(num) / Math.Sqrt(denum);
        }

        internal static Point3D ComputePoint(PlanarSurface plane, double radius, double angleInRadian)
        {
            if (plane is null)
                throw new ArgumentNullException("plane");

            if (!plane.IsValid)
                throw new InvalidSurfaceException("plane");

            if (radius <= 0)
                throw new ArgumentOutOfRangeException("radius", "Radius must be greater than zero.");

            // The radius is laid along the plane's local X axis and turned about the normal by the
            // angle, so angle 0 lands at Origin + radius·AxisX.
            Vector3D v = radius * plane.CS.AxisX;
            v.TransformBy(new Rotation(plane.Normal, angleInRadian, plane.Origin));

            // The result is built on a clone, not on the plane's own Origin object.
            Point3D p = (Point3D)plane.Origin.Clone();
            p.Translate(v);

            return p;
        }
    }
}
