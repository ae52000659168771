// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class CompositeCurve
    {
        /// <summary>Parameter i + f lies at fraction f of curve i.</summary>
        public Interval Domain => new Interval(0.0, CurveList.Count);

        /// <summary>The unit tangent of the curve that parameter t falls on.</summary>
        public Vector3D TangentAt(double t)
        {
            int i = Math.Max(0, Math.Min(CurveList.Count - 1, (int)Math.Floor(t)));
            double f = t - i;
            ICurve curve = CurveList[i];
            Interval domain = curve.Domain;
            return curve.TangentAt(domain.t0 + (domain.t1 - domain.t0) * f);
        }

        public Vector3D StartTangent => CurveList[0].StartTangent;

        public bool IsClosed => CurveShape.IsClosed(this);

        public bool IsPlanar(double tolerance, out Plane plane)
        {
            return CurveShape.IsPlanar(this, tolerance, out plane);
        }

        public void GetTightBBox(out Point3D min, out Point3D max)
        {
            CurveShape.TightBox(this, out min, out max);
        }

        /// <summary>The points along the curve, start to end; curved pieces as 32 chords each.</summary>
        public Point3D[] Vertices => MeshBuilder.Polyline(this).ToArray();

        /// <summary>
        /// The pieces' NURBS forms joined end to end (each piece's knots moved on to follow the previous one,
        /// the joint kept as a knot of full multiplicity). Pieces of degree 1 are raised to the highest degree
        /// exactly; other pieces of a lower degree than the highest cannot be joined by the stand-in.
        /// </summary>
        public Curve GetNurbsForm()
        {
            List<Curve> pieces = GetIndividualCurves().Select(c => c.GetNurbsForm()).ToList();
            int degree = pieces.Max(c => c.Degree);
            bool rational = pieces.Any(c => c.ControlPoints.Any(p => Math.Abs(p.W - 1.0) > 1e-12));
            var knots = new List<double>();
            var points = new List<Point4D>();
            double offset = 0.0;
            foreach (Curve source in pieces)
            {
                Curve piece = source.Degree == degree ? source : Raise(source, degree);
                double low = piece.KnotVector[0];
                double[] k = piece.KnotVector.Select(v => v - low + offset).ToArray();
                Point4D[] cps = piece.ControlPoints;
                if (points.Count == 0)
                {
                    knots.AddRange(k.Take(k.Length - 1));
                    points.AddRange(cps.Select(p => new Point4D(p.X, p.Y, p.Z, rational ? p.W : 1.0)));
                }
                else
                {
                    double scale = points[points.Count - 1].W / (rational ? cps[0].W : 1.0);
                    knots.AddRange(k.Skip(degree + 1).Take(k.Length - degree - 2));
                    points.AddRange(cps.Skip(1).Select(p => new Point4D(p.X, p.Y, p.Z, (rational ? p.W : 1.0) * scale)));
                }
                offset = k[k.Length - 1];
            }
            knots.Add(offset);
            return new Curve(degree, knots.ToArray(), points.ToArray(), rational);
        }

        /// <summary>A degree 1 curve as the same polyline of the given degree: each segment's control points evenly along it.</summary>
        private static Curve Raise(Curve linear, int degree)
        {
            if (linear.Degree != 1)
                throw new NotSupportedException("The stand-in raises only degree 1 pieces when joining a composite curve.");
            var points = new List<Point4D>();
            var knots = new List<double>();
            Point4D[] cps = linear.ControlPoints;
            for (int i = 0; i + 1 < cps.Length; i++)
            {
                Point4D a = cps[i], b = cps[i + 1];
                for (int s = i == 0 ? 0 : 1; s <= degree; s++)
                {
                    double f = (double)s / degree;
                    points.Add(new Point4D(a.X + (b.X - a.X) * f, a.Y + (b.Y - a.Y) * f, a.Z + (b.Z - a.Z) * f, 1.0));
                }
                knots.Add(linear.KnotVector[i + 1]);
                if (i + 2 < cps.Length)
                    for (int r = 1; r < degree; r++)
                        knots.Add(linear.KnotVector[i + 2]);
            }
            knots.Add(linear.KnotVector[cps.Length]);
            return CurveShape.Nurbs(degree, knots, points, false);
        }
    }
}
