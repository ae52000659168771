// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A straight segment; its parameter runs from 0 at the start to the length at the end.</summary>
    public class Line : Entity, ICurve, IParametricCurve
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

        public Point3D StartPoint { get; set; }

        public Point3D EndPoint { get; set; }

        public Point3D MidPoint => new Point3D((StartPoint.X + EndPoint.X) / 2.0, (StartPoint.Y + EndPoint.Y) / 2.0, (StartPoint.Z + EndPoint.Z) / 2.0);

        double IParametricCurve.DomainLow => 0.0;

        double IParametricCurve.DomainHigh => Length();

        public double Length()
        {
            return StartPoint.DistanceTo(EndPoint);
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
