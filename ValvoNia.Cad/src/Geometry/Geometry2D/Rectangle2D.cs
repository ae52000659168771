/*
 * Models an axis-aligned rectangle by storing only two opposite corners, p0 and p2, and deriving
 * the other two corners, its size, perimeter and centre from them on demand. The outline runs p0,
 * P1, p2, P3 and back to p0, and that order is shared by ToPath, PointAt and TangentAt, so a
 * parameter t maps to a distance along the perimeter from p0. Matching, conversion to 3D and
 * transformations either delegate to a four-segment Path2D or move the two stored corners. Only P0
 * and P2 are written to XML; every derived member is ignored.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable]
    [XmlRoot("Rectangle2D")]
    public class Rectangle2D : ICurve2D, ICloneable
    {
        /// <summary>
        /// First stored corner and the start and end of the outline; the other corners take their X
        /// or Y from it.
        /// </summary>
        protected Point2D p0;

        [XmlElement("P0", Order = 0)]
        public Point2D P0
        {
            get => p0;
            set { p0 = value; }
        }

        /// <summary>
        /// Corner sharing p2's X and p0's Y; for p0=(0,0) and p2=(4,3) it is (4,0).
        /// </summary>
        [XmlIgnore]
        public Point2D P1 => new Point2D(p2.X, p0.Y);

        protected Point2D p2;

        [XmlElement("P2", Order = 1)]
        public Point2D P2
        {
            get => p2;
            set { p2 = value; }
        }
        [XmlIgnore]
        public Point2D P3 => new Point2D(p0.X, p2.Y);
        /// <summary>
        /// Uses segment lengths, so Width and Height come out non-negative even when p2 lies left
        /// of or below p0.
        /// </summary>
        [XmlIgnore]
        public double Width => new Segment2D(p0, this.P1).Length;
        [XmlIgnore]
        public double Height => new Segment2D(this.P1, p2).Length;
        protected object objectData;
        [XmlIgnore]
        public object ObjectData
        {
            get => objectData;
            set { objectData = value; }
        }

        [XmlIgnore]
        public Point2D StartPoint => p0;

        /// <summary>
        /// Returns p0 like StartPoint, because the outline closes at its starting corner.
        /// </summary>
        [XmlIgnore]
        public Point2D EndPoint => p0;

        /// <summary>
        /// Perimeter as the sum of the four sides, which equals 2*(Width+Height); 14 for corners
        /// (0,0) and (4,3).
        /// </summary>
        [XmlIgnore]
        public double Length => 0 + new Segment2D(p0, this.P1).Length + new Segment2D(this.P1, p2).Length + new Segment2D(p2, this.P3).Length + new Segment2D(this.P3, p0).Length;

        /// <summary>
        /// Sums the squared side lengths; for corners (0,0) and (4,3) that is 16+9+16+9=50, not the
        /// square of the perimeter.
        /// </summary>
        [XmlIgnore]
        public double LengthSquared => 0 + new Segment2D(p0, this.P1).LengthSquared + new Segment2D(this.P1, p2).LengthSquared + new Segment2D(p2, this.P3).LengthSquared + new Segment2D(this.P3, p0).LengthSquared;



        /// <summary>
        /// Centre found as the midpoint between the midpoints of two opposite sides; corners (0,0)
        /// and (4,3) give (2,0) and (2,3), so (2,1.5).
        /// </summary>
        [XmlIgnore]
        public Point2D MidPoint
        {
            get
            {
                Segment2D side1 = new Segment2D(p0, this.P1);
                Segment2D side2 = new Segment2D(p2, this.P3);
                return new Segment2D(side1.MidPoint, side2.MidPoint).MidPoint;
            }
        }

        /// <summary>
        /// Distance from the centre to a corner, i.e. half the diagonal; 2.5 for corners (0,0) and
        /// (4,3).
        /// </summary>
        [XmlIgnore]
        public double CircleRadius
        {
            get
            {
                Segment2D segment = new Segment2D(this.MidPoint, p0);
                return segment.Length;
            }
        }

        [XmlIgnore]
        public bool IsMultiCurve => true;

        [XmlIgnore]
        public CurveType CurveType => CurveType.Rectangle;

        /// <summary>
        /// Rectangle bounding box, aligned to the axis system
        /// </summary>
        [XmlIgnore]
        public BoundingBox2D BoundingBox => new BoundingBox2D(p0, p2);
        public Rectangle2D() 
        {
            p0 = new Point2D();
            p2 = new Point2D();
        }
        /// <summary>
        /// Puts p0 at the origin and p2 at (width, height).
        /// </summary>
        public Rectangle2D(double width, double height) : this()
        {
            p0 = new Point2D();
            p2 = new Point2D(width, height);



        }



        /// <summary>
        /// The opposite corner is the offset shifted by width and height, so negative sizes place
        /// p2 left of or below p0.
        /// </summary>
        public Rectangle2D(Point2D offset, double width, double height) : this()
        {
            p0 = offset;

            p2 = p0 + new Point2D(width, height);





        }

        public Rectangle2D(double x, double y, double width, double height) : this()
        {
            p0 = new Point2D(x, y);

            p2 = p0 + new Point2D(width, height);





        }
        public Rectangle2D(Point2D p0, Point2D p2) : this()
        {
            this.p0 = p0;
            this.p2 = p2;
        }

        /// <summary>
        /// Takes only X from left and right and only Y from bottom and top, so each argument
        /// contributes a single coordinate.
        /// </summary>
        public Rectangle2D(Point2D left, Point2D right, Point2D bottom, Point2D top) : this()
        {
            p0 = new Point2D(left.X, bottom.Y);
            p2 = new Point2D(right.X, top.Y);
        }


        /// <summary>
        /// MemberwiseClone copies the fields shallowly, so the clone refers to the same ObjectData
        /// object.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Segments follow the p0, P1, p2, P3 order before SortAndOrient is applied to the path.
        /// </summary>
        public Path2D ToPath()
        {
            Path2D path = new Path2D();
            path.Curves.Add(new Segment2D(p0, this.P1));
            path.Curves.Add(new Segment2D(this.P1, p2));
            path.Curves.Add(new Segment2D(p2, this.P3));
            path.Curves.Add(new Segment2D(this.P3, p0));
            path.SortAndOrient();
            return path;
        }

        public void Reverse()
        {
        }

        /// <summary>
        /// Interprets t as a fraction of the perimeter; with corners (0,0) and (4,3), t=0.5 gives
        /// distance 7, which equals side1 plus side2, so it falls to side3 at local 0 and returns
        /// (4,3).
        /// </summary>
        public Point2D PointAt(double t)
        {
            if (t < 0 || t > 1)
            {
                throw new ArgumentException($"Parameter t must be defined in the interval [0, 1].");
            }
            else
            {
                Segment2D side1 = new Segment2D(p0, this.P1);
                Segment2D side2 = new Segment2D(this.P1, p2);
                Segment2D side3 = new Segment2D(p2, this.P3);
                Segment2D side4 = new Segment2D(this.P3, p0);
                double absoluteParam = this.Length * t;

                // Each side's branch requires the distance to be below that side's end, so a
                // zero-length side is never entered and never divides by zero.
                if (absoluteParam >= 0 && absoluteParam < side1.Length)
                {
                    return side1.PointAt(absoluteParam / side1.Length);
                }
                else
                {
                    if (absoluteParam >= side1.Length && absoluteParam < side1.Length + side2.Length)
                    {
                        return side2.PointAt((absoluteParam - side1.Length) / side2.Length);
                    }
                    else
                    {
                        if (absoluteParam >= side1.Length + side2.Length && absoluteParam < side1.Length + side2.Length + side3.Length)
                        {
                            return side3.PointAt((absoluteParam - side1.Length - side2.Length) / side3.Length);
                        }
                        else
                        {
                            if (absoluteParam >= side1.Length + side2.Length + side3.Length && absoluteParam <= this.Length)
                            {
                                // Includes t=1, which returns p0; a zero-length closing side
                                // returns a copy of p0 instead of dividing by zero.
                                return side4.Length > 0 ? side4.PointAt((absoluteParam - side1.Length - side2.Length - side3.Length) / side4.Length) : new Point2D(p0);
                            }
                            else
                            {
                                // Fallback when no interval matched.
                                return new Point2D();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same perimeter intervals as PointAt and returns the normalized direction of the
        /// side containing the distance; if no interval matches, the default vector is returned.
        /// </summary>
        public Vector2D TangentAt(double t)
        {
            if (t < 0 || t > 1)
            {
                throw new ArgumentException($"Parameter t must be defined in the interval [0, 1].");
            }
            else
            {
                Vector2D result = new Vector2D();
                Segment2D side1 = new Segment2D(p0, this.P1);
                Segment2D side2 = new Segment2D(this.P1, p2);
                Segment2D side3 = new Segment2D(p2, this.P3);
                Segment2D side4 = new Segment2D(this.P3, p0);
                double absoluteParam = this.Length * t;

                if (absoluteParam >= 0 && absoluteParam < side1.Length)
                {
                    result = side1.Direction;
                    result.Normalize();
                }
                else if (absoluteParam >= side1.Length && absoluteParam < side1.Length + side2.Length)
                {
                    result = side2.Direction;
                    result.Normalize();
                }
                else if (absoluteParam >= side1.Length + side2.Length && absoluteParam < side1.Length + side2.Length + side3.Length)
                {
                    result = side3.Direction;
                    result.Normalize();
                }
                else if (absoluteParam >= side1.Length + side2.Length + side3.Length && absoluteParam <= this.Length)
                {
                    result = side4.Direction;
                    result.Normalize();
                }

                return result;
            }
        }

        /// <summary>
        /// Comparison is done on the four-segment path form of this rectangle.
        /// </summary>
        public bool Coincide(ICurve2D curve, double precision = 1E-06)
        {
            return this.ToPath().Coincide(curve, precision);
        }

        public bool Intersect(ICurve2D curve, double precision = 1E-06)
        {
            return this.ToPath().Intersect(curve, precision);
        }

        /// <summary>
        /// Lifts both stored corners to height z and carries ObjectData over to the 3D rectangle.
        /// </summary>
        public Path3D ToPath3D(double z)
        {
            return new Path3D(new Rectangle3D(p0.ToPoint3D(z), p2.ToPoint3D(z))
            {
                ObjectData = objectData
            }, false);
        }

        public ICurve3D ToCurve3D(double z)
        {
            return new Rectangle3D(p0.ToPoint3D(z), p2.ToPoint3D(z))
            {
                ObjectData = objectData
            };
        }

        /// <summary>
        /// Same as the single-argument form, but the corners are placed through the given plane.
        /// </summary>
        public ICurve3D ToCurve3D(double z, PlanarSurface plane3D)
        {
            return new Rectangle3D(p0.ToPoint3D(z, plane3D), p2.ToPoint3D(z, plane3D))
            {
                ObjectData = objectData
            };
        }

        /// <summary>
        /// Rounds the two stored corners in place; derived corners follow automatically.
        /// </summary>
        public void Round(int d)
        {
            p0.Round(d, false);
            p2.Round(d, false);
        }

        /// <summary>
        /// A precision below 1 becomes a digit count by multiplying by 10 until it reaches 1, so
        /// 0.01 takes two steps and rounds to 2 digits; a precision of 1 or more is floored and
        /// used directly as the digit count.
        /// </summary>
        public void Round(double precision)
        {
            if (precision < 1.0)
            {
                int num = 0;
                while (precision < 1.0)
                {
                    precision *= 10.0;
                    num++;
                }

                Round(num);
            }
            else
            {
                Round((int)Math.Floor(precision));
            }
        }

        public bool IsClosed(double precision = 1E-06)
        {
            return true;
        }

        /// <summary>
        /// Reports degeneracy only when both Width and Height are below precision; a zero-width but
        /// tall rectangle is not degenerate.
        /// </summary>
        public bool IsDegenerated(double precision = 1E-06)
        {
            if (this.Width < precision && this.Height < precision)
            {
                return true;
            }

            return false;
        }

        public void Translate(Vector2D translation)
        {
            p0 += translation;
            p2 += translation;
        }

        public void Translate(Translation2D translation)
        {
            p0.TransformBy(translation.Matrix);
            p2.TransformBy(translation.Matrix);
        }

        /// <summary>
        /// Builds a homogeneous 3x3 matrix for a counterclockwise rotation by angle in radians
        /// about the origin.
        /// </summary>
        public void Rotate(double angle)
        {
            Rotation2D rotation = new Rotation2D(new double[3, 3]
            {
                { Math.Cos(angle), -1*Math.Sin(angle), 0},
                {Math.Sin(angle),Math.Cos(angle), 0  },
                {0,              0,             1  }
            });
            this.Rotate(rotation);
        }

        /// <summary>
        /// Applies the matrix to the two stored corners only; unlike TransformBy, it does not
        /// re-sort them into lower-left and upper-right.
        /// </summary>
        public void Rotate(Rotation2D rotation)
        {
            p0.TransformBy(rotation.Matrix);
            p2.TransformBy(rotation.Matrix);
        }

        public void Scale(Point2D fixedPoint, double factor)
        {
            Scale2D scale = new Scale2D(factor, fixedPoint);
            this.Scale(scale);
        }

        public void Scale(Scale2D scale)
        {
            p0.TransformBy(scale.Matrix);
            p2.TransformBy(scale.Matrix);
        }

        /// <summary>
        /// Moves both stored corners by the matrix first; mirror and rotation cases then adjust the
        /// result.
        /// </summary>
        public void TransformBy(Transformation2D transformation)
        {
            p0.TransformBy(transformation.Matrix);
            p2.TransformBy(transformation.Matrix);
            // After a mirror, the stored corners swap one coordinate so that the horizontal or
            // vertical case keeps the same diagonal pairing as before.
            if (transformation is Mirror2D)
            {
                Point2D point2D = new Point2D(p0);
                Point2D point2D2 = new Point2D(p2);
                if ((Mirror2D)transformation == Mirror2D.Horizontal)
                {
                    p0 = new Point2D(point2D.X, point2D2.Y);
                    p2 = new Point2D(point2D2.X, point2D.Y);
                }

                if ((Mirror2D)transformation == Mirror2D.Vertical)
                {
                    p0 = new Point2D(point2D2.X, point2D.Y);
                    p2 = new Point2D(point2D.X, point2D2.Y);
                }
            }

            // All other transformations end here with the moved corners as they are.
            if (!(transformation is Rotation2D))
            {
                return;
            }

            // Start values at the extremes of double so that the first comparison always replaces
            // them.
            Point2D point = new Point2D(double.MaxValue, double.MaxValue);
            Point2D point2 = new Point2D(double.MinValue, double.MinValue);
            // P1 and P3 are derived from the already rotated p0 and p2, so this scan takes the
            // extent of those four corners.
            if (p0.X < point.X)
            {
                point.X = p0.X;
            }

            if (this.P1.X < point.X)
            {
                point.X = this.P1.X;
            }

            if (p2.X < point.X)
            {
                point.X = p2.X;
            }

            if (this.P3.X < point.X)
            {
                point.X = this.P3.X;
            }

            if (p0.Y < point.Y)
            {
                point.Y = p0.Y;
            }

            if (this.P1.Y < point.Y)
            {
                point.Y = this.P1.Y;
            }

            if (p2.Y < point.Y)
            {
                point.Y = p2.Y;
            }

            if (this.P3.Y < point.Y)
            {
                point.Y = this.P3.Y;
            }

            if (p0.X > point2.X)
            {
                point2.X = p0.X;
            }

            if (this.P1.X > point2.X)
            {
                point2.X = this.P1.X;
            }

            if (p2.X > point2.X)
            {
                point2.X = p2.X;
            }

            if (this.P3.X > point2.X)
            {
                point2.X = this.P3.X;
            }

            if (p0.Y > point2.Y)
            {
                point2.Y = p0.Y;
            }

            if (this.P1.Y > point2.Y)
            {
                point2.Y = this.P1.Y;
            }

            if (p2.Y > point2.Y)
            {
                point2.Y = p2.Y;
            }

            if (this.P3.Y > point2.Y)
            {
                point2.Y = this.P3.Y;
            }

            // Stores the minimum as p0 and the maximum as p2, so after a rotation p0 is always the
            // lower-left corner and p2 the upper-right.
            p0 = (Point2D)point.Clone();
            p2 = (Point2D)point2.Clone();
        }
    }
}
