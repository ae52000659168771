// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's shared curve work behind the ICurve members: domain, start tangent, plane, offset and NURBS form.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    internal static class CurveOps
    {
        internal static Interval Domain(ICurve curve)
        {
            if (curve is IParametricCurve p)
                return new Interval(p.DomainLow, p.DomainHigh);
            if (curve is CompositeCurve c)
                return new Interval(0.0, c.CurveList.Count);
            return new Interval(0.0, 1.0);
        }

        internal static Vector3D StartTangent(ICurve curve)
        {
            if (curve is CompositeCurve c)
                return c.CurveList.Count > 0 ? StartTangent(c.CurveList[0]) : null;
            if (curve is LinearPath path)
            {
                for (int i = 1; i < path.Vertices.Length; i++)
                {
                    var d = new Vector3D(path.Vertices[i - 1], path.Vertices[i]);
                    if (d.Length > 0)
                    {
                        d.Normalize();
                        return d;
                    }
                }
                return null;
            }
            if (curve is IParametricCurve p)
            {
                Vector3D d = p.DerivativeAt(p.DomainLow);
                if (d.Length == 0)
                    return null;
                d.Normalize();
                return d;
            }
            return null;
        }

        /// <summary>The plane the curve lies on within the tolerance; a straight curve gets a plane holding it.</summary>
        internal static bool IsPlanar(ICurve curve, double tolerance, out Plane plane)
        {
            if (curve is ConicCurve conic)
            {
                plane = (Plane)conic.Plane.Clone();
                return true;
            }
            List<Point3D> pts = MeshBuilder.Polyline(curve);
            plane = MeshBuilder.FitPlane(pts, tolerance);
            if (plane != null)
                return true;
            // Straight (or too short to span a plane): every plane through the line holds it.
            if (pts.Count >= 2)
            {
                var x = new Vector3D(pts[0], pts[pts.Count - 1]);
                if (x.Length > 0 && pts.All(q => DistanceToLine(q, pts[0], x) <= Math.Max(tolerance, 1e-9)))
                {
                    x.Normalize();
                    Vector3D w = Math.Abs(x.Z) < 0.9 ? Vector3D.AxisZ : Vector3D.AxisX;
                    Vector3D y = Vector3D.Cross(w, x);
                    y.Normalize();
                    plane = new Plane(pts[0], x, y);
                    return true;
                }
            }
            return false;
        }

        private static double DistanceToLine(Point3D p, Point3D origin, Vector3D direction)
        {
            return Vector3D.Cross(p - origin, direction).Length / direction.Length;
        }

        /// <summary>
        /// The curve moved sideways by the amount, in the plane square to the normal: positive to the
        /// right of the direction of travel seen from the normal's tip (outwards on a counter-clockwise
        /// loop). Circles and arcs keep their centre; other curves are offset as chains of chords
        /// whose corners meet (a closed chain stays closed).
        /// </summary>
        internal static ICurve[] Offset(ICurve curve, double amount, Vector3D planeNormal, double tolerance)
        {
            var n = new Vector3D(planeNormal.X, planeNormal.Y, planeNormal.Z);
            n.Normalize();
            if (curve is Circle circle && circle.Radius > 0)
            {
                // On a counter-clockwise circle (seen from the normal) right of travel is outwards.
                double sign = Vector3D.Dot(circle.Plane.AxisZ, n) >= 0 ? 1.0 : -1.0;
                double radius = circle.Radius + sign * amount;
                if (radius <= 0)
                    return new ICurve[0];
                var copy = (Circle)circle.Clone();
                copy.radiusX = radius;
                copy.radiusY = radius;
                return new ICurve[] { copy };
            }
            if (curve is Line line)
            {
                Vector3D side = Side(line.StartPoint, line.EndPoint, n);
                if (side == null)
                    return new ICurve[0];
                return new ICurve[] { new Line(line.StartPoint + side * amount, line.EndPoint + side * amount) };
            }
            List<Point3D> pts = MeshBuilder.Polyline(curve);
            for (int i = pts.Count - 1; i > 0; i--)
                if (pts[i].DistanceTo(pts[i - 1]) < 1e-12)
                    pts.RemoveAt(i);
            if (pts.Count < 2)
                return new ICurve[0];
            bool closed = pts.Count > 2 && pts[0].DistanceTo(pts[pts.Count - 1]) <= Math.Max(tolerance, 1e-9);
            if (closed)
                pts.RemoveAt(pts.Count - 1);
            int count = pts.Count;
            int segments = closed ? count : count - 1;
            var lines = new List<Point3D[]>();
            for (int i = 0; i < segments; i++)
            {
                Point3D a = pts[i], b = pts[(i + 1) % count];
                Vector3D side = Side(a, b, n);
                lines.Add(new[] { a + side * amount, b + side * amount });
            }
            var result = new List<Point3D>();
            for (int i = 0; i < count; i++)
            {
                Point3D[] before = i > 0 ? lines[i - 1] : (closed ? lines[segments - 1] : null);
                Point3D[] after = i < segments ? lines[i] : null;
                if (before == null)
                    result.Add(after[0]);
                else if (after == null)
                    result.Add(before[1]);
                else
                    result.Add(Meet(before, after, n) ?? after[0]);
            }
            if (closed)
                result.Add(new Point3D(result[0].X, result[0].Y, result[0].Z));
            return new ICurve[] { new LinearPath(result) };
        }

        private static Vector3D Side(Point3D a, Point3D b, Vector3D n)
        {
            var d = new Vector3D(a, b);
            Vector3D side = Vector3D.Cross(d, n);
            if (side.Length == 0)
                return null;
            side.Normalize();
            return side;
        }

        /// <summary>Where the two lines (each given by two points) meet in the plane square to n; null when parallel.</summary>
        private static Point3D Meet(Point3D[] l1, Point3D[] l2, Vector3D n)
        {
            Vector3D d1 = l1[1] - l1[0], d2 = l2[1] - l2[0];
            Vector3D cross = Vector3D.Cross(d1, d2);
            double denominator = Vector3D.Dot(cross, n);
            if (Math.Abs(denominator) < 1e-12 * d1.Length * d2.Length)
                return null;
            double t = Vector3D.Dot(Vector3D.Cross(l2[0] - l1[0], d2), n) / denominator;
            return l1[0] + d1 * t;
        }

        /// <summary>The curve as a NURBS curve: exact for lines, polylines and conics, chords for the rest.</summary>
        internal static Curve NurbsForm(ICurve curve)
        {
            if (curve is Curve nurbs)
                return (Curve)nurbs.Clone();
            if (curve is ConicCurve conic)
                return ConicNurbs(conic);
            List<Point3D> pts = curve is Line ? new List<Point3D> { curve.StartPoint, curve.EndPoint } : MeshBuilder.Polyline(curve);
            var knots = new List<double> { 0.0 };
            for (int i = 0; i < pts.Count; i++)
                knots.Add(i);
            knots.Add(pts.Count - 1);
            return new Curve(1, knots.ToArray(), pts.Select(p => new Point4D(p.X, p.Y, p.Z, 1.0)).ToArray(), false);
        }

        /// <summary>A conic arc as rational quadratic pieces of at most a quarter turn each.</summary>
        private static Curve ConicNurbs(ConicCurve conic)
        {
            double t0 = conic.domainLow, t1 = conic.domainHigh;
            int pieces = Math.Max(1, (int)Math.Ceiling((t1 - t0) / (Math.PI / 2) - 1e-9));
            double step = (t1 - t0) / pieces;
            double w = Math.Cos(step / 2);
            Point3D c = conic.Plane.Origin;
            Vector3D a = CurveMath.Scale(conic.Plane.AxisX, conic.radiusX), b = CurveMath.Scale(conic.Plane.AxisY, conic.radiusY);
            var cps = new List<Point4D>();
            var knots = new List<double> { t0, t0, t0 };
            for (int i = 0; i < pieces; i++)
            {
                double s = t0 + i * step, e = s + step, m = s + step / 2;
                if (i == 0)
                    cps.Add(Point4D(CurveMath.Conic(c, a, b, s), 1.0));
                Point3D mid = c + (a * Math.Cos(m) + b * Math.Sin(m)) / w;
                cps.Add(Point4D(mid, w));
                cps.Add(Point4D(CurveMath.Conic(c, a, b, e), 1.0));
                if (i < pieces - 1)
                {
                    knots.Add(e);
                    knots.Add(e);
                }
            }
            knots.AddRange(new[] { t1, t1, t1 });
            return new Curve(2, knots.ToArray(), cps.ToArray(), true);
        }

        private static Point4D Point4D(Point3D p, double w)
        {
            return new Point4D(p.X, p.Y, p.Z, w);
        }
    }
}
