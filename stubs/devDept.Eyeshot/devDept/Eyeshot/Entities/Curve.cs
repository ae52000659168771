// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// A NURBS curve of the given degree over its knot vector. The X, Y, Z of each control point are its coordinates
    /// and W its weight (used when the curve is rational; otherwise every weight is 1). The parameter runs from
    /// knot[degree] to knot[count of control points].
    /// </summary>
    public partial class Curve : Entity, ICurve, IParametricCurve
    {
        private readonly bool rational;

        public Curve(int degree, double[] knotVector, Point4D[] controlPoints, bool rational)
        {
            Degree = degree;
            KnotVector = knotVector;
            ControlPoints = controlPoints;
            this.rational = rational;
        }

        public int Degree { get; set; }

        public double[] KnotVector { get; set; }

        public Point4D[] ControlPoints { get; set; }

        private double Low => KnotVector[Degree];

        private double High => KnotVector[ControlPoints.Length];

        double IParametricCurve.DomainLow => Low;

        double IParametricCurve.DomainHigh => High;

        /// <summary>Pieces for the length integral: 16 for each knot span.</summary>
        private int Pieces => 16 * Math.Max(1, ControlPoints.Length - Degree);

        public Point3D StartPoint => PointAt(Low);

        public Point3D EndPoint => PointAt(High);

        /// <summary>The knot span index k with knot[k] &lt;= t &lt; knot[k + 1], kept within [degree, n].</summary>
        private int Span(double t)
        {
            int n = ControlPoints.Length - 1;
            if (t >= KnotVector[n + 1])
            {
                int k = n;
                while (k > Degree && KnotVector[k] >= KnotVector[n + 1])
                    k--;
                return k;
            }
            if (t <= KnotVector[Degree])
            {
                int k = Degree;
                while (k < n && KnotVector[k + 1] <= KnotVector[Degree])
                    k++;
                return k;
            }
            for (int k = Degree; k <= n; k++)
                if (t >= KnotVector[k] && t < KnotVector[k + 1])
                    return k;
            return n;
        }

        /// <summary>The B-spline basis function N(i, p) at t (Cox-de Boor, 0 / 0 taken as 0).</summary>
        private double Basis(int i, int p, double t, int span)
        {
            if (p == 0)
                return i == span ? 1.0 : 0.0;
            double[] u = KnotVector;
            double value = 0.0;
            double d1 = u[i + p] - u[i];
            if (d1 > 0.0)
                value += (t - u[i]) / d1 * Basis(i, p - 1, t, span);
            double d2 = u[i + p + 1] - u[i + 1];
            if (d2 > 0.0)
                value += (u[i + p + 1] - t) / d2 * Basis(i + 1, p - 1, t, span);
            return value;
        }

        private double BasisDerivative(int i, int p, double t, int span)
        {
            if (p == 0)
                return 0.0;
            double[] u = KnotVector;
            double value = 0.0;
            double d1 = u[i + p] - u[i];
            if (d1 > 0.0)
                value += p / d1 * Basis(i, p - 1, t, span);
            double d2 = u[i + p + 1] - u[i + 1];
            if (d2 > 0.0)
                value -= p / d2 * Basis(i + 1, p - 1, t, span);
            return value;
        }

        private double Weight(int i)
        {
            return rational ? ControlPoints[i].W : 1.0;
        }

        /// <summary>The weighted sums A = sum N w P and W = sum N w, and their derivatives.</summary>
        private void Evaluate(double t, out double[] a, out double w, out double[] da, out double dw)
        {
            int span = Span(t);
            a = new double[3];
            da = new double[3];
            w = 0.0;
            dw = 0.0;
            for (int i = span - Degree; i <= span; i++)
            {
                Point4D p = ControlPoints[i];
                double nw = Basis(i, Degree, t, span) * Weight(i);
                double dnw = BasisDerivative(i, Degree, t, span) * Weight(i);
                a[0] += nw * p.X; a[1] += nw * p.Y; a[2] += nw * p.Z;
                da[0] += dnw * p.X; da[1] += dnw * p.Y; da[2] += dnw * p.Z;
                w += nw;
                dw += dnw;
            }
        }


        /// <summary>Control points in reverse order over the mirrored knot vector.</summary>
        public void Reverse()
        {
            double[] knots = new double[KnotVector.Length];
            double sum = KnotVector[0] + KnotVector[KnotVector.Length - 1];
            for (int i = 0; i < knots.Length; i++)
                knots[i] = sum - KnotVector[KnotVector.Length - 1 - i];
            KnotVector = knots;
            ControlPoints = Enumerable.Reverse(ControlPoints).ToArray();
        }

        /// <summary>The parameter of the point the given point projects to: its nearest point on the curve.</summary>
        public bool Project(Point3D point, out double t)
        {
            return ClosestPointTo(point, out t);
        }

        public bool ClosestPointTo(Point3D point, out double t)
        {
            t = CurveTrim.ClosestParam(PointAt, Low, High, point);
            return true;
        }

        public Point3D[] GetPointsByLength(double segmentLength)
        {
            return CurveTrim.PointsByLength(PointAt, Low, High, segmentLength);
        }

        public int EdgeIndex { get; set; } = -1;

        public ICurve[] GetIndividualCurves()
        {
            return new ICurve[] { this };
        }

        /// <summary>The stand-in does not split NURBS curves: no sub-curve comes back.</summary>
        public bool SubCurve(double t0, double t1, out ICurve subCurve)
        {
            subCurve = null;
            return false;
        }

        public bool SubCurve(Point3D p0, Point3D p1, out ICurve subCurve)
        {
            subCurve = null;
            return false;
        }

        public Point3D PointAt(double t)
        {
            double[] a, da;
            double w, dw;
            Evaluate(t, out a, out w, out da, out dw);
            return new Point3D(a[0] / w, a[1] / w, a[2] / w);
        }

        Vector3D IParametricCurve.DerivativeAt(double t)
        {
            double[] a, da;
            double w, dw;
            Evaluate(t, out a, out w, out da, out dw);
            // (A / W)' = (A' - W' C) / W
            return new Vector3D((da[0] - dw * a[0] / w) / w, (da[1] - dw * a[1] / w) / w, (da[2] - dw * a[2] / w) / w);
        }

        /// <summary>The unit tangent at t.</summary>
        public Vector3D TangentAt(double t)
        {
            Vector3D d = ((IParametricCurve)this).DerivativeAt(t);
            d.Normalize();
            return d;
        }

        public double Length()
        {
            return CurveMath.Length(this, Low, High, Pieces);
        }

        /// <summary>The parameter t at the given length along the curve from its start; false when outside the curve.</summary>
        public bool GetParamFromLength(double length, ref double t)
        {
            return CurveMath.ParamFromLength(this, length, Pieces, ref t);
        }

        /// <summary>The box of the curve, from points spaced closely enough along each knot span.</summary>
        public override void Regen(double chordalErr)
        {
            var points = new List<Point3D>();
            int steps = Math.Max(64, 32 * Degree);
            for (int k = Degree; k < ControlPoints.Length; k++)
            {
                double a = KnotVector[k], b = KnotVector[k + 1];
                if (b <= a)
                    continue;
                for (int s = 0; s <= steps; s++)
                    points.Add(PointAt(a + (b - a) * s / steps));
            }
            if (points.Count == 0)
                points.Add(PointAt(Low));
            Point3D min, max;
            CurveMath.Box(points, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }
    }
}
