/*
 * Represents a full circle in the plane as a center point and a radius, plus an ObjectData payload
 * that Clone and the 3D conversions pass along unchanged. Positions on the circle use a parameter
 * t in [0,1], mapped to the angle t·2π measured from the positive X axis toward the positive Y
 * axis. StartPoint, EndPoint and PointAt(0) therefore all give the angle-zero point, and TangentAt
 * is built on PointAt. Transformations move only the center, except scaling, which also multiplies
 * the radius. Static Intersection overloads solve circle–circle and circle–line cases in closed
 * form as quadratic equations.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Array;


namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable()]
    [XmlRoot("Circle2D")]
    public class Circle2D : ICurve2D, ICloneable
    {
        protected Point2D center;
        protected double radius;
        /// <summary>
        /// Opaque payload that is never read here; Clone and the ToPath3D/ToCurve3D conversions
        /// pass it on by reference.
        /// </summary>
        protected object objectData;


        [XmlElement("Center", Order = 0)]
        public Point2D Center
        {
            get { return this.center; }
            set { this.center = value; }
        }
        [XmlElement("Radius", Order = 1)]
        public double Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }
        [XmlIgnore()]
        public double Diameter { get { return this.radius * 2; } }

        [XmlIgnore()]
        public object ObjectData { get { return this.objectData; } set { this.objectData = value; } }

        /// <summary>
        /// Returns a new point at (center.X + radius, center.Y), which is the angle-zero point of
        /// the parameterization; a caller can change it without moving the circle.
        /// </summary>
        [XmlIgnore()]
        public Point2D StartPoint
        {
            get
            {
                Point2D p = new Point2D(this.center.X, this.center.Y);
                p.X += this.radius;
                return p;
            }
        }
        /// <summary>
        /// Same angle-zero point as StartPoint, because the circle is closed and PointAt(1) turns a
        /// full 2π back to it.
        /// </summary>
        [XmlIgnore()]
        public Point2D EndPoint
        {
            get
            {
                Point2D p = new Point2D(this.center.X, this.center.Y);
                p.X += this.radius;
                return p;
            }
        }
        [XmlIgnore()]
        public double Length
        {
            get
            {
                return 2 * Math.PI * this.radius;
            }
        }
        /// <summary>
        /// Squares the circumference, not the radius. For example, radius 1 gives (2π)² ≈ 39.48.
        /// </summary>
        [XmlIgnore()]
        public double LengthSquared
        {
            get
            {
                return Math.Pow(2 * Math.PI * this.radius, 2);
            }
        }
        
        [XmlIgnore()]
        public Point2D MidPoint
        {
            get
            {
                return this.center;
            }
        }
        [XmlIgnore()]
        public double CircleRadius { get { return this.radius; } }
        [XmlIgnore()]
        public Boolean IsMultiCurve { get { return false; } }
        [XmlIgnore()]
        public CurveType CurveType { get { return CurveType.Circle; } }
        /// <summary>
        /// Returns null when the center is null or the radius is zero or negative, so callers must
        /// check for null before using the box.
        /// </summary>
        [XmlIgnore()]
        public BoundingBox2D BoundingBox
        {
            get
            {
                if (this.center != null && this.radius > 0)
                    return new BoundingBox2D(this.center.X - this.radius, this.center.Y - this.radius, this.center.X + this.radius, this.center.Y + this.radius);
                else
                    return null;
            }
        }

        /// <summary>
        /// Starts as a zero-radius circle at a new default point; the other constructors chain here
        /// and rely on radius staying 0 when their input gives no valid circle.
        /// </summary>
        public Circle2D()
        {
            this.center = new Point2D();
            this.radius = 0;
        }

        public Circle2D(double x, double y, double radius)
            : this()
        {
            this.center = new Point2D(x, y);
            this.radius = radius;
        }

        public Circle2D(Point2D center, double radius)
            : this()
        {
            this.center = center;
            this.radius = radius;
        }

        /// <summary>
        /// Radius is the distance from (x, y) to pt1; if pt1 equals the center, the radius is left
        /// at 0 from the default constructor.
        /// </summary>
        public Circle2D(double x, double y, Point2D pt1)
            : this()
        {
            this.center = new Point2D(x, y);
            if (pt1 != this.center )
            {
                Vector2D vec = new Vector2D(pt1 - this.center);
                this.radius = vec.Length;
            }
        }

        /// <summary>
        /// Radius is set only when pt1 and pt2 are both off-center and lie within 0.0001 of the
        /// same distance from (x, y); otherwise it stays 0, which IsDegenerated reports.
        /// </summary>
        public Circle2D(double x, double y, Point2D pt1, Point2D pt2)
            : this()
        {
            this.center = new Point2D(x, y);
            if (pt1 != this.center && pt2 != this.center)
            {
                Vector2D vec1 = new Vector2D(pt1 - this.center);
                Vector2D vec2 = new Vector2D(pt2 - this.center);
                if (Math.Abs(vec1.Length - vec2.Length) < 0.0001)
                {
                    this.radius = vec1.Length;
                }
            }
        }

        /// <summary>
        /// Finds the circle through three points as the crossing of two perpendicular bisectors,
        /// solved with Cramer's rule. For (0,0), (2,0), (0,2): h1=2, k1=0, h2=0, k2=2, g1=4, g2=4,
        /// delta=8, so the center is (1,1) and the radius is √2.
        /// </summary>
        public Circle2D(Point2D pt1, Point2D pt2, Point2D pt3)
            : this()
        {
            double h1 = pt2.X - pt1.X;
            double k1 = pt2.Y - pt1.Y;
            double h2 = pt3.X - pt1.X;
            double k2 = pt3.Y - pt1.Y;
            double g1 = h1 * (pt2.X + pt1.X) + k1 * (pt2.Y + pt1.Y);
            double g2 = h2 * (pt3.X + pt1.X) + k2 * (pt3.Y + pt1.Y);
            double delta = 2 * (h1 * (pt3.Y - pt2.Y) - k1 * (pt3.X - pt2.X));
            // A delta near zero means the three points are nearly collinear and no circle passes
            // through them; the center then becomes pt1 and the radius stays 0.
            if (Math.Abs(delta) > 0.0001)
            {
                // Writes into the Point2D that the default constructor created, so the center is
                // not shared with any of the input points.
                this.center.X = (k2 * g1 - k1 * g2) / delta;
                this.center.Y = (h1 * g2 - h2 * g1) / delta;
                Vector2D vec = new Vector2D(pt1 - this.center);
                this.radius = vec.Length;
            }
            else
                this.center = pt1;
        }
        
        /// <summary>
        /// Gives the copy its own cloned center, while ObjectData is the same object reference as
        /// in the original.
        /// </summary>
        public virtual Object Clone()
        {
            Circle2D circle = new Circle2D();
            circle.Radius = this.radius;
            if (this.ObjectData != null)
                circle.ObjectData = this.ObjectData;
            circle.Center = (Point2D)this.center.Clone();
            return circle;
        }

        public virtual Path2D ToPath()
        {
            return new Path2D() { Curves = { this } };
        }

        /// <summary>
        /// The circle stores no direction in its fields, so there is nothing here to reverse.
        /// </summary>
        public virtual void Reverse()
        {
        }

        /// <summary>
        /// Maps t to the angle t·2π and returns center + radius·(cos, sin). For center (1,1),
        /// radius 2 and t = 0.25 the result is about (1, 3). Returns null for a radius of zero or
        /// less, and throws for t outside [0,1].
        /// </summary>
        public virtual Point2D PointAt(double t)
        {
            if (t < 0.0 || t > 1.0)
                throw new ArgumentException("t can only be in the range [0-1]");

            if (this.radius > 0)
            {
                double theta = t * 2 * Math.PI;
                Matrix rot = new Matrix(2, 2);
                // rot holds the identity, so rp has the same components as xy.
                rot[0, 0] = 1; rot[1, 0] = 0; rot[0, 1] = 0; rot[1, 1] = 1;

                Vector xy = new Vector(2);
                xy[0] = this.radius * Math.Cos(theta);
                xy[1] = this.radius * Math.Sin(theta);
                Vector rp = rot * xy;

                Point2D pt = new Point2D(this.center.X, this.center.Y);
                pt.X += rp[0];
                pt.Y += rp[1];
                return pt;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds a plane through the point at t whose normal is the radial vector, and intersects
        /// it with the XY plane. The resulting line lies in XY and is perpendicular to the radius,
        /// so its direction is the tangent. Returns null for a non-positive radius or when the
        /// planes do not meet in a single line.
        /// </summary>
        public virtual Vector2D TangentAt(double t)
        {
            if (t < 0.0 || t > 1.0)
                throw new ArgumentException("t can only be in the range [0-1]");

            if (this.radius > 0)
            {
                Point2D ptCenter = this.PointAt(t);
                if (ptCenter != null)
                {
                    Vector2D v = new Vector2D(ptCenter - this.center);
                    Line3D l;
                    Vector3D vTangent;
                    if (PlanarSurface.Intersection(new PlanarSurface(ptCenter.ToPoint3D(0), new Vector3D(v.ToPoint3D(0))), PlanarSurface.XY, out l) == PlaneIntersectionType.UniqueLine)
                    {
                        vTangent = l.Direction;
                        // The line direction has no set orientation, so it is flipped whenever the
                        // one-curve path fails its IsTrigo check.
                        if (!this.ToPath().IsTrigo())
                            vTangent.Reverse();
                        vTangent.Normalize();
                        return new Vector2D(vTangent.ToPoint2D());
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only another Circle2D can coincide. Both the center match and the radius difference use
        /// the same tolerance, and the radius test is strict.
        /// </summary>
        public virtual Boolean Coincide(ICurve2D curve, double precision = 1e-6)
        {
            if (curve is Circle2D)
            {
                if (this.center.Equals(((Circle2D)curve).Center, precision) && Math.Abs(this.radius - ((Circle2D)curve).Radius) < precision)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Tests for intersection by approximation: a clone of the one-curve path is polygonized
        /// with tolerance 0.01, and each resulting curve, cast to Segment2D, is tested against the
        /// other curve. The loop stops at the first hit.
        /// </summary>
        public virtual Boolean Intersect(ICurve2D curve, double precision = 1e-6)
        {
            Boolean bResult = false;
            Path2D p = (Path2D)this.ToPath().Clone();
            p.Polygonize(0.01);
            int index = 0;
            while (index < p.Curves.Count)
            {
                if (((Segment2D)p.Curves[index]).Intersect(curve, precision))
                {
                    bResult = true;
                    break;
                }
                index += 1;
            }

            return bResult;
        }

        public virtual Path3D ToPath3D(double z)
        {
            return new Path3D(new Circle3D(this.center.ToPoint3D(z), this.radius) { ObjectData = this.objectData }, false);
        }

        public virtual ICurve3D ToCurve3D(double z)
        {
            return new Circle3D(this.center.ToPoint3D(z), this.radius) { ObjectData = this.objectData };
        }

        public virtual ICurve3D ToCurve3D(double z, PlanarSurface plane3D)
        {
            return new Circle3D(this.center.ToPoint3D(z, plane3D), this.radius) { ObjectData = this.objectData };
        }

        /// <summary>
        /// Rounds the center coordinates and the radius to d decimal digits through the shared
        /// Math.Round helper.
        /// </summary>
        public virtual void Round(int d)
        {
            this.center.Round(d, false);
            this.radius = ValvoNia.Base.Tools.Math.Round(this.radius, d, false);
        }

        /// <summary>
        /// Turns a precision into a digit count. A value of 1 or more is floored, so 2.7 becomes
        /// Round(2). A smaller value is multiplied by 10 until it reaches 1, counting the steps, so
        /// 0.5 becomes Round(1).
        /// </summary>
        public virtual void Round(double precision)
        {
            if (precision >= 1)
                Round((int)Math.Floor(precision));
            else
            {
                int d = 0;
                while (precision < 1)
                {
                    precision *= 10;
                    d++;
                }
                Round(d);
            }
        }

        public virtual Boolean IsClosed(double precision = 1e-6)
        {
            return true;
        }

        /// <summary>
        /// Any radius below precision counts as degenerate, including negative radii and the zero
        /// radius left by constructors that failed.
        /// </summary>
        public virtual Boolean IsDegenerated(double precision = 1e-6)
        {
            return this.radius < precision;
        }

        /// <summary>
        /// Only the center moves; a translation leaves the radius unchanged.
        /// </summary>
        public virtual void Translate(Vector2D translation)
        {
            this.center += (Point2D)translation;
        }

        public virtual void Translate(Translation2D translation)
        {
            this.center.TransformBy(translation.Matrix);
        }

        /// <summary>
        /// Builds a 3×3 homogeneous rotation matrix from an angle in radians, which goes through
        /// Math.Cos and Math.Sin, and applies it to the center only, since a rotation does not
        /// change the radius.
        /// </summary>
        public virtual void Rotate(double angle)
        {
            double[,] points = new double[3, 3]
                              {{Math.Cos(angle), (-1.0) * Math.Sin(angle), 0},
                                {Math.Sin(angle), Math.Cos(angle), 0},
                                {0, 0, 1}};
            Rotation2D r = new Rotation2D(points);
            this.Rotate(r);
        }

        public virtual void Rotate(Rotation2D rotation)
        {
            this.center.TransformBy(rotation.Matrix);
        }

        public virtual void Scale(Point2D fixedPoint, double factor)
        {
            Scale2D s = new Scale2D(factor, fixedPoint);
            this.Scale(s);
        }

        /// <summary>
        /// The center is moved by the scale matrix around its fixed point, and the radius is
        /// multiplied by the factor separately because a matrix applied to a point cannot carry it.
        /// </summary>
        public virtual void Scale(Scale2D scale)
        {
            this.center.TransformBy(scale.Matrix);
            this.radius = this.radius * scale.Factor;
        }

        /// <summary>
        /// Every transformation moves the center, but the radius changes only when the
        /// transformation reports IsScale and can be cast to Scale2D. Other kinds keep the radius
        /// as it was.
        /// </summary>
        public virtual void TransformBy(Transformation2D transformation)
        {
            this.center.TransformBy(transformation.Matrix);
            if (transformation.IsScale)
            {
                Scale2D s = (Scale2D)transformation;
                this.radius = this.radius * s.Factor;
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise circles are equal when their
        /// centers lie within 0.0001 of each other and their radii differ by less than 0.0001, both
        /// tests strict.
        /// </summary>
        public static Boolean operator ==(Circle2D left, Circle2D right)
        {
            if ((object)left == null && (object)right == null)
                return true;
            else if ((object)left == null)
                return false;
            else if ((object)right == null)
                return false;

            else if (Point2D.Distance(left.Center, right.Center, 8) < 0.0001 && Math.Abs(left.Radius - right.Radius) < 0.0001)
                return true;
            else
                return false;
        }

        public static Boolean operator !=(Circle2D left, Circle2D right)
        {
            return !(left == right);
        }

        public Boolean Equals(Circle2D other)
        {
            return this == other;
        }

        /// <summary>
        /// Same test as the == operator, but with a tolerance the caller chooses and inclusive
        /// comparisons (&lt;=), so values exactly at epsilon still match.
        /// </summary>
        public Boolean Equals(Circle2D other, double epsilon = 0.0001)
        {
            if ((object)this == null && (object)other == null)
                return true;
            else if ((object)this == null)
                return false;
            else if ((object)other == null)
                return false;

            else if (Point2D.Distance(this.Center, other.Center, 8) <= epsilon && Math.Abs(this.Radius - other.Radius) <= epsilon)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Delegates to the tolerant == operator, so objects that are not Circle2D never compare
        /// equal.
        /// </summary>
        public override Boolean Equals(Object other)
        {
            return other is Circle2D && this == (Circle2D)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Lists the start point, end point, center and radius, with the radius formatted to six
        /// decimals.
        /// </summary>
        public override String ToString()
        {
            return this.StartPoint.ToString() + ", " + this.EndPoint.ToString() + ", " + this.center.ToString() + ", " + this.radius.ToString("F6");
        }


        /// <summary>
        /// Returns the intersection kind and fills p1, and also p2 when there are two points.
        /// Points it does not fill stay null. Subtracting the two circle equations gives a straight
        /// line through both intersection points, and that line is then substituted back into one
        /// of the circles.
        /// </summary>
        public static CircleIntersectionType Intersection(Circle2D c1, Circle2D c2, out Point2D p1, out Point2D p2)
        {
            p1 = null;
            p2 = null;
            // Concentric circles have no such line to use, so they skip to the Equals-or-Disjoint
            // check at the end.
            if (c1.Center != c2.Center)
            {
                Point2D centerC1 = (Point2D)c1.Center.Clone();
                Point2D centerC2 = (Point2D)c2.Center.Clone();
                double A, B, C, D, x1, x2, y1, y2, det;
                // Centers on nearly the same horizontal line make the line from subtracting the
                // equations vertical at x1, so y is solved from circle c2. For centers (0,0) and
                // (8,0), both with radius 5: x1 = -64/-16 = 4, D = -9 and det = 6, so the points
                // are (4,-3) and (4,3).
                if (Math.Abs(centerC1.Y - centerC2.Y) < 0.0001)
                {
                    x1 = (Math.Pow(c2.Radius, 2) - Math.Pow(c1.Radius, 2) - Math.Pow(centerC2.X, 2) + Math.Pow(centerC1.X, 2)) / (2 * (centerC1.X - centerC2.X));
                    A = 1;
                    B = -2 * centerC2.Y;
                    D = Math.Pow(centerC2.X, 2) + Math.Pow(x1, 2) - 2 * centerC2.X * x1 + Math.Pow(centerC2.Y, 2) - Math.Pow(c2.Radius, 2);
                    // Math.Sqrt of a negative discriminant is NaN. Both comparisons below then
                    // fail, so a missing intersection falls through to Disjoint.
                    det = Math.Sqrt(Math.Pow(B, 2) - 4 * A * D);
                    if (det > 0.0)
                    {
                        y1 = (-B - det) / (2 * A);
                        y2 = (-B + det) / (2 * A);
                        p1 = new Point2D(x1, y1);
                        p2 = new Point2D(x1, y2);
                        return CircleIntersectionType.TwoPoints;
                    }
                    else if (det == 0.0)
                    {
                        y1 = -B / (2 * A);
                        p1 = new Point2D(x1, y1);
                        return CircleIntersectionType.UniquePoint;
                    }
                    else
                        return CircleIntersectionType.Disjoint;
                }
                else
                {
                    // Here the line from subtracting the equations is y = C − x·m, with m =
                    // (x1c−x2c)/(y1c−y2c), and it is substituted into circle c1. For centers (0,0)
                    // and (0,8), both with radius 5: C = 4, m = 0, A = 1, B = 0, D = -9 and det =
                    // 6, so the points are (-3,4) and (3,4).
                    C = (Math.Pow(c2.Radius, 2) - Math.Pow(c1.Radius, 2) - Math.Pow(centerC2.X, 2) + Math.Pow(centerC1.X, 2) - Math.Pow(centerC2.Y, 2) + Math.Pow(centerC1.Y, 2)) / (2 * (centerC1.Y - centerC2.Y));
                    A = Math.Pow((centerC1.X - centerC2.X) / (centerC1.Y - centerC2.Y), 2) + 1;
                    B = 2 * centerC1.Y * ((centerC1.X - centerC2.X) / (centerC1.Y - centerC2.Y)) - 2 * C * ((centerC1.X - centerC2.X) / (centerC1.Y - centerC2.Y)) - 2 * centerC1.X;
                    D = Math.Pow(centerC1.X, 2) + Math.Pow(centerC1.Y, 2) + Math.Pow(C, 2) - Math.Pow(c1.Radius, 2) - 2 * centerC1.Y * C;
                    det = Math.Sqrt(Math.Pow(B, 2) - 4 * A * D);
                    if (det > 0.0)
                    {
                        x1 = (-B - det) / (2 * A);
                        x2 = (-B + det) / (2 * A);
                        p1 = new Point2D(x1, C - x1 * ((centerC1.X - centerC2.X) / (centerC1.Y - centerC2.Y)));
                        p2 = new Point2D(x2, C - x2 * ((centerC1.X - centerC2.X) / (centerC1.Y - centerC2.Y)));
                        return CircleIntersectionType.TwoPoints;
                    }
                    else if (det == 0.0)
                    {
                        x1 = -B / (2 * A);
                        p1 = new Point2D(x1, C - x1 * ((centerC1.X - centerC2.X) / (centerC1.Y - centerC2.Y)));
                        return CircleIntersectionType.UniquePoint;
                    }
                    else
                        return CircleIntersectionType.Disjoint;
                }
            }
            else if (c1 == c2)
                return CircleIntersectionType.Equals;
            else
                return CircleIntersectionType.Disjoint;
        }

        /// <summary>
        /// Fills pts with zero, one or two points and returns the matching kind; pts stays null
        /// when the result is Disjoint. Horizontal and vertical lines are solved directly against
        /// the bounding box, and which branch runs depends on the line direction being colinear
        /// with an axis within 0.0001.
        /// </summary>
        public static CircleLineIntersectionType Intersection(Circle2D c, Line2D l, out List<Point2D> pts)
        {
            pts = null;
            // The box is read only in the axis-aligned branches and is null for a non-positive
            // radius, so those branches need a positive radius.
            BoundingBox2D box = c.BoundingBox;
            if (Vector2D.AreColinear(l.Direction, Vector2D.AxisX, 0.0001))
            {
                // A horizontal line strictly inside the box's Y range crosses the circle twice at
                // center.X ± √(r² − (Y − center.Y)²). For center (0,0), radius 5 and Y = 3, the
                // points are (4,3) and (-4,3).
                if (l.StartPoint.Y < box.Ymax && l.StartPoint.Y > box.Ymin)
                {
                    double Y = l.StartPoint.Y;
                    double x1 = c.Center.X + Math.Sqrt(Math.Pow(c.Radius, 2) - Math.Pow(Y - c.Center.Y, 2));
                    double x2 = c.Center.X - Math.Sqrt(Math.Pow(c.Radius, 2) - Math.Pow(Y - c.Center.Y, 2));
                    Point2D ptx1 = new Point2D(x1, Y);
                    Point2D ptx2 = new Point2D(x2, Y);
                    pts = new List<Point2D>();
                    pts.Add(ptx1);
                    pts.Add(ptx2);
                    return CircleLineIntersectionType.TwoPoints;
                }
                else if (l.StartPoint.Y == box.Ymax || l.StartPoint.Y == box.Ymin)
                {
                    double X = l.StartPoint.Y;
                    Point2D pt = new Point2D(c.Center.X, X);
                    pts = new List<Point2D>();
                    pts.Add(pt);
                    return CircleLineIntersectionType.UniquePoint;
                }
                else
                    return CircleLineIntersectionType.Disjoint;
            }

            else if (Vector2D.AreColinear(l.Direction, Vector2D.AxisY, 0.0001))
            {
                // A vertical line works the same way with the axes swapped: y = center.Y ± √(r² −
                // (X − center.X)²) when X lies strictly inside the box's X range.
                if (l.StartPoint.X < box.Xmax && l.StartPoint.X > box.Xmin)
                {
                    double X = l.StartPoint.X;
                    double y1 = c.Center.Y + Math.Sqrt(Math.Pow(c.Radius, 2) - Math.Pow(X - c.Center.X, 2));
                    double y2 = c.Center.Y - Math.Sqrt(Math.Pow(c.Radius, 2) - Math.Pow(X - c.Center.X, 2));
                    Point2D pty1 = new Point2D(X, y1);
                    Point2D pty2 = new Point2D(X, y2);
                    pts = new List<Point2D>();
                    pts.Add(pty1);
                    pts.Add(pty2);
                    return CircleLineIntersectionType.TwoPoints;
                }
                else if (l.StartPoint.X == box.Xmax || l.StartPoint.X == box.Xmin)
                {
                    double Y = l.StartPoint.X;
                    double x = c.Center.Y;
                    Point2D pt = new Point2D(Y, x);
                    pts = new List<Point2D>();
                    pts.Add(pt);
                    return CircleLineIntersectionType.UniquePoint;
                }
                else
                    return CircleLineIntersectionType.Disjoint;
            }

            else
            {
                double x1;
                double x2;
                double y1;
                double y2;
                Point2D ptx1;
                Point2D ptx2;
                Point2D pty1;

                // UpdateEquation is called before the coefficients are read. The code then treats
                // the line as A·x + B·y + C = 0, that is y = −(A/B)·x − C/B, which needs B to be
                // nonzero; lines parallel to the Y axis are already handled above.
                l.UpdateEquation();
                // Substituting the line into the circle gives a quadratic in x. For the line y = x
                // (A = 1, B = −1, C = 0) and center (0,0) with radius √2, the coefficients are 2,
                // 0 and −2, det = 16, x = ∓1, and the points are (−1,−1) and (1,1).
                double A = 1 + Math.Pow(l.Equation.A, 2) / Math.Pow(l.Equation.B, 2);
                double B = 2 * (c.Center.Y * l.Equation.A / l.Equation.B - c.Center.X + l.Equation.A * l.Equation.C / Math.Pow(l.Equation.B, 2));
                double C = Math.Pow(c.Center.X, 2) + Math.Pow(c.Center.Y, 2) - Math.Pow(c.Radius, 2) + Math.Pow(l.Equation.C, 2) / Math.Pow(l.Equation.B, 2) + 2 * c.Center.Y * (l.Equation.C / l.Equation.B);
                double det = Math.Pow(B, 2) - 4 * A * C;

                if (det > 0)
                {
                    x1 = (-B - Math.Sqrt(det)) / (2 * A);
                    x2 = (-B + Math.Sqrt(det)) / (2 * A);
                    y1 = -l.Equation.A / l.Equation.B * x1 + -l.Equation.C / l.Equation.B;
                    y2 = -l.Equation.A / l.Equation.B * x2 + -l.Equation.C / l.Equation.B;
                    ptx1 = new Point2D(x1, y1);
                    ptx2 = new Point2D(x2, y2);
                    pts = new List<Point2D>();
                    pts.Add(ptx1);
                    pts.Add(ptx2);
                    return CircleLineIntersectionType.TwoPoints;
                }
                else if (det == 0)
                {
                    x1 = -B / (2 * A);
                    y1 = -l.Equation.A / l.Equation.B * x1 + -l.Equation.C / l.Equation.B;
                    pty1 = new Point2D(x1, y1);
                    pts = new List<Point2D>();
                    pts.Add(pty1);
                    return CircleLineIntersectionType.UniquePoint;
                }
                else
                    return CircleLineIntersectionType.Disjoint;
            }
        }
    }
}
