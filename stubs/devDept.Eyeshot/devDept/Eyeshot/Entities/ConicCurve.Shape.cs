// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using System.Collections.Generic;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public abstract partial class ConicCurve
    {
        /// <summary>Points along the curve the given length apart, as GetPointsByLength.</summary>
        public Point3D[] GetPointsByLengthPerSegment(double segmentLength)
        {
            return GetPointsByLength(segmentLength);
        }

        /// <summary>The points where this curve meets the other curve within the tolerance.</summary>
        public Point3D[] IntersectWith(ICurve other, double tolerance, bool removeDuplicates)
        {
            return new CompositeCurve(this).IntersectWith(other, tolerance, removeDuplicates);
        }

        public Vector3D TangentAt(double t)
        {
            return CurveShape.Tangent(this, t);
        }

        public Vector3D StartTangent => TangentAt(domainLow);

        public bool IsClosed => CurveShape.IsClosed(this);

        /// <summary>A conic lies on its own plane.</summary>
        public bool IsPlanar(double tolerance, out Plane plane)
        {
            plane = Plane.Copy();
            return true;
        }

        public void GetTightBBox(out Point3D min, out Point3D max)
        {
            CurveShape.TightBox(this, out min, out max);
        }

        /// <summary>
        /// The exact rational quadratic form: the angle range is cut into equal pieces of at most a quarter
        /// turn; each piece has its end points (weight 1) and the meeting point of their tangents (weight
        /// cos of half the piece angle) as control points. The knots are the angles.
        /// </summary>
        public Curve GetNurbsForm()
        {
            double sweep = domainHigh - domainLow;
            int n = Math.Max(1, (int)Math.Ceiling(sweep / (Math.PI / 2.0) - 1e-9));
            double step = sweep / n;
            double w = Math.Cos(step / 2.0);
            var points = new List<Point4D>();
            var knots = new List<double> { domainLow };
            for (int i = 0; i < n; i++)
            {
                double a = domainLow + i * step;
                if (i == 0)
                    points.Add(Weighted(PointAt(a), 1.0));
                Point3D mid = CurveMath.Conic(Plane.Origin, CurveMath.Scale(A, 1.0 / w), CurveMath.Scale(B, 1.0 / w), a + step / 2.0);
                points.Add(Weighted(mid, w));
                points.Add(Weighted(PointAt(a + step), 1.0));
                if (i < n - 1)
                {
                    knots.Add(a + step);
                    knots.Add(a + step);
                }
            }
            knots.Add(domainHigh);
            return CurveShape.Nurbs(2, knots, points, true);
        }

        private static Point4D Weighted(Point3D p, double w)
        {
            return new Point4D(p.X, p.Y, p.Z, w);
        }
    }
}
