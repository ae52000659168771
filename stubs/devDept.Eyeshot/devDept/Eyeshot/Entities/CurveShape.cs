// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's shared curve-shape maths: tangents, closure, planarity and tight boxes of any curve.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    internal static class CurveShape
    {
        /// <summary>Distance under which the end point counts as meeting the start point.</summary>
        internal const double ClosureTolerance = 1e-6;

        /// <summary>The unit first derivative at t, or null where the derivative vanishes.</summary>
        internal static Vector3D Tangent(IParametricCurve curve, double t)
        {
            Vector3D d = curve.DerivativeAt(t);
            if (d == null || d.Length < 1e-15)
                return null;
            d.Normalize();
            return d;
        }

        internal static bool IsClosed(ICurve curve)
        {
            return curve.StartPoint.DistanceTo(curve.EndPoint) <= ClosureTolerance;
        }

        /// <summary>The plane through the curve's points (Newell normal) when all of them lie on it within the tolerance.</summary>
        internal static bool IsPlanar(ICurve curve, double tolerance, out Plane plane)
        {
            List<Point3D> pts = MeshBuilder.Polyline(curve, 64);
            if (pts.Count > 1 && pts[0].DistanceTo(pts[pts.Count - 1]) < 1e-12)
                pts.RemoveAt(pts.Count - 1);
            plane = MeshBuilder.FitPlane(pts, tolerance);
            if (plane != null)
                return true;
            // A straight curve lies on every plane through it: one through its direction is given back.
            if (pts.Count >= 2)
            {
                Point3D a = pts[0], b = pts[pts.Count - 1];
                Vector3D dir = b - a;
                if (dir.Length > 1e-12 && pts.All(p => Vector3D.Cross(p - a, dir).Length / dir.Length <= Math.Max(tolerance, 1e-9)))
                {
                    dir.Normalize();
                    Vector3D other = Math.Abs(dir.Z) < 0.9 ? Vector3D.AxisZ : Vector3D.AxisX;
                    Vector3D normal = Vector3D.Cross(dir, other);
                    normal.Normalize();
                    plane = new Plane(a, dir, Vector3D.Cross(normal, dir));
                    return true;
                }
            }
            return false;
        }

        /// <summary>The box of the curve after a fine regeneration.</summary>
        internal static void TightBox(Entity curve, out Point3D min, out Point3D max)
        {
            curve.Regen(1e-3);
            min = curve.BoxMin;
            max = curve.BoxMax;
        }

        /// <summary>A NURBS curve through the given control points (weights in W) with a clamped knot vector over the given inner knots.</summary>
        internal static Curve Nurbs(int degree, IList<double> innerKnots, IList<Point4D> controlPoints, bool rational)
        {
            var knots = new List<double>();
            double low = innerKnots[0], high = innerKnots[innerKnots.Count - 1];
            for (int i = 0; i < degree; i++) knots.Add(low);
            knots.AddRange(innerKnots);
            for (int i = 0; i < degree; i++) knots.Add(high);
            return new Curve(degree, knots.ToArray(), controlPoints.ToArray(), rational);
        }
    }
}
