// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class CompositeCurve
    {
        /// <summary>
        /// The curve cut at the points nearest the given ones, start to end; false when no point
        /// falls inside the curve (the curve stays whole).
        /// </summary>
        public bool SplitBy(IList<Point3D> points, out ICurve[] parts)
        {
            const double eps = 1e-9;
            var cuts = new List<double>();
            foreach (Point3D p in points)
            {
                double t;
                if (ClosestPointTo(p, out t) && t > eps && t < CurveList.Count - eps && !cuts.Any(c => System.Math.Abs(c - t) < eps))
                    cuts.Add(t);
            }
            cuts.Sort();
            if (cuts.Count == 0)
            {
                parts = null;
                return false;
            }
            var bounds = new List<double> { 0.0 };
            bounds.AddRange(cuts);
            bounds.Add(CurveList.Count);
            var result = new List<ICurve>();
            for (int i = 0; i + 1 < bounds.Count; i++)
            {
                ICurve piece;
                if (SubCurve(bounds[i], bounds[i + 1], out piece) && piece != null)
                    result.Add(piece);
            }
            parts = result.ToArray();
            return parts.Length > 1;
        }
    }
}
