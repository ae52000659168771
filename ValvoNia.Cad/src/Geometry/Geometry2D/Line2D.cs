/*
 * Represents an infinite line through two stored points, together with a cached implicit equation.
 * Only the constructors and UpdateEquation rebuild that equation. Intersection compares two lines
 * by their point pairs alone, not by the cached equations.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable]
    [XmlRoot("Line2D")]
    public class Line2D : Segment2D, ICloneable
    {
        private LineEquation equation;

        [XmlIgnore]
        public LineEquation Equation => equation;

        public Line2D() : base()
        {
            p0 = new Point2D();
            p1 = new Point2D();
            equation = new LineEquation();
        }

        public Line2D(int x1, int y1, int x2, int y2) : this()
        {
            p0 = new Point2D(x1, y1);
            p1 = new Point2D(x2, y2);
            equation = new LineEquation(p0, p1);
        }

        public Line2D(double x1, double y1, double x2, double y2) : this()
        {
            p0 = new Point2D(x1, y1);
            p1 = new Point2D(x2, y2);
            equation = new LineEquation(p0, p1);
        }

        public Line2D(Point2D start, Point2D end) : this()
        {
            p0 = start;
            p1 = end;
            equation = new LineEquation(p0, p1);
        }

        public Line2D(Segment2D segment) : this()
        {
            p0 = segment.P0;
            p1 = segment.P1;
            equation = new LineEquation(p0, p1);
        }

        /// <summary>
        /// The first point is the equation's reference point, and the second lies 100 units along
        /// the line from it, so the stored segment is 100 long.
        /// </summary>
        public Line2D(double a, double b, double c) : this()
        {
            equation = new LineEquation(a, b, c);
            p0 = equation.GetReferencePoint();
            p1 = equation.GetPoint(p0, 100.0);
        }

        public override object Clone()
        {
            return new Line2D(p0.Clone() as Point2D, p1.Clone() as Point2D);
        }

        /// <summary>
        /// Call this after moving P0 or P1 directly, or Equation goes stale.
        /// </summary>
        public void UpdateEquation()
        {
            equation = new LineEquation(p0, p1);
        }

        public static LineIntersectionType Intersection(Line2D l1, Line2D l2, out Point2D p)
        {
            p = new Point2D();

            // a is the cross product of the two direction vectors, and it is near zero when the
            // lines are parallel. b is the numerator of the parameter along l1.
            double a = (l1.P1.X - l1.P0.X) * (l2.P1.Y - l2.P0.Y) - (l1.P1.Y - l1.P0.Y) * (l2.P1.X - l2.P0.X);
            double b = (l1.P0.Y - l2.P0.Y) * (l2.P1.X - l2.P0.X) - (l1.P0.X - l2.P0.X) * (l2.P1.Y - l2.P0.Y);
            double c = (l1.P0.Y - l2.P0.Y) * (l1.P1.X - l1.P0.X) - (l1.P0.X - l2.P0.X) * (l1.P1.Y - l1.P0.Y);

            // Example: l1 (0,0)-(2,2) and l2 (0,2)-(2,0) give a=-8 and b=-4, so alpha=0.5 and
            // p=(1,1). alpha is not clamped, so p may lie beyond either segment.
            if (Math.Abs(a) > 0.0001)
            {
                double alpha = b / a;
                p.X = l1.P0.X + alpha * (l1.P1.X - l1.P0.X);
                p.Y = l1.P0.Y + alpha * (l1.P1.Y - l1.P0.Y);

                return LineIntersectionType.UniquePoint;
            }
            else
            {
                // A near-zero b means l2.P0 lies on l1's line. In both cases p stays the default
                // point.
                return Math.Abs(b) <= 0.0001 ? LineIntersectionType.Coincide : LineIntersectionType.Parallel;
            }
        }
    }
}
