/*
 * Models a triangle in the plane as three mutable corner points that serialize to XML in P0, P1,
 * P2 order, and presents it as a closed curve. Position along the curve is measured by arc length
 * over the sides p0→p1, p1→p2, p2→p0, so PointAt and TangentAt split the perimeter into those
 * three ranges. Path-based questions such as Coincide and Intersect are handed to the
 * three-segment path built by ToPath. The transform methods call TransformBy on each corner's
 * matrix, and the 3D conversions lift each corner to a given z and carry ObjectData across.
 */
namespace ValvoNia.Cad.Geometry.Geometry2D
{
    using System;
    using System.Xml.Serialization;
    using Geometry3D;

    [Serializable,XmlRoot("Triangle2D")]
    public class Triangle2D : ICurve2D, ICloneable
    {
        protected Point2D p0;
        protected Point2D p1;
        protected Point2D p2;
        /// <summary>
        /// Attached user data that ObjectData exposes; it is left out of XML but is copied onto the
        /// Triangle3D built by ToPath3D and ToCurve3D.
        /// </summary>
        protected object objectData;

        [XmlElement("P0",Order=0)]
        public Point2D P0
        {
            get { return p0; }
            set { p0 = value; }
        }

        [XmlElement("P1",Order=1)]
        public Point2D P1
        {
            get { return p1; }
            set { p1 = value; }
        }

        [XmlElement("P2",Order=2)]
        public Point2D P2
        {
            get { return p2; }
            set { p2 = value; }
        }

        [XmlIgnore]
        public object ObjectData
        {
            set
            {
                objectData = value;
            }
            get
            {
                return objectData;
            }
        }

        [XmlIgnore]
        public Point2D StartPoint
        {
            get
            {
                return p0;
            }
        }

        /// <summary>
        /// The end point is p0, the same as StartPoint, because the curve closes back on its first
        /// corner.
        /// </summary>
        [XmlIgnore]
        public Point2D EndPoint
        {
            get
            {
                return p0;
            }
        }

        /// <summary>
        /// Perimeter, the sum of the three side lengths; for (0,0), (3,0), (3,4) it is 3 + 4 + 5 =
        /// 12.
        /// </summary>
        [XmlIgnore]
        public double Length
        {
            get
            {
                return 0.0 + new Segment2D(p0, p1).Length + new Segment2D(p1, p2).Length + new Segment2D(p2, p0).Length;
            }
        }

        /// <summary>
        /// Sum of the squared side lengths, not the square of the perimeter; the 3-4-5 triangle
        /// gives 9 + 16 + 25 = 50.
        /// </summary>
        [XmlIgnore]
        public double LengthSquared
        {
            get
            {
                return 0.0 + new Segment2D(p0, p1).LengthSquared + new Segment2D(p1, p2).LengthSquared + new Segment2D(p2, p0).LengthSquared;
            }
        }

        /// <summary>
        /// Two thirds of the way from p0 to the midpoint of p1p2 is the centroid; for (0,0), (3,0),
        /// (3,4) this gives (2, 4/3).
        /// </summary>
        [XmlIgnore]
        public Point2D MidPoint
        {
            get
            {
                Segment2D cSegment = new Segment2D(p0, new Segment2D(p1, p2).MidPoint);
                return cSegment.PointAt(2.0 / 3.0);
            }
        }

        /// <summary>
        /// Distance from the centroid computed by MidPoint to p0 only; the other two corners are
        /// not used.
        /// </summary>
        [XmlIgnore]
        public double CircleRadius
        {
            get
            {
                Segment2D cSegment = new Segment2D(MidPoint, p0);
                return cSegment.Length;
            }
        }

        [XmlIgnore]
        public bool IsMultiCurve
        {
            get
            {
                return true;
            }
        }

        [XmlIgnore]
        public CurveType CurveType
        {
            get
            {
                return CurveType.Triangle;
            }
        }

        [XmlIgnore]
        public BoundingBox2D BoundingBox
        {
            get
            {
                // Picks whole corners using the Point2D comparison operators, so the box corners
                // are always two of the triangle's own vertices; where neither earlier test holds,
                // including ties, p2 is chosen.
                Point2D cMin = null, cMax = null;

                if (p0 < p1 && p0 < p2)
                    cMin = p0;
                else if (p1 < p0 && p1 < p2)
                    cMin = p1;
                else
                    cMin = p2;

                if (p0 > p1 && p0 > p2)
                    cMax = p0;
                else if (p1 > p0 && p1 > p2)
                    cMax = p1;
                else
                    cMax = p2;

                return new BoundingBox2D(cMin, cMax);
            }
        }

        /// <summary>
        /// A parameterless constructor is what XmlSerializer needs to create the object before it
        /// sets P0, P1 and P2.
        /// </summary>
        public Triangle2D()
        {
            p0 = new Point2D();
            p1 = new Point2D();
            p2 = new Point2D();
        }

        public Triangle2D(Point2D p0, Point2D p1, Point2D p2)
            : this()
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }

        /// <summary>
        /// MemberwiseClone copies field references, so the clone shares its Point2D instances and
        /// objectData with this triangle.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        public Path2D ToPath()
        {
            Path2D cPath = new Path2D
            {
                Curves =
                {new Segment2D(p0, p1),
                new Segment2D(p1, p2),
                new Segment2D(p2, p0)}
            };

            // SortAndOrient is applied to the path before it is returned, so callers get the path
            // after that step rather than the raw p0, p1, p2 order.
            cPath.SortAndOrient();

            return cPath;
        }

        public void Reverse()
        {
            // Swaps p1 and p2 while p0 stays first, which walks the perimeter the other way; both
            // stored points are clones rather than the old instances.
            Point2D cTempPoint = (Point2D)p1.Clone();

            p1 = (Point2D)p2.Clone();
            p2 = cTempPoint;
        }

        /// <summary>
        /// t is the fraction of the perimeter walked from p0. In the 3-4-5 example, t = 0.5 gives
        /// 6, which falls on p1p2 at (6 − 3) / 4 = 0.75, giving (3, 3).
        /// </summary>
        public Point2D PointAt(double t)
        {
            if (t < 0.0 || t > 1.0) throw new ArgumentException("Parameter out of range");

            Segment2D cClipSegment = new Segment2D(p0, p1);

            double dLength = Length * t;

            if (dLength >= 0.0 && dLength < cClipSegment.Length)
            {
                return cClipSegment.PointAt(dLength / cClipSegment.Length);
            }
            else
            {
                Segment2D cTangentSegment = new Segment2D(p1, p2);
                Segment2D cPointSegment = new Segment2D(p2, p0);

                if (dLength >= cClipSegment.Length && dLength < cClipSegment.Length + cTangentSegment.Length)
                {
                    return cTangentSegment.PointAt((dLength - cClipSegment.Length) / cTangentSegment.Length);
                }
                else if (dLength >= cClipSegment.Length + cTangentSegment.Length && dLength <= Length)
                {
                    return cPointSegment.PointAt((dLength - cClipSegment.Length - cTangentSegment.Length) / cPointSegment.Length);
                }
                else
                {
                    // A default point is returned if the walked length fits none of the three
                    // ranges.
                    return new Point2D();
                }
            }
        }

        /// <summary>
        /// Uses the same perimeter ranges as PointAt, but returns the unit direction of the side
        /// the point falls on, so the tangent jumps at each corner.
        /// </summary>
        public Vector2D TangentAt(double t)
        {
            if (t < 0.0 || t > 1.0) throw new ArgumentException("Parameter out of range");
            
            Vector2D cDirection = new Vector2D();

            Segment2D cClipSegment = new Segment2D(p0, p1);

            double dLength = Length * t;

            if (dLength >= 0.0 && dLength < cClipSegment.Length)
            {
                cDirection = cClipSegment.Direction;
                cDirection.Normalize();
            }
            else
            {
                Segment2D cTangentSegment = new Segment2D(p1, p2);
                Segment2D cPointSegment = new Segment2D(p2, p0);

                if (dLength >= cClipSegment.Length && dLength < cClipSegment.Length + cTangentSegment.Length)
                {
                    cDirection = cTangentSegment.Direction;
                    cDirection.Normalize();
                }
                else if (dLength >= cClipSegment.Length + cTangentSegment.Length && dLength <= Length)
                {
                    cDirection = cPointSegment.Direction;
                    cDirection.Normalize();
                }
            }

            // Stays a default vector when no side's range matches.
            return cDirection;
        }

        public bool Coincide(ICurve2D curve, double precision = 1E-06)
        {
            return ToPath().Coincide(curve, precision);
        }

        public bool Intersect(ICurve2D curve, double precision = 1E-06)
        {
            return ToPath().Intersect(curve, precision);
        }

        public Path3D ToPath3D(double z)
        {
            return new Path3D(new Triangle3D(p0.ToPoint3D(z), p1.ToPoint3D(z), p2.ToPoint3D(z)) { ObjectData = objectData }, false);
        }

        public ICurve3D ToCurve3D(double z)
        {
            return new Triangle3D(p0.ToPoint3D(z), p1.ToPoint3D(z), p2.ToPoint3D(z)) { ObjectData = objectData };
        }

        public ICurve3D ToCurve3D(double z, PlanarSurface plane3D)
        {
            return new Triangle3D(p0.ToPoint3D(z, plane3D), p1.ToPoint3D(z, plane3D), p2.ToPoint3D(z, plane3D)) { ObjectData = objectData };
        }

        /// <summary>
        /// Rounds each corner to d digits, passing false as the second argument to Point2D.Round.
        /// </summary>
        public void Round(int d)
        {
            p0.Round(d, false);
            p1.Round(d, false);
            p2.Round(d, false);
        }

        /// <summary>
        /// A precision below 1 is turned into a digit count by multiplying by ten until it reaches
        /// 1, so 0.1 becomes one digit. Otherwise the floored value is used directly as the count,
        /// so 3.7 becomes 3.
        /// </summary>
        public void Round(double precision)
        {
            if (precision < 1.0)
            {
                int d = 0;

                while (precision < 1.0)
                {
                    precision *= 10.0;
                    d++;
                }

                Round(d);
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
        /// Counts as degenerate only when all three corners coincide within precision; three
        /// distinct collinear corners do not count.
        /// </summary>
        public bool IsDegenerated(double precision = 1E-06)
        {
            return p0.Equals(p1, precision)
                && p1.Equals(p2, precision);
        }

        public void Translate(Vector2D translation)
        {
            // The vector is cast to a point so it can be added to each corner with the Point2D +
            // operator.
            p0 += (Point2D)translation;
            p1 += (Point2D)translation;
            p2 += (Point2D)translation;
        }

        public void Translate(Translation2D translation)
        {
            p0.TransformBy(translation.Matrix);
            p1.TransformBy(translation.Matrix);
            p2.TransformBy(translation.Matrix);
        }

        /// <summary>
        /// Builds a homogeneous counter-clockwise rotation about the origin by angle in radians,
        /// since Math.Sin and Math.Cos take radians.
        /// </summary>
        public void Rotate(double angle)
        {
            double[,] matrix = new double[,]
            {
                {Math.Cos(angle), -1 * Math.Sin(angle), 0},
                {Math.Sin(angle), Math.Cos(angle), 0},
                {0,0,1}
            };

            Rotation2D cRotation = new Rotation2D(matrix);

            Rotate(cRotation);
        }

        public void Rotate(Rotation2D rotation)
        {
            p0.TransformBy(rotation.Matrix);
            p1.TransformBy(rotation.Matrix);
            p2.TransformBy(rotation.Matrix);
        }

        /// <summary>
        /// The factor is applied about fixedPoint through a Scale2D matrix, not about the origin.
        /// </summary>
        public void Scale(Point2D fixedPoint, double factor)
        {
            Scale2D cScale = new Scale2D(factor, fixedPoint);

            Scale(cScale);
        }

        public void Scale(Scale2D scale)
        {
            p0.TransformBy(scale.Matrix);
            p1.TransformBy(scale.Matrix);
            p2.TransformBy(scale.Matrix);
        }

        public void TransformBy(Transformation2D transformation)
        {
            p0.TransformBy(transformation.Matrix);
            p1.TransformBy(transformation.Matrix);
            p2.TransformBy(transformation.Matrix);
        }
    }
}
