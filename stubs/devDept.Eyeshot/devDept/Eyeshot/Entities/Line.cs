// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A straight segment; its parameter runs from 0 at the start to the length at the end.</summary>
    public partial class Line : Entity, ICurve, IParametricCurve
    {
        /// <summary>The unit vector from the start point to the end point.</summary>
        public Vector3D Direction
        {
            get
            {
                var direction = new Vector3D(StartPoint, EndPoint);
                direction.Normalize();
                return direction;
            }
        }

        public override void TransformBy(Transformation transformation)
        {
            StartPoint = transformation.TransformPoint(StartPoint);
            EndPoint = transformation.TransformPoint(EndPoint);
        }

        public override object Clone()
        {
            var copy = (Line)base.Clone();
            copy.StartPoint = (Point3D)StartPoint.Clone();
            copy.EndPoint = (Point3D)EndPoint.Clone();
            return copy;
        }

        public Line(Point3D start, Point3D end)
        {
            StartPoint = start;
            EndPoint = end;
        }

        public Line(double x1, double y1, double z1, double x2, double y2, double z2)
            : this(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2))
        {
        }

        /// <summary>The line of the segment, in the XY plane; a segment without points gives a line at the origin.</summary>
        public Line(Segment2D segment)
            : this(segment.P0 == null ? new Point3D() : new Point3D(segment.P0.X, segment.P0.Y, 0), segment.P1 == null ? new Point3D() : new Point3D(segment.P1.X, segment.P1.Y, 0))
        {
        }

        public Point3D StartPoint { get; set; }

        public Point3D EndPoint { get; set; }

        public Point3D MidPoint => new Point3D((StartPoint.X + EndPoint.X) / 2.0, (StartPoint.Y + EndPoint.Y) / 2.0, (StartPoint.Z + EndPoint.Z) / 2.0);

        double IParametricCurve.DomainLow => 0.0;

        double IParametricCurve.DomainHigh => Length();

        public double Length()
        {
            return StartPoint.DistanceTo(EndPoint);
        }


        public void Reverse()
        {
            Point3D start = StartPoint;
            StartPoint = EndPoint;
            EndPoint = start;
        }

        /// <summary>The parameter of the point the given point projects to: its nearest point on the curve.</summary>
        public bool Project(Point3D point, out double t)
        {
            return ClosestPointTo(point, out t);
        }

        public bool ClosestPointTo(Point3D point, out double t)
        {
            t = CurveTrim.ClosestParam(PointAt, 0.0, Length(), point);
            return true;
        }

        public Point3D[] GetPointsByLength(double segmentLength)
        {
            return CurveTrim.PointsByLength(PointAt, 0.0, Length(), segmentLength);
        }

        public int EdgeIndex { get; set; } = -1;

        public ICurve[] GetIndividualCurves()
        {
            return new ICurve[] { this };
        }

        public bool SubCurve(double t0, double t1, out ICurve subCurve)
        {
            subCurve = new Line(PointAt(t0), PointAt(t1));
            return true;
        }

        public bool SubCurve(Point3D p0, Point3D p1, out ICurve subCurve)
        {
            double length = Length();
            return SubCurve(CurveTrim.ClosestParam(PointAt, 0.0, length, p0), CurveTrim.ClosestParam(PointAt, 0.0, length, p1), out subCurve);
        }

        public Point3D PointAt(double t)
        {
            double length = Length();
            double f = length > 0.0 ? t / length : 0.0;
            return new Point3D(
                StartPoint.X + (EndPoint.X - StartPoint.X) * f,
                StartPoint.Y + (EndPoint.Y - StartPoint.Y) * f,
                StartPoint.Z + (EndPoint.Z - StartPoint.Z) * f);
        }

        Vector3D IParametricCurve.DerivativeAt(double t)
        {
            var d = new Vector3D(EndPoint.X - StartPoint.X, EndPoint.Y - StartPoint.Y, EndPoint.Z - StartPoint.Z);
            d.Normalize();
            return d;
        }

        public override void Regen(double chordalErr)
        {
            Point3D min, max;
            CurveMath.Box(new[] { StartPoint, EndPoint }, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }
    }
}
