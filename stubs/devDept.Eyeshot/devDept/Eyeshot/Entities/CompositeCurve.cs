// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Curves joined end to end; parameter i + f lies at fraction f of the domain of curve i.</summary>
    public partial class CompositeCurve : Entity, ICurve
    {
        public override void TransformBy(Transformation transformation)
        {
            foreach (ICurve curve in CurveList)
                (curve as Entity)?.TransformBy(transformation);
        }

        public override object Clone()
        {
            var copy = (CompositeCurve)base.Clone();
            copy.CurveList = CurveList.ConvertAll(c => (c as Entity)?.Clone() as ICurve ?? c);
            return copy;
        }

        public CompositeCurve(List<ICurve> curves)
        {
            CurveList = curves;
        }

        public CompositeCurve(params ICurve[] curves) : this(curves.ToList())
        {
        }

        public List<ICurve> CurveList { get; set; }

        public Point3D StartPoint => CurveList[0].StartPoint;

        public Point3D EndPoint => CurveList[CurveList.Count - 1].EndPoint;

        public double Length()
        {
            return CurveList.Sum(c => c.Length());
        }


        public void Reverse()
        {
            CurveList.Reverse();
            foreach (ICurve curve in CurveList)
                curve.Reverse();
        }

        /// <summary>The parameter of the point the given point projects to: its nearest point on the curve.</summary>
        public bool Project(Point3D point, out double t)
        {
            return ClosestPointTo(point, out t);
        }

        public bool ClosestPointTo(Point3D point, out double t)
        {
            t = CurveTrim.ClosestParam(PointAt, 0.0, CurveList.Count, point);
            return true;
        }

        public Point3D[] GetPointsByLength(double segmentLength)
        {
            return CurveTrim.PointsByLength(PointAt, 0.0, CurveList.Count, segmentLength);
        }

        public int EdgeIndex { get; set; } = -1;

        /// <summary>The curves that make up the composite, nested composites opened up.</summary>
        /// <summary>The curves of the composite as separate entities.</summary>
        public Entity[] Explode()
        {
            return CurveList.OfType<Entity>().ToArray();
        }

        public ICurve[] GetIndividualCurves()
        {
            return CurveList.SelectMany(c => c.GetIndividualCurves()).ToArray();
        }

        /// <summary>The pieces from parameter t0 to t1 (curve index plus fraction), t0 before t1.</summary>
        public bool SubCurve(double t0, double t1, out ICurve subCurve)
        {
            subCurve = null;
            if (t1 <= t0)
                return false;
            int i0 = System.Math.Max(0, System.Math.Min(CurveList.Count - 1, (int)System.Math.Floor(t0)));
            int i1 = System.Math.Max(0, System.Math.Min(CurveList.Count - 1, (int)System.Math.Ceiling(t1) - 1));
            var pieces = new List<ICurve>();
            for (int i = i0; i <= i1; i++)
            {
                ICurve curve = CurveList[i];
                double f0 = i == i0 ? t0 - i : 0.0, f1 = i == i1 ? t1 - i : 1.0;
                if (f0 <= 0.0 && f1 >= 1.0)
                {
                    pieces.Add(curve);
                    continue;
                }
                var parametric = curve as IParametricCurve;
                double a = parametric != null ? parametric.DomainLow : 0.0;
                double b = parametric != null ? parametric.DomainHigh : ((CompositeCurve)curve).CurveList.Count;
                ICurve piece;
                if (!curve.SubCurve(a + (b - a) * f0, a + (b - a) * f1, out piece))
                    return false;
                pieces.Add(piece);
            }
            subCurve = new CompositeCurve(pieces);
            return true;
        }

        public bool SubCurve(Point3D p0, Point3D p1, out ICurve subCurve)
        {
            return SubCurve(CurveTrim.ClosestParam(PointAt, 0.0, CurveList.Count, p0), CurveTrim.ClosestParam(PointAt, 0.0, CurveList.Count, p1), out subCurve);
        }

        public Point3D PointAt(double t)
        {
            int i = System.Math.Max(0, System.Math.Min(CurveList.Count - 1, (int)System.Math.Floor(t)));
            double f = t - i;
            ICurve curve = CurveList[i];
            var parametric = curve as IParametricCurve;
            if (parametric != null)
                return curve.PointAt(parametric.DomainLow + (parametric.DomainHigh - parametric.DomainLow) * f);
            return ((CompositeCurve)curve).PointAt(f * ((CompositeCurve)curve).CurveList.Count);
        }

        /// <summary>
        /// The points where this curve meets the other one within the tolerance. Curved pieces are taken as
        /// 64 chords; segments lying along each other give no point. With removeDuplicates a point found twice
        /// (where two sub-curves join) is given once.
        /// </summary>
        public Point3D[] IntersectWith(ICurve other, double tolerance, bool removeDuplicates)
        {
            double tol = System.Math.Max(tolerance, 1e-9);
            var result = new List<Point3D>();
            List<Point3D> b = Chords(other);
            foreach (ICurve curve in CurveList)
            {
                List<Point3D> a = Chords(curve);
                for (int i = 0; i + 1 < a.Count; i++)
                    for (int j = 0; j + 1 < b.Count; j++)
                    {
                        Point3D p = SegmentIntersection(a[i], a[i + 1], b[j], b[j + 1], tol);
                        if (p != null && !(removeDuplicates && result.Any(q => q.DistanceTo(p) <= tol)))
                            result.Add(p);
                    }
            }
            return result.ToArray();
        }

        private static List<Point3D> Chords(ICurve curve)
        {
            if (curve is Line)
                return new List<Point3D> { curve.StartPoint, curve.EndPoint };
            var composite = curve as CompositeCurve;
            if (composite != null)
                return composite.CurveList.SelectMany(c => Chords(c)).ToList();
            var parametric = curve as IParametricCurve;
            if (parametric == null)
                return new List<Point3D> { curve.StartPoint, curve.EndPoint };
            var points = new List<Point3D>();
            for (int k = 0; k <= 64; k++)
                points.Add(curve.PointAt(parametric.DomainLow + (parametric.DomainHigh - parametric.DomainLow) * k / 64.0));
            return points;
        }

        private static Point3D SegmentIntersection(Point3D p1, Point3D p2, Point3D q1, Point3D q2, double tol)
        {
            double ux = p2.X - p1.X, uy = p2.Y - p1.Y, uz = p2.Z - p1.Z;
            double vx = q2.X - q1.X, vy = q2.Y - q1.Y, vz = q2.Z - q1.Z;
            double wx = p1.X - q1.X, wy = p1.Y - q1.Y, wz = p1.Z - q1.Z;
            double a = ux * ux + uy * uy + uz * uz, b = ux * vx + uy * vy + uz * vz, c = vx * vx + vy * vy + vz * vz;
            double d = ux * wx + uy * wy + uz * wz, e = vx * wx + vy * wy + vz * wz;
            double den = a * c - b * b;
            if (a <= 0.0 || c <= 0.0 || den <= 1e-12 * a * c)
                return null;
            double s = (b * e - c * d) / den, t = (a * e - b * d) / den;
            double ts = tol / System.Math.Sqrt(a), tt = tol / System.Math.Sqrt(c);
            if (s < -ts || s > 1.0 + ts || t < -tt || t > 1.0 + tt)
                return null;
            s = System.Math.Max(0.0, System.Math.Min(1.0, s));
            t = System.Math.Max(0.0, System.Math.Min(1.0, t));
            var onP = new Point3D(p1.X + ux * s, p1.Y + uy * s, p1.Z + uz * s);
            var onQ = new Point3D(q1.X + vx * t, q1.Y + vy * t, q1.Z + vz * t);
            return onP.DistanceTo(onQ) <= tol ? onP : null;
        }

        /// <summary>Sub-curve selection belongs to the viewer: nothing is selected in the stand-in.</summary>
        public void ClearSubCurvesSelection(selectionStatusType status)
        {
        }

        public override void Regen(double chordalErr)
        {
            var corners = new List<Point3D>();
            foreach (Entity entity in CurveList.OfType<Entity>())
            {
                entity.Regen(chordalErr);
                corners.Add(entity.BoxMin);
                corners.Add(entity.BoxMax);
            }
            Point3D min, max;
            CurveMath.Box(corners, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }
    }
}
