// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures.Geometry3d
{

    [Serializable]
    public class LineSegment
    {
        public Point Point1;
        public Point Point2;

        public LineSegment() : this(new Point(), new Point()) { }
        public LineSegment(Point Point1, Point Point2) { this.Point1 = Point1; this.Point2 = Point2; }

        public double Length()
        {
            double dx = Point2.X - Point1.X, dy = Point2.Y - Point1.Y, dz = Point2.Z - Point1.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public Vector GetDirectionVector() { return new Vector(Point2 - Point1).GetNormal(); }

        public override bool Equals(object obj)
        {
            LineSegment other = obj as LineSegment;
            return other != null && Point.AreEqual(Point1, other.Point1) && Point.AreEqual(Point2, other.Point2);
        }

        public override int GetHashCode() { return Point1.GetHashCode() ^ Point2.GetHashCode(); }
    }
}
