// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's piece of Curve (NURBS) with projection, splitting at corners, simplification and
// approximation by lines.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Curve
    {
        /// <summary>The curve with every control point dropped square onto the plane (same knots and weights).</summary>
        public Curve ProjectOn(Plane plane)
        {
            var cps = ControlPoints.Select(p =>
            {
                var q = new Point3D(p.X, p.Y, p.Z);
                double d = plane.DistanceTo(q);
                return new Point4D(q.X - d * plane.AxisZ.X, q.Y - d * plane.AxisZ.Y, q.Z - d * plane.AxisZ.Z, p.W);
            }).ToArray();
            return new Curve(Degree, KnotVector.ToArray(), cps, rational);
        }

        /// <summary>
        /// The simplest entity that is the same curve: a line when the control points lie on one
        /// line, an arc when the curve runs on one circle; null when it is neither.
        /// </summary>
        public ICurve Promote()
        {
            const double tolerance = 1e-6;
            Point3D start = StartPoint, end = EndPoint;
            var pts = Enumerable.Range(0, 33).Select(i => PointAt(Low + (High - Low) * i / 32.0)).ToList();
            var chord = new Vector3D(start, end);
            if (chord.Length > tolerance && pts.All(p => Vector3D.Cross(p - start, chord).Length / chord.Length <= tolerance))
                return new Line(start, end);
            Point3D mid = pts[16];
            // Circumcentre of start, mid and end: A + ((|a|² b - |b|² a) x (a x b)) / (2 |a x b|²).
            Vector3D a = mid - start, b = end - start;
            Vector3D normal = Vector3D.Cross(a, b);
            if (normal.Length < 1e-12)
                return null;
            Vector3D toCentre = Vector3D.Cross(b * Vector3D.Dot(a, a) - a * Vector3D.Dot(b, b), normal) / (2.0 * Vector3D.Dot(normal, normal));
            Point3D centre = start + toCentre;
            double radius = centre.DistanceTo(start);
            if (pts.Any(p => Math.Abs(centre.DistanceTo(p) - radius) > tolerance * Math.Max(1.0, radius)))
                return null;
            var x = new Vector3D(centre, start);
            Vector3D y = Vector3D.Cross(normal, x);
            return new Arc(new Plane(centre, x, y), centre, radius, start, end, false);
        }

        /// <summary>The curve cut where it has corners (inner knots repeated as often as the degree), start to end.</summary>
        public Curve[] SplitAtDiscontinuities(bool checkKinks)
        {
            var pieces = new List<Curve>();
            Curve rest = this;
            while (true)
            {
                double[] u = rest.KnotVector;
                int p = rest.Degree;
                int split = -1;
                for (int r = p + 1; r < rest.ControlPoints.Length; r++)
                {
                    int first = r;
                    while (first > 0 && u[first - 1] == u[r])
                        first--;
                    int last = r;
                    while (last + 1 < u.Length && u[last + 1] == u[r])
                        last++;
                    if (last - first + 1 >= p && u[r] > u[p] && u[r] < u[rest.ControlPoints.Length])
                    {
                        split = last;
                        break;
                    }
                }
                if (split < 0)
                    break;
                int corner = split - p;
                double value = u[split];
                var left = new Curve(p, u.Take(split + 1).Concat(new[] { value }).ToArray(), rest.ControlPoints.Take(corner + 1).ToArray(), rest.rational);
                var right = new Curve(p, Enumerable.Repeat(value, p + 1).Concat(u.Skip(split + 1)).ToArray(), rest.ControlPoints.Skip(corner).ToArray(), rest.rational);
                pieces.Add(left);
                rest = right;
            }
            pieces.Add(rest);
            return pieces.ToArray();
        }

        /// <summary>The curve as straight lines whose chords stay within the tolerance of it.</summary>
        public ICurve[] ConvertToArcsAndLines(double tolerance, double angularTolerance, double minLength)
        {
            var ts = new List<double> { Low };
            void Refine(double a, double b, int depth)
            {
                double m = (a + b) / 2.0;
                Point3D pa = PointAt(a), pb = PointAt(b), pm = PointAt(m);
                var chord = new Vector3D(pa, pb);
                double deviation = chord.Length > 0 ? Vector3D.Cross(pm - pa, chord).Length / chord.Length : pm.DistanceTo(pa);
                if (depth < 14 && (deviation > tolerance || depth < 2))
                {
                    Refine(a, m, depth + 1);
                    Refine(m, b, depth + 1);
                }
                else
                {
                    ts.Add(b);
                }
            }
            Refine(Low, High, 0);
            var lines = new List<ICurve>();
            for (int i = 1; i < ts.Count; i++)
            {
                Point3D a = PointAt(ts[i - 1]), b = PointAt(ts[i]);
                if (a.DistanceTo(b) > 0)
                    lines.Add(new Line(a, b));
            }
            return lines.ToArray();
        }
    }
}
