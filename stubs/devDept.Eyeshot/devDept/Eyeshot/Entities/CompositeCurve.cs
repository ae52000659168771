// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Curves joined end to end; parameter i + f lies at fraction f of the domain of curve i.</summary>
    public class CompositeCurve : Entity, ICurve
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
