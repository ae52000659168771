// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Curve
    {
        public Interval Domain => new Interval(KnotVector[Degree], KnotVector[ControlPoints.Length]);

        public Vector3D StartTangent => TangentAt(KnotVector[Degree]);

        public bool IsClosed => CurveShape.IsClosed(this);

        public bool IsPlanar(double tolerance, out Plane plane)
        {
            return CurveShape.IsPlanar(this, tolerance, out plane);
        }

        public void GetTightBBox(out Point3D min, out Point3D max)
        {
            CurveShape.TightBox(this, out min, out max);
        }

        /// <summary>A copy: the curve is a NURBS curve already.</summary>
        public Curve GetNurbsForm()
        {
            return new Curve(Degree, (double[])KnotVector.Clone(),
                ControlPoints.Select(p => new Point4D(p.X, p.Y, p.Z, p.W)).ToArray(), rational);
        }
    }
}
