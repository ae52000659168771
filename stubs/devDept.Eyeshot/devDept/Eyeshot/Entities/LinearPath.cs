// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A polyline through its vertices; parameter i is vertex i, and i + f lies at f along edge i.</summary>
    public partial class LinearPath : Entity, ICurve, IParametricCurve
    {
        public override void TransformBy(Transformation transformation)
        {
            for (int i = 0; i < Vertices.Length; i++)
                Vertices[i] = transformation.TransformPoint(Vertices[i]);
        }

        public override object Clone()
        {
            var copy = (LinearPath)base.Clone();
            copy.Vertices = System.Array.ConvertAll(Vertices, v => (Point3D)v.Clone());
            return copy;
        }

        public LinearPath(IList<Point3D> vertices)
        {
            Vertices = vertices.ToArray();
        }

        public Point3D[] Vertices { get; set; }

        public Point3D StartPoint => Vertices[0];

        public Point3D EndPoint => Vertices[Vertices.Length - 1];

        double IParametricCurve.DomainLow => 0.0;

        double IParametricCurve.DomainHigh => Vertices.Length - 1;

        public double Length()
        {
            double length = 0.0;
            for (int i = 1; i < Vertices.Length; i++)
                length += Vertices[i - 1].DistanceTo(Vertices[i]);
            return length;
        }

        private int EdgeAt(double t)
        {
            int i = (int)System.Math.Floor(t);
            return System.Math.Max(0, System.Math.Min(Vertices.Length - 2, i));
        }


        public void Reverse()
        {
            System.Array.Reverse(Vertices);
        }

        /// <summary>The parameter of the point the given point projects to: its nearest point on the curve.</summary>
        public bool Project(Point3D point, out double t)
        {
            return ClosestPointTo(point, out t);
        }

        public bool ClosestPointTo(Point3D point, out double t)
        {
            t = CurveTrim.ClosestParam(PointAt, 0.0, Vertices.Length - 1, point);
            return true;
        }

        public Point3D[] GetPointsByLength(double segmentLength)
        {
            return CurveTrim.PointsByLength(PointAt, 0.0, Vertices.Length - 1, segmentLength);
        }

        public int EdgeIndex { get; set; } = -1;

        public ICurve[] GetIndividualCurves()
        {
            return new ICurve[] { this };
        }

        /// <summary>The path from parameter t0 to t1 (vertex index plus fraction), reversed when t1 comes first.</summary>
        public bool SubCurve(double t0, double t1, out ICurve subCurve)
        {
            var points = new List<Point3D> { PointAt(System.Math.Min(t0, t1)) };
            for (int i = (int)System.Math.Floor(System.Math.Min(t0, t1)) + 1; i < System.Math.Max(t0, t1) && i < Vertices.Length; i++)
                points.Add(Vertices[i]);
            points.Add(PointAt(System.Math.Max(t0, t1)));
            if (t1 < t0)
                points.Reverse();
            subCurve = new LinearPath(points);
            return true;
        }

        public bool SubCurve(Point3D p0, Point3D p1, out ICurve subCurve)
        {
            double high = Vertices.Length - 1;
            return SubCurve(CurveTrim.ClosestParam(PointAt, 0.0, high, p0), CurveTrim.ClosestParam(PointAt, 0.0, high, p1), out subCurve);
        }

        public Point3D PointAt(double t)
        {
            if (Vertices.Length == 1)
                return Vertices[0];
            int i = EdgeAt(t);
            double f = t - i;
            Point3D a = Vertices[i], b = Vertices[i + 1];
            return new Point3D(a.X + (b.X - a.X) * f, a.Y + (b.Y - a.Y) * f, a.Z + (b.Z - a.Z) * f);
        }

        Vector3D IParametricCurve.DerivativeAt(double t)
        {
            if (Vertices.Length == 1)
                return new Vector3D(0, 0, 0);
            int i = EdgeAt(t);
            Point3D a = Vertices[i], b = Vertices[i + 1];
            return new Vector3D(b.X - a.X, b.Y - a.Y, b.Z - a.Z);
        }

        public override void Regen(double chordalErr)
        {
            Point3D min, max;
            CurveMath.Box(Vertices, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }
    }
}
