// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using System.Collections.Generic;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Numeric helpers of the stand-in's curves: arc length by Gauss-Legendre, parameter from length, boxes.</summary>
    internal static class CurveMath
    {
        private static readonly double[] GaussX = { -0.9061798459386640, -0.5384693101056831, 0.0, 0.5384693101056831, 0.9061798459386640 };

        private static readonly double[] GaussW = { 0.2369268850561891, 0.4786286704993665, 0.5688888888888889, 0.4786286704993665, 0.2369268850561891 };

        /// <summary>The length of the curve between parameters a and b, over the given number of equal pieces.</summary>
        public static double Length(IParametricCurve curve, double a, double b, int pieces)
        {
            double sum = 0.0;
            double h = (b - a) / pieces;
            for (int k = 0; k < pieces; k++)
            {
                double lo = a + k * h;
                double mid = lo + h / 2.0;
                for (int g = 0; g < GaussX.Length; g++)
                    sum += GaussW[g] * curve.DerivativeAt(mid + GaussX[g] * h / 2.0).Length * h / 2.0;
            }
            return sum;
        }

        /// <summary>
        /// The parameter at the given length from the start of the domain, by Newton steps kept inside a
        /// bisection bracket. False when the length is outside [0, total length].
        /// </summary>
        public static bool ParamFromLength(IParametricCurve curve, double length, int pieces, ref double t)
        {
            double low = curve.DomainLow, high = curve.DomainHigh;
            double total = Length(curve, low, high, pieces);
            double tolerance = 1e-12 * Math.Max(1.0, total);
            if (length < -tolerance || length > total + tolerance)
                return false;
            if (length <= 0.0)
            {
                t = low;
                return true;
            }
            if (length >= total)
            {
                t = high;
                return true;
            }

            double a = low, b = high;
            double u = low + (high - low) * length / total;
            for (int i = 0; i < 100; i++)
            {
                int sub = Math.Max(1, (int)Math.Ceiling(pieces * (u - low) / (high - low)));
                double f = Length(curve, low, u, sub) - length;
                if (Math.Abs(f) <= tolerance)
                    break;
                if (f > 0.0)
                    b = u;
                else
                    a = u;
                double speed = curve.DerivativeAt(u).Length;
                double next = speed > 0.0 ? u - f / speed : double.NaN;
                u = next > a && next < b ? next : (a + b) / 2.0;
                if (b - a <= 1e-15 * Math.Max(1.0, Math.Abs(high - low)))
                    break;
            }
            t = u;
            return true;
        }

        /// <summary>The box of a set of points: min and max corners.</summary>
        public static void Box(IEnumerable<Point3D> points, out Point3D min, out Point3D max)
        {
            double x0 = double.MaxValue, y0 = double.MaxValue, z0 = double.MaxValue;
            double x1 = double.MinValue, y1 = double.MinValue, z1 = double.MinValue;
            foreach (Point3D p in points)
            {
                x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); z0 = Math.Min(z0, p.Z);
                x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); z1 = Math.Max(z1, p.Z);
            }
            min = new Point3D(x0, y0, z0);
            max = new Point3D(x1, y1, z1);
        }

        /// <summary>
        /// The exact box of the elliptic arc C + a cos t + b sin t for t in [t0, t1]: the ends, plus the
        /// parameters where one coordinate turns (t = atan2(b_k, a_k) + m pi).
        /// </summary>
        public static void ConicBox(Point3D c, Vector3D a, Vector3D b, double t0, double t1, out Point3D min, out Point3D max)
        {
            var ts = new List<double> { t0, t1 };
            double[] ak = { a.X, a.Y, a.Z }, bk = { b.X, b.Y, b.Z };
            for (int k = 0; k < 3; k++)
            {
                double t = Math.Atan2(bk[k], ak[k]);
                for (int m = -4; m <= 4; m++)
                {
                    double tm = t + m * Math.PI;
                    if (tm > t0 && tm < t1)
                        ts.Add(tm);
                }
            }
            var points = new List<Point3D>();
            foreach (double t in ts)
                points.Add(Conic(c, a, b, t));
            Box(points, out min, out max);
        }

        public static Point3D Conic(Point3D c, Vector3D a, Vector3D b, double t)
        {
            double cos = Math.Cos(t), sin = Math.Sin(t);
            return new Point3D(c.X + a.X * cos + b.X * sin, c.Y + a.Y * cos + b.Y * sin, c.Z + a.Z * cos + b.Z * sin);
        }

        public static Vector3D ConicDerivative(Vector3D a, Vector3D b, double t)
        {
            double cos = Math.Cos(t), sin = Math.Sin(t);
            return new Vector3D(-a.X * sin + b.X * cos, -a.Y * sin + b.Y * cos, -a.Z * sin + b.Z * cos);
        }

        public static Vector3D Scale(Vector3D v, double f)
        {
            return new Vector3D(v.X * f, v.Y * f, v.Z * f);
        }

        /// <summary>The parameter of a point on the ellipse with semi-axes rx along X and ry along Y of the plane.</summary>
        public static double ConicAngle(Plane plane, Point3D point, double rx, double ry)
        {
            double u, v;
            plane.Project(point, out u, out v);
            return Math.Atan2(v / ry, u / rx);
        }
    }
}
