// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>
        /// The points where the two curves cross when both are seen on the plane (projected along its normal);
        /// each point is given on the first curve. Curved pieces are taken as 64 chords.
        /// </summary>
        public static Point3D[] Intersection2D(ICurve first, ICurve second, Plane plane)
        {
            const double tol = 1e-9;
            List<Point3D> a = Chords(first), b = Chords(second);
            var result = new List<Point3D>();
            for (int i = 0; i + 1 < a.Count; i++)
            {
                Point2D p1 = plane.Project(a[i]), p2 = plane.Project(a[i + 1]);
                for (int j = 0; j + 1 < b.Count; j++)
                {
                    Point2D q1 = plane.Project(b[j]), q2 = plane.Project(b[j + 1]);
                    double rx = p2.X - p1.X, ry = p2.Y - p1.Y, sx = q2.X - q1.X, sy = q2.Y - q1.Y;
                    double den = rx * sy - ry * sx;
                    if (System.Math.Abs(den) < 1e-15)
                        continue;
                    double t = ((q1.X - p1.X) * sy - (q1.Y - p1.Y) * sx) / den;
                    double u = ((q1.X - p1.X) * ry - (q1.Y - p1.Y) * rx) / den;
                    if (t < -tol || t > 1.0 + tol || u < -tol || u > 1.0 + tol)
                        continue;
                    var p = new Point3D(a[i].X + (a[i + 1].X - a[i].X) * t, a[i].Y + (a[i + 1].Y - a[i].Y) * t, a[i].Z + (a[i + 1].Z - a[i].Z) * t);
                    if (!result.Any(r => r.DistanceTo(p) <= 1e-7))
                        result.Add(p);
                }
            }
            return result.ToArray();
        }

        private static List<Point3D> Chords(ICurve curve)
        {
            if (curve is Line)
                return new List<Point3D> { curve.StartPoint, curve.EndPoint };
            Interval domain = curve.Domain;
            var points = new List<Point3D>();
            int steps = curve is LinearPath path ? path.Vertices.Length - 1 : curve is CompositeCurve composite ? 64 * composite.CurveList.Count : 64;
            for (int k = 0; k <= steps; k++)
                points.Add(curve.PointAt(domain.t0 + (domain.t1 - domain.t0) * k / steps));
            return points;
        }
    }
}
