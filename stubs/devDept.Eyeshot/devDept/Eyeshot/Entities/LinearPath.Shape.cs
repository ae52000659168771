// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class LinearPath
    {
        /// <summary>Parameter i + f lies at fraction f of segment i.</summary>
        public Interval Domain => new Interval(0.0, Vertices.Length - 1);

        public Vector3D TangentAt(double t)
        {
            return CurveShape.Tangent(this, t);
        }

        public Vector3D StartTangent => TangentAt(0.0);

        public bool IsClosed => CurveShape.IsClosed(this);

        public bool IsPlanar(double tolerance, out Plane plane)
        {
            return CurveShape.IsPlanar(this, tolerance, out plane);
        }

        public void GetTightBBox(out Point3D min, out Point3D max)
        {
            CurveShape.TightBox(this, out min, out max);
        }

        /// <summary>Degree 1 through the vertices, one knot at each vertex.</summary>
        public Curve GetNurbsForm()
        {
            return CurveShape.Nurbs(1, Enumerable.Range(0, Vertices.Length).Select(i => (double)i).ToArray(),
                Vertices.Select(p => new Point4D(p.X, p.Y, p.Z, 1.0)).ToArray(), false);
        }
    }
}
