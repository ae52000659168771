/*
 * Holds a line as A·x + B·y + C = 0, with A and B kept in the inherited vector components and C in
 * its own field. It is built from coefficients, from two points or from a point and a normal.
 * GetReferencePoint and GetPoint produce points that lie on the line. Line2D uses them to turn
 * bare coefficients back into a segment.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable]
    [XmlRoot("LineEquation")]
    public class LineEquation : Vector2D, ICloneable
    {
        private double c;

        [XmlElement("A", Order = 0)]
        public double A
        {
            get => x;
            set => x = value;
        }

        [XmlElement("B", Order = 1)]
        public double B
        {
            get => y;
            set => y = value;
        }

        [XmlElement("C", Order = 2)]
        public double C
        {
            get => c;
            set => c = value;
        }

        public LineEquation() : base()
        {
            c = 0;
        }

        public LineEquation(double a, double b, double c) : base(a, b)
        {
            this.c = c;
        }

        /// <summary>
        /// The result of Create is ignored, so equal points leave the coefficients set by the
        /// default constructor.
        /// </summary>
        public LineEquation(Point2D p0, Point2D p1) : this()
        {
            Create(p0, p1);
        }

        public LineEquation(Point2D p, Vector2D n) : this()
        {
            Create(p, n);
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return "A=" + x.ToString("N5") + " B=" + y.ToString("N5") + "C=" + c.ToString("N5");
        }

        /// <summary>
        /// Returns false and leaves the coefficients unchanged when the points compare equal.
        /// Otherwise B is fixed at 1 and A is minus the slope. Example: (0,1) and (2,5) give slope
        /// 2, so A=-2, B=1 and C=-1, which is y = 2x + 1.
        /// </summary>
        public bool Create(Point2D p0, Point2D p1)
        {
            if (p0 != p1)
            {
                // An exact zero run means a vertical line, which becomes x - p0.X = 0.
                if (p1.X - p0.X == 0)
                {
                    x = 1.0;
                    y = 0;
                    c = -1 * p0.X;
                    return true;
                }

                y = 1.0;
                x = (p1.Y - p0.Y) / (p1.X - p0.X);
                c = y * p0.Y - x * p0.X;

                x = -x;
                c = -c;

                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// n is taken as the normal without normalizing it, and C = -(n·p) puts p on the line. A
        /// zero-length n returns false and changes nothing.
        /// </summary>
        public bool Create(Point2D p, Vector2D n)
        {
            if (n.Length > 0)
            {
                x = n.X;
                y = n.Y;
                c = -1 * (x * p.X + y * p.Y);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// When A is zero the point is (0, -C/B), and when B is zero it is (-C/A, 0). Otherwise it
        /// is the y-intercept, or the origin when C is zero because the line then passes through
        /// (0,0).
        /// </summary>
        public Point2D GetReferencePoint()
        {
            Point2D P0 = new Point2D();

            if (x == 0)
            {
                P0.Y = -1 * c / y;
            }
            else if (y == 0)
            {
                P0.X = -1 * c / x;
            }
            else if (c != 0)
            {
                P0.Y = -1 * c / y;
            }

            return P0;
        }

        /// <summary>
        /// A zero offset returns p0 itself, not a copy. For a vertical line, x comes from the
        /// equation and y moves by offset.
        /// </summary>
        public Point2D GetPoint(Point2D p0, double offset)
        {
            if (offset == 0)
                return p0;

            Point2D p = new Point2D();

            if (y == 0)
            {
                p.X = -1 * c / x;
                p.Y = p0.Y + offset;
                return p;
            }

            // h is the slope and v the y-intercept; a vertical line has no slope and is handled
            // above.
            double h = -1 * (x / y);

            double v = -1 * (c / y);

            // Step along x so the distance from p0 along the line is offset: dx = offset /
            // sqrt(1+h²).
            p.X = p0.X + offset / Math.Sqrt(1 + Math.Pow(h, 2));

            // y is recomputed from the equation, so the result lies on the line even when p0 does
            // not. Example: h=1 and offset √2 give dx=1. A negative offset moves toward smaller x.
            if (offset > 0)
                p.Y = h * p.X + v;
            else
            {
                p.X = p0.X + offset / Math.Sqrt(1 + Math.Pow(h, 2));
                p.Y = h * p.X + v;
            }

            return p;
        }
    }
}
