// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Line
    {
        /// <summary>The parameter runs over the length, from 0 at the start point.</summary>
        public Interval Domain => new Interval(0.0, Length());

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

        /// <summary>The points where this line meets the other curve within the tolerance.</summary>
        public Point3D[] IntersectWith(ICurve other, double tolerance, bool removeDuplicates)
        {
            return new CompositeCurve(this).IntersectWith(other, tolerance, removeDuplicates);
        }

        /// <summary>Degree 1 over the line's own domain.</summary>
        public Curve GetNurbsForm()
        {
            return CurveShape.Nurbs(1, new[] { 0.0, Length() },
                new[] { new Point4D(StartPoint.X, StartPoint.Y, StartPoint.Z, 1.0), new Point4D(EndPoint.X, EndPoint.Y, EndPoint.Z, 1.0) }, false);
        }
    }
}
