/*
 * Represents a straight 2D segment between two points and provides its geometry: derived
 * quantities, in-place transformations, conversion to paths and 3D curves, and intersection tests
 * against segments, arcs and circles. Most calculations read the two endpoint fields directly, and
 * the transformation methods change those same endpoints, so derived properties such as Direction,
 * Normal and BoundingBox are recomputed on every read. The segment–segment Intersection classifies
 * a pair as Disjoint, Parallel, Coincide or UniquePoint. Coincide, Intersect and Coincidence all
 * rely on it, while the arc test calls it once for each chord of a polygonized arc.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// A segment from p0 to p1. Only P0 and P1 are written to XML; the StartPoint and EndPoint
    /// aliases and all derived values are marked XmlIgnore so each endpoint is serialized exactly
    /// once.
    /// </summary>
    [Serializable]
    [XmlRoot("Segment2D")]
    public class Segment2D : ICurve2D, ICloneable
    {
        /// <summary>
        /// Start point. It is shared with StartPoint and the indexer, and every transformation
        /// changes it.
        /// </summary>
        protected Point2D p0;
        /// <summary>
        /// End point, shared with EndPoint. The segment's orientation runs from p0 to p1, which
        /// fixes the signs of Direction, Normal and Offset.
        /// </summary>
        protected Point2D p1;
        /// <summary>
        /// Arbitrary payload attached by callers. Clone, ToPath3D and both ToCurve3D overloads pass
        /// the same reference on to the new object, and it is never serialized.
        /// </summary>
        protected object objectData;

        /// <summary>
        /// Serialized alias of the start point. Order 0 keeps P0 ahead of P1 in the XML.
        /// </summary>
        [XmlElement("P0", Order = 0)]
        public Point2D P0
        {
            get
            {
                return p0;
            }
            set
            {
                p0 = value;
            }
        }

        [XmlElement("P1", Order = 1)]
        public Point2D P1
        {
            get
            {
                return p1;
            }
            set
            {
                p1 = value;
            }
        }

        /// <summary>
        /// Unit vector from p0 toward p1, computed as the vector difference and then normalized on
        /// each read.
        /// </summary>
        [XmlIgnore]
        public Vector2D Direction
        {
            get
            {
                Vector2D direction = new Vector2D(p1) - new Vector2D(p0);
                direction.Normalize();
                return direction;
            }
        }

        /// <summary>
        /// Left-hand perpendicular (-dy, dx) of p1 − p0. It is not normalized, so its length equals
        /// the segment length. For (0,0)-(2,0) it gives (0,2).
        /// </summary>
        [XmlIgnore]
        public Vector2D Normal
        {
            get
            {
                return new Vector2D((p1 - p0).Y * -1, (p1 - p0).X);
            }
        }

        /// <summary>
        /// Caller-defined data. Equality and serialization ignore it.
        /// </summary>
        [XmlIgnore]
        public object ObjectData
        {
            get
            {
                return objectData;
            }
            set
            {
                objectData = value;
            }
        }

        /// <summary>
        /// Same field as P0, exposed under the curve interface's name. Setting it replaces the
        /// start point.
        /// </summary>
        [XmlIgnore]
        public Point2D StartPoint
        {
            get
            {
                return p0;
            }
            set
            {
                p0 = value;
            }
        }

        [XmlIgnore]
        public Point2D EndPoint
        {
            get
            {
                return p1;
            }
            set
            {
                p1 = value;
            }
        }

        /// <summary>
        /// Computed through the implicit conversion to Vector2D, that is, the length of p1 − p0.
        /// </summary>
        [XmlIgnore]
        public double Length
        {
            get
            {
                return ((Vector2D)this).Length;
            }
        }

        [XmlIgnore]
        public double LengthSquared
        {
            get
            {
                return ((Vector2D)this).LengthSquared;
            }
        }

        [XmlIgnore]
        public Point2D MidPoint
        {
            get
            {
                return (p0 + p1) / 2.0;
            }
        }

        /// <summary>
        /// Half the length, which is the radius of the circle that has this segment as its
        /// diameter.
        /// </summary>
        [XmlIgnore]
        public double CircleRadius
        {
            get
            {
                return Length / 2;
            }
        }

        [XmlIgnore]
        public bool IsMultiCurve
        {
            get
            {
                return false;
            }
        }

        [XmlIgnore]
        public CurveType CurveType
        {
            get
            {
                return Geometry.CurveType.Segment;
            }
        }

        /// <summary>
        /// Axis-aligned box whose corners are formed from the smaller and larger coordinate on each
        /// axis, chosen by comparing the endpoints.
        /// </summary>
        [XmlIgnore]
        public BoundingBox2D BoundingBox
        {
            get
            {
                // For example, p0 (3,1) and p1 (1,4) fail the X test and pass the Y test, which
                // gives corners (1,1) and (3,4).
                if (p0.X < p1.X)
                {
                    if (p0.Y < p1.Y)
                    {
                        return new BoundingBox2D(p0, p1);
                    }
                    else
                    {
                        return new BoundingBox2D(new Point2D(p0.X, p1.Y), new Point2D(p1.X, p0.Y));
                    }
                }
                else
                {
                    if (p0.Y < p1.Y)
                    {
                        return new BoundingBox2D(new Point2D(p1.X, p0.Y), new Point2D(p0.X, p1.Y));
                    }
                    else
                    {
                        return new BoundingBox2D(p1, p0);
                    }
                }
            }
        }

        /// <summary>
        /// Starts both endpoints as new default points, so a segment built without arguments still
        /// has non-null endpoints.
        /// </summary>
        public Segment2D()
        {
            p0 = new Point2D();
            p1 = new Point2D();
        }

        /// <summary>
        /// Each overload first runs the parameterless constructor and then overwrites both
        /// endpoints with the given values.
        /// </summary>
        public Segment2D(Point2D p0, Point2D p1)
            : this()
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        public Segment2D(Point p0, Point p1)
            : this()
        {
            this.p0 = new Point2D(p0.X, p0.Y);
            this.p1 = new Point2D(p1.X, p1.Y);
        }

        public Segment2D(PointF p0, PointF p1)
            : this()
        {
            this.p0 = new Point2D(p0.X, p0.Y);
            this.p1 = new Point2D(p1.X, p1.Y);
        }

        public Segment2D(double x0, double y0, double x1, double y1)
            : this()
        {
            p0 = new Point2D(x0, y0);
            p1 = new Point2D(x1, y1);
        }

        #region ICloneable Members

        /// <summary>
        /// Builds a new segment from clones of both endpoints. ObjectData is assigned by reference,
        /// so the clone and the original share the same payload.
        /// </summary>
        public virtual object Clone()
        {
            Segment2D clone = new Segment2D();

            clone.P0 = (Point2D)p0.Clone();
            clone.P1 = (Point2D)p1.Clone();

            // The clone's ObjectData is already null by default, so skipping the assignment when
            // the payload is null leaves the same result.
            if (ObjectData != null)
                clone.ObjectData = ObjectData;

            return clone;
        }

        #endregion

        #region Indexers
        /// <summary>
        /// Index modulo 2 selects the endpoint: even values return p0 and odd values return p1. A
        /// negative odd index yields −1 in C#, which falls to default and also returns p1. For
        /// example, 3 returns p1, −2 returns p0 and −1 returns p1.
        /// </summary>
        [XmlIgnore]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Maybe this indexer will be used in the future")]
        public Point2D this[int index]
        {
            get
            {
                switch (index % 2)
                {
                    case 0:
                        return p0;
                    case 1:
                        return p1;
                    default:
                        return p1;
                }
            }
        }
        #endregion

        /// <summary>
        /// Converts the segment to its displacement vector p1 − p0. Length and LengthSquared use
        /// this conversion.
        /// </summary>
        public static implicit operator Vector2D(Segment2D segment)
        {
            return new Vector2D(segment.P1 - segment.P0);
        }

        /// <summary>
        /// Two null references compare equal and a single null compares unequal. Otherwise the
        /// comparison falls to Equals with a 1e-06 tolerance, which also accepts reversed
        /// endpoints.
        /// </summary>
        public static bool operator ==(Segment2D left, Segment2D right)
        {
            if ((object)left == null)
            {
                if ((object)right == null)
                    return true;
            }

            if ((object)left == null)
                return false;

            if ((object)right == null)
                return false;

            return left.Equals(right, 1e-06);
        }

        public static bool operator !=(Segment2D left, Segment2D right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Wraps this same instance, not a copy, as the only curve of a new Path2D.
        /// </summary>
        public Path2D ToPath()
        {
            Path2D path = new Path2D(true);
            path.Curves.Add(this);
            return path;
        }

        /// <summary>
        /// Swaps the endpoints through clones, which flips Direction, Normal and the sides used by
        /// Offset.
        /// </summary>
        public void Reverse()
        {
            Object temp = p1.Clone();

            P1 = (Point2D)p0.Clone();
            P0 = (Point2D)temp;
        }

        /// <summary>
        /// Linear interpolation from p0: the point lies at t × Length along the unit direction.
        /// Values of t outside [0,1] throw, and a zero-length segment returns a copy of p0 for any
        /// valid t.
        /// </summary>
        public Point2D PointAt(double t)
        {
            if ((t < 0) || (t > 1))
            {
                throw new ArgumentException(@"Parameter t must be in the range [0,1]");
            }

            Point2D pt = (Point2D)p0.Clone();

            // For (0,0)-(4,0) and t = 0.25, the start point moves 0.25 × 4 = 1 along (1,0) and
            // gives (1,0).
            if (Length > 0)
            {
                Vector2D dir = Direction;
                dir.Normalize();
                pt = pt + ((Point2D)(dir * (t * Length)));
            }

            return pt;
        }

        /// <summary>
        /// A straight segment has the same tangent everywhere, so t is not used and the result is
        /// always the unit direction from p0 to p1.
        /// </summary>
        public Vector2D TangentAt(double t)
        {
            Vector2D direction = Direction;
            direction.Normalize();
            return direction;
        }

        /// <summary>
        /// True only for another Segment2D whose Intersection result is Coincide. Curves of any
        /// other type give false.
        /// </summary>
        public bool Coincide(ICurve2D curve, double precision = 1e-06)
        {
            if (curve is Segment2D)
            {
                Point2D p;
                if (Intersection(this, (Segment2D)curve, out p, precision) == SegmentIntersectionType.Coincide)
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// For another segment, only a single crossing point counts. Parallel and Coincide results
        /// return false.
        /// </summary>
        public bool Intersect(ICurve2D curve, double precision = 1e-06)
        {
            if (curve is Segment2D)
            {
                Point2D p;

                if (Intersection(this, (Segment2D)curve, out p, precision) == SegmentIntersectionType.UniquePoint)
                    return true;

                return false;
            }

            // Circles, arcs and other curves are tested by their own Intersect method with a fixed
            // 1e-06 tolerance instead of the precision argument.
            if (curve is Circle2D)
                return ((Circle2D)curve).Intersect(this, 1e-06);

            if (curve is Arc2D)
                return ((Arc2D)curve).Intersect(this, 1e-06);

            return curve.Intersect(this, 1e-06);
        }

        /// <summary>
        /// Lifts both endpoints to height z and wraps the resulting 3D segment, carrying the same
        /// payload, in a new Path3D.
        /// </summary>
        public Path3D ToPath3D(double z)
        {
            Path3D path = new Path3D(new Segment3D(p0.ToPoint3D(z), p1.ToPoint3D(z))
            {
                ObjectData = objectData
            }, true);

            return path;
        }

        public ICurve3D ToCurve3D(double z)
        {
            Segment3D segment = new Segment3D(p0.ToPoint3D(z), p1.ToPoint3D(z));
            segment.ObjectData = objectData;

            return segment;
        }

        /// <summary>
        /// Lifts the segment to height z in the plane's local coordinates and then maps it into
        /// global coordinates using the plane's local-to-global transformation.
        /// </summary>
        public ICurve3D ToCurve3D(double z, PlanarSurface plane3D)
        {
            Transformation3D convertFrom = plane3D.CS.FromLocalToGlobal();

            double zCoordinate = z;

            // When the plane's Z axis matches a negative world axis within 0.001, the height is
            // negated before the points are transformed.
            if (Vector3D.AreCoincident(plane3D.CS.AxisZ, Vector3D.NegativeAxisX, 0.001) ||
                Vector3D.AreCoincident(plane3D.CS.AxisZ, Vector3D.NegativeAxisY, 0.001) ||
                Vector3D.AreCoincident(plane3D.CS.AxisZ, Vector3D.NegativeAxisZ, 0.001))
            {
                zCoordinate = zCoordinate * -1;
            }

            // Both endpoints are lifted, cloned and transformed separately, and the results are
            // stored in locals that shadow the fields, so this segment keeps its own endpoints.
            Point3D p0 = (Point3D)this.p0.ToPoint3D(zCoordinate).Clone();
            p0.TransformBy(convertFrom.Matrix);
            Point3D p1 = (Point3D)this.p1.ToPoint3D(zCoordinate).Clone();
            p1.TransformBy(convertFrom.Matrix);

            Segment3D segment = new Segment3D(p0, p1);
            segment.ObjectData = objectData;

            return segment;
        }

        /// <summary>
        /// Rounds both endpoints in place to d decimal digits. The false flag is passed straight to
        /// Point2D.Round.
        /// </summary>
        public void Round(int d)
        {
            p0.Round(d, false);
            p1.Round(d, false);
        }

        /// <summary>
        /// Converts a tolerance into a digit count. A precision of 1 or more is floored and used
        /// directly as the digit count, so 2.5 becomes Round(2).
        /// </summary>
        public void Round(double precision)
        {
            if (precision >= 1)
            {
                Round((int)Math.Floor(precision));
                return;
            }

            // e.g. precision is 0.000001
            int digits = 0;
            // Counts how many multiplications by 10 bring the precision up to at least 1. For
            // 0.001 that is 0.01, then 0.1, then 1, so three digits. The loop ends only for a
            // positive precision, because zero or a negative value never reaches 1.
            while (precision < 1)
            {
                digits++;
                precision = precision * 10;
            }

            Round(digits);
        }

        /// <summary>
        /// A segment is treated as closed when its endpoints coincide within the given precision.
        /// This is the same test IsDegenerated uses.
        /// </summary>
        public bool IsClosed(double precision = 1e-06)
        {
            return (p0.Equals(p1, precision));
        }

        public bool IsDegenerated(double precision = 1e-06)
        {
            return (p0.Equals(p1, precision));
        }

        /// <summary>
        /// Adds the vector to both endpoints as a Point2D. The other Translate overload applies the
        /// translation's matrix instead.
        /// </summary>
        public void Translate(Vector2D translation)
        {
            p0 = p0 + (Point2D)translation;
            p1 = p1 + (Point2D)translation;
        }

        public void Translate(Translation2D translation)
        {
            p0.TransformBy(translation.Matrix);
            p1.TransformBy(translation.Matrix);
        }

        /// <summary>
        /// Builds the standard homogeneous rotation matrix for an angle in radians and rotates both
        /// endpoints about the origin, not about the segment's midpoint.
        /// </summary>
        public void Rotate(double angle)
        {
            Rotation2D rotation = new Rotation2D(new double[,] {  { Math.Cos(angle), -1 * Math.Sin(angle), 0 }, 
                                                                  { Math.Sin(angle),  Math.Cos(angle), 0 },
                                                                  { 0,  0, 1 } });
            Rotate(rotation);
        }

        public void Rotate(Rotation2D rotation)
        {
            p0.TransformBy(rotation.Matrix);
            p1.TransformBy(rotation.Matrix);
        }

        /// <summary>
        /// Scales both endpoints by factor about fixedPoint, so fixedPoint itself stays where it
        /// is.
        /// </summary>
        public void Scale(Point2D fixedPoint, double factor)
        {
            Scale2D scale = new Scale2D(factor, fixedPoint);
            Scale(scale);
        }

        public void Scale(Scale2D scale)
        {
            p0.TransformBy(scale.Matrix);
            p1.TransformBy(scale.Matrix);
        }

        public void TransformBy(Transformation2D transformation)
        {
            p0.TransformBy(transformation.Matrix);
            p1.TransformBy(transformation.Matrix);
        }

        /// <summary>
        /// Orientation-independent comparison: endpoints may match directly or crosswise, each
        /// within precision. For example, (0,0)-(1,0) equals (1,0)-(0,0).
        /// </summary>
        public bool Equals(Segment2D other, double precision = 1e-06)
        {
            if ((object)this == null)
            {
                if ((object)other == null)
                    return true;
            }

            if ((object)this == null)
                return false;

            if ((object)other == null)
                return false;

            // Same orientation: P0 matches P0 and P1 matches P1.
            if (P0.Equals(other.P0, precision) && P1.Equals(other.P1, precision))
                return true;

            // Opposite orientation: each endpoint matches the other segment's opposite endpoint.
            if (P0.Equals(other.P1, precision) && P1.Equals(other.P0, precision))
                return true;

            return false;
        }

        /// <summary>
        /// Delegates to the == operator, so object equality uses the 1e-06 tolerance and ignores
        /// orientation.
        /// </summary>
        public override bool Equals(Object other)
        {
            return other is Segment2D && this == (Segment2D)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override String ToString()
        {
            return p0.ToString() + @"-" + p1.ToString();
        }

        /// <summary>
        /// Returns a new parallel segment shifted by amount along the unit left normal and leaves
        /// this segment unchanged. For (0,0)-(2,0) and amount 1 the result is (0,1)-(2,1). A
        /// negative amount shifts to the right.
        /// </summary>
        public Segment2D Offset(double amount)
        {
            Vector2D vOffset = ((Vector2D)this.Normal.Clone());
            vOffset.Normalize();
            vOffset *= amount;

            Point2D p0 = new Point2D(this.p0.X + vOffset.X, this.p0.Y + vOffset.Y);
            Point2D p1 = new Point2D(this.p1.X + vOffset.X, this.p1.Y + vOffset.Y);
            return new Segment2D(p0, p1);
        }

        /// <summary>
        /// Negative amounts shorten the segment at that end. Direction is read once before either
        /// endpoint moves, so both moves use the original direction.
        /// </summary>
        public void ExtendBy(double atStart, double atEnd)
        {
            // Each endpoint is moved outward along the segment direction by its amount.
            Vector2D dir = Direction;
            // Moving the start point against the direction lengthens the segment at that end. For
            // (0,0)-(2,0) with atStart 1 and atEnd 1, the result is (-1,0)-(3,0).
            p0 = p0 + (Point2D)(dir * -atStart);
            p1 = p1 + (Point2D)(dir * atEnd);
        }

        /// <summary>
        /// Translates only the start point along the unit direction. A positive amount moves it
        /// toward the end point and shortens the segment.
        /// </summary>
        public void MoveStartPoint(double amount)
        {
            StartPoint.TransformBy(new Translation2D(Direction * amount).Matrix);
        }

        /// <summary>
        /// Moves the whole segment along its own direction, so its length and orientation stay the
        /// same.
        /// </summary>
        public void MoveMidPoint(double amount)
        {
            Translate(Direction * amount);
        }

        /// <summary>
        /// Translates only the end point along the unit direction. A positive amount moves it away
        /// from the start point and lengthens the segment.
        /// </summary>
        public void MoveEndPoint(double amount)
        {
            EndPoint.TransformBy(new Translation2D(Direction * amount).Matrix);
        }

        #region Intersection Opertators
        /// <summary>
        /// Classifies two segments with the parametric line-intersection method. When the segments
        /// overlap, it uses endpoint-on-segment checks and direction tests to report Coincide.
        /// Otherwise it computes a crossing point and accepts it within a small tolerance band. The
        /// out point is set only for UniquePoint and otherwise stays a new default point.
        /// </summary>
        public static SegmentIntersectionType Intersection(Segment2D s1, Segment2D s2, out Point2D p, double precision = 1e-06)
        {
            p = new Point2D();

            // a is the cross product of the two direction vectors (zero when the segments are
            // parallel). c and d are the cross products of (s2.P0 − s1.P0) with s2's and s1's
            // directions, so t1 = c/a and t2 = d/a are the crossing parameters along s1 and s2.
            double a = (s1.P1.X - s1.P0.X) * (s2.P1.Y - s2.P0.Y) - (s1.P1.Y - s1.P0.Y) * (s2.P1.X - s2.P0.X);
            double c = (s1.P0.Y - s2.P0.Y) * (s2.P1.X - s2.P0.X) - (s1.P0.X - s2.P0.X) * (s2.P1.Y - s2.P0.Y);
            double d = (s1.P0.Y - s2.P0.Y) * (s1.P1.X - s1.P0.X) - (s1.P0.X - s2.P0.X) * (s1.P1.Y - s1.P0.Y);

            // Each branch below changes the result only when it finds overlap. Any case left
            // Disjoint falls through to the crossing-point calculation.
            SegmentIntersectionType result = SegmentIntersectionType.Disjoint;

            // Parallel lines with s1's start off s2's line. The result is Coincide if both of s1's
            // endpoints still test as lying on s2, and Parallel otherwise.
            if (Math.Abs(a) < precision && Math.Abs(c) > precision)
            {
                if (s1.StartPoint.IsOn(s2, precision) && s1.EndPoint.IsOn(s2, precision))
                    result = SegmentIntersectionType.Coincide;
                else
                    result = SegmentIntersectionType.Parallel;
            }
            else if (s1.StartPoint.IsOn(s2, precision) || s1.EndPoint.IsOn(s2, precision))
            {
                // s1 lies entirely on s2, so it is reported as overlapping.
                if (s1.StartPoint.IsOn(s2, precision) && s1.EndPoint.IsOn(s2, precision))
                {
                    result = SegmentIntersectionType.Coincide;
                }
                else if (s1.StartPoint.IsOn(s2, precision))
                {
                    // When the segments share an endpoint, both direction vectors are oriented
                    // away from that point. Coincide then requires them to be colinear within 0.05
                    // and not opposite. Segments that only continue each other in a straight line
                    // stay Disjoint.
                    if (s1.StartPoint.Equals(s2.StartPoint, precision))
                    {
                        Vector2D v1 = new Vector2D(s1);
                        Vector2D v2 = new Vector2D(s2);

                        if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                            result = SegmentIntersectionType.Coincide;
                    }
                    else if (s1.StartPoint.Equals(s2.EndPoint, precision))
                    {
                        Vector2D v1 = new Vector2D(s1);
                        Vector2D v2 = new Vector2D(s2);
                        v2.Reverse();

                        if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                            result = SegmentIntersectionType.Coincide;
                    }
                    else
                    {
                        Vector2D v1 = new Vector2D(s1);
                        Vector2D v2 = new Vector2D(s2);

                        // s1's start lies inside s2 but not at an endpoint. Colinear directions
                        // mean overlap, while a perpendicular touch, for example, stays Disjoint
                        // and is handled by the crossing step.
                        if (Vector2D.AreColinear(v1, v2, 0.05))
                            result = SegmentIntersectionType.Coincide;
                    }
                }
                else if (s1.EndPoint.Equals(s2.EndPoint, precision))
                {
                    Vector2D v1 = new Vector2D(s1);
                    v1.Reverse();
                    Vector2D v2 = new Vector2D(s2);
                    v2.Reverse();

                    if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                        result = SegmentIntersectionType.Coincide;
                }
                else if (s1.EndPoint.Equals(s2.StartPoint, precision))
                {
                    Vector2D v1 = new Vector2D(s1);
                    v1.Reverse();
                    Vector2D v2 = new Vector2D(s2);

                    if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                        result = SegmentIntersectionType.Coincide;
                }
                else
                {
                    // s1's end lies inside s2 but not at an endpoint, so a colinear direction is
                    // enough for overlap.
                    Vector2D v1 = new Vector2D(s1);
                    Vector2D v2 = new Vector2D(s2);

                    if (Vector2D.AreColinear(v1, v2, 0.05))
                        result = SegmentIntersectionType.Coincide;
                }
            }
            else if (s2.StartPoint.IsOn(s1, precision) || s2.EndPoint.IsOn(s1, precision))
            {
                // The same tests with the roles swapped, for when s2's endpoints touch s1 and s1's
                // endpoints do not touch s2.
                if (s2.StartPoint.IsOn(s1, precision) && s2.EndPoint.IsOn(s1, precision))
                {
                    result = SegmentIntersectionType.Coincide;
                }
                else if (s2.StartPoint.IsOn(s1, precision))
                {
                    if (s2.StartPoint.Equals(s1.StartPoint, precision))
                    {
                        Vector2D v1 = new Vector2D(s1);
                        Vector2D v2 = new Vector2D(s2);

                        if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                            result = SegmentIntersectionType.Coincide;
                    }
                    else if (s2.StartPoint.Equals(s1.EndPoint, precision))
                    {
                        Vector2D v1 = new Vector2D(s1);
                        v1.Reverse();
                        Vector2D v2 = new Vector2D(s2);

                        if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                            result = SegmentIntersectionType.Coincide;
                    }
                    else
                    {
                        Vector2D v1 = new Vector2D(s1);
                        Vector2D v2 = new Vector2D(s2);

                        if (Vector2D.AreColinear(v1, v2, 0.05))
                            result = SegmentIntersectionType.Coincide;
                    }
                }
                else if (s2.EndPoint.Equals(s1.EndPoint, precision))
                {
                    Vector2D v1 = new Vector2D(s1);
                    v1.Reverse();
                    Vector2D v2 = new Vector2D(s2);
                    v2.Reverse();

                    if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                        result = SegmentIntersectionType.Coincide;
                }
                else if (s2.EndPoint.Equals(s1.StartPoint, precision))
                {
                    Vector2D v1 = new Vector2D(s1);
                    Vector2D v2 = new Vector2D(s2);
                    v2.Reverse();

                    if (Vector2D.AreColinear(v1, v2, 0.05) && !Vector2D.AreOpposite(v1, v2, 0.0001))
                        result = SegmentIntersectionType.Coincide;
                }
                else
                {
                    Vector2D v1 = new Vector2D(s1);
                    Vector2D v2 = new Vector2D(s2);

                    if (Vector2D.AreColinear(v1, v2, 0.05))
                        result = SegmentIntersectionType.Coincide;
                }
            }

            // No overlap was found, so the method looks for a single crossing point. Nearly
            // parallel pairs with |a| ≤ precision stay Disjoint here.
            if (result == SegmentIntersectionType.Disjoint)
            {
                if (Math.Abs(a) > precision)
                {
                    // For s1 (0,0)-(2,0) and s2 (1,-1)-(1,1): a = 4, c = 2 and d = 2, so t1 = t2 =
                    // 0.5 and the crossing is (1,0).
                    double t1 = c / a;
                    double t2 = d / a;

                    // The parameters may fall up to 0.1 outside [0,1] on either side, so crossings
                    // just beyond an endpoint still get the on-segment checks below.
                    bool between1 = t1 >= -0.1 && t1 <= 1.10;
                    bool between2 = t2 >= -0.1 && t2 <= 1.10;

                    // The candidate point is always computed from s1's parameter.
                    Point2D p0 = new Point2D();
                    p0.X = s1.P0.X + t1 * (s1.P1.X - s1.P0.X);
                    p0.Y = s1.P0.Y + t1 * (s1.P1.Y - s1.P0.Y);

                    if (between1 && between2)
                    {
                        // Accepted when the candidate lies on both segments within precision.
                        if (p0.IsOn(s1, precision) && p0.IsOn(s2, precision))
                        {
                            p = new Point2D(p0);
                            return (SegmentIntersectionType.UniquePoint);
                        }
                        else
                        {
                            // Looser acceptance: the candidate is on one segment within precision
                            // and on the other within 0.5.
                            if (p0.IsOn(s1, precision) && p0.IsOn(s2, 0.5) ||
                                p0.IsOn(s1, 0.5) && p0.IsOn(s2, precision))
                            {
                                p = new Point2D(p0);
                                return (SegmentIntersectionType.UniquePoint);
                            }
                        }
                    }
                    else if ((between1 && p0.IsOn(s2, precision) || between2 && p0.IsOn(s1, precision)) &&
                            (between1 && (Point2D.Distance(p0, s1.StartPoint, 8) < precision ||
                            Point2D.Distance(p0, s1.EndPoint, 8) < precision) ||
                            between2 && (Point2D.Distance(p0, s2.StartPoint, 8) < precision ||
                            Point2D.Distance(p0, s2.EndPoint, 8) < precision)))
                    {
                        // Reached when only one parameter is in the band: the candidate must lie
                        // on the other segment and lie within precision of an endpoint of a
                        // segment whose parameter is in the band.
                        p = new Point2D(p0);
                        return (SegmentIntersectionType.UniquePoint);
                    }
                }
            }

            return (result);
        }

        /// <summary>
        /// Intersects the full circle of the arc with the infinite line through s, keeps the points
        /// that lie on s, and then checks each kept point against the arc's polygonized chords to
        /// confirm it lies on the arc. On early Disjoint returns pts is null, but on the final
        /// Disjoint returns it is an empty list, so callers must handle both.
        /// </summary>
        public static ArcSegmentIntersectionType Intersection(Segment2D s, Arc2D arc, out List<Point2D> pts, double tolerance = 0.001)
        {
            pts = new List<Point2D>();
            List<Point2D> ptsCircle = new List<Point2D>();
            List<Point2D> ptsValid = new List<Point2D>();

            Line2D line = new Line2D(s);
            CircleLineIntersectionType result;
            // Only one or two line–circle points can continue. Any other result returns null and
            // Disjoint.
            result = Circle2D.Intersection(new Circle2D(arc.Center, arc.Radius), line, out ptsCircle);
            if (result != CircleLineIntersectionType.UniquePoint && result != CircleLineIntersectionType.TwoPoints)
            {
                pts = null;
                return ArcSegmentIntersectionType.Disjoint;
            }

            if (ptsCircle != null && ptsCircle.Count > 0)
            {
                // Points on the infinite line are kept only if they lie on the segment within
                // 1e-2.
                foreach (Point2D curPT in ptsCircle)
                    if (curPT.IsOn(s, 1e-2))
                        ptsValid.Add(curPT);
            }
            else
            {
                pts = null;
                return (ArcSegmentIntersectionType.Disjoint);
            }

            if (ptsValid.Count > 0)
            {
                // A clone of the arc's path is polygonized with the given tolerance, so the
                // original arc's path is not changed.
                Path2D pathArc = (Path2D)arc.ToPath().Clone();
                pathArc.Polygonize(tolerance);

                if (pathArc.Curves != null && pathArc.Curves.Count > 0)
                {
                    for (int i = 0; i < pathArc.Curves.Count; ++i)
                    {
                        Point2D p0 = null;
                        // Each chord is tested with the segment–segment Intersection at its
                        // default precision. Only a single crossing point counts.
                        if (Intersection(s, (Segment2D)pathArc.Curves[i], out p0) == SegmentIntersectionType.UniquePoint)
                        {
                            // Circle points are added for a chord hit only when no point has been
                            // added yet or the last one added differs from this hit.
                            if (pts.Count == 0 || (pts.Count > 0 && pts[pts.Count - 1] != p0))
                            {
                                foreach (Point2D pTemp in ptsValid)
                                {
                                    // An exact circle point is kept if it lies within 0.1 of the
                                    // chord crossing, so the results come from the circle and not
                                    // from the polygon.
                                    if (Point2D.Distance(pTemp, p0, 8) < 1e-1)
                                        pts.Add(pTemp);
                                }
                            }
                        }
                    }
                }

                // The count of confirmed points decides between TwoPoints and OnePoint.
                if (pts.Count > 1)
                    return ArcSegmentIntersectionType.TwoPoints;
                else if (pts.Count == 1)
                    return ArcSegmentIntersectionType.OnePoint;

                return ArcSegmentIntersectionType.Disjoint;
            }

            return ArcSegmentIntersectionType.Disjoint;
        }

        /// <summary>
        /// Like the arc version but against the whole circle, so no chord check is needed. On every
        /// Disjoint return, including the last one, pts is null.
        /// </summary>
        public static ArcSegmentIntersectionType Intersection(Segment2D s, Circle2D circle, out List<Point2D> pts, double tolerance = 0.001)
        {
            pts = new List<Point2D>();
            List<Point2D> ptsCircle = new List<Point2D>();

            Line2D line = new Line2D(s);
            CircleLineIntersectionType result;
            result = Circle2D.Intersection(circle, line, out ptsCircle);
            if (result != CircleLineIntersectionType.UniquePoint && result != CircleLineIntersectionType.TwoPoints)
            {
                pts = null;
                return ArcSegmentIntersectionType.Disjoint;
            }

            if (ptsCircle != null && ptsCircle.Count > 0)
            {
                // Circle points off the segment (beyond 1e-2) are dropped, so a line that crosses
                // the circle outside the segment ends as Disjoint.
                foreach (Point2D curPT in ptsCircle)
                    if (curPT.IsOn(s, 1e-2))
                        pts.Add(curPT);
            }
            else
            {
                pts = null;
                return ArcSegmentIntersectionType.Disjoint;
            }

            if (pts.Count > 1)
                return ArcSegmentIntersectionType.TwoPoints;
            else if (pts.Count == 1)
                return ArcSegmentIntersectionType.OnePoint;

            pts = null;
            return ArcSegmentIntersectionType.Disjoint;
        }

        /// <summary>
        /// When Intersection reports Coincide, returns the two endpoints of the overlapping part as
        /// clones. Otherwise it returns false with both outputs null.
        /// </summary>
        public static bool Coincidence(Segment2D s1, Segment2D s2, out Point2D p1, out Point2D p2, double precision = 1e-06)
        {
            p1 = null;
            p2 = null;
            Point2D p = null;

            // Any result other than Coincide skips all the cases and leaves both outputs null.
            if (Intersection(s1, s2, out p, precision) == SegmentIntersectionType.Coincide)
            {
                // Identical or reversed segments overlap along all of s1, so s1's own endpoints
                // are returned.
                if (s1.StartPoint.Equals(s2.StartPoint, precision) && s1.EndPoint.Equals(s2.EndPoint, precision))
                {
                    p1 = (Point2D)s1.StartPoint.Clone();
                    p2 = (Point2D)s1.EndPoint.Clone();
                }
                else if (s1.StartPoint.Equals(s2.EndPoint, precision) && s1.EndPoint.Equals(s2.StartPoint, precision))
                {
                    p1 = (Point2D)s1.StartPoint.Clone();
                    p2 = (Point2D)s1.EndPoint.Clone();
                }
                else if (s1.StartPoint.Equals(s2.StartPoint, precision))
                {
                    p1 = (Point2D)s1.StartPoint.Clone();

                    // GetRelativeProjectedPosition is used here as a parameter along s1: values
                    // below 0 lie before its start and values above 1 lie past its end. The
                    // overlap ends at whichever of the two lies nearer along s1.
                    if (s2.EndPoint.GetRelativeProjectedPosition(s1) > 1)
                        p2 = (Point2D)s1.EndPoint.Clone();
                    else
                        p2 = (Point2D)s2.EndPoint.Clone();
                }
                else if (s1.EndPoint.Equals(s2.EndPoint, precision))
                {
                    // With a shared end point, the overlap starts at s1's start if s2 reaches back
                    // past it, and otherwise at s2's start.
                    p2 = (Point2D)s1.EndPoint.Clone();

                    if (s2.StartPoint.GetRelativeProjectedPosition(s1) < 0)
                        p1 = (Point2D)s1.StartPoint.Clone();
                    else
                        p1 = (Point2D)s2.StartPoint.Clone();
                }
                else if (s1.StartPoint.Equals(s2.EndPoint, precision))
                {
                    p1 = (Point2D)s1.StartPoint.Clone();

                    if (s2.StartPoint.GetRelativeProjectedPosition(s1) > 1)
                        p2 = (Point2D)s1.EndPoint.Clone();
                    else
                        p2 = (Point2D)s2.StartPoint.Clone();
                }
                else if (s1.EndPoint.Equals(s2.StartPoint, precision))
                {
                    p2 = (Point2D)s1.EndPoint.Clone();

                    if (s2.EndPoint.GetRelativeProjectedPosition(s1) < 0)
                        p1 = (Point2D)s1.StartPoint.Clone();
                    else
                        p1 = (Point2D)s2.EndPoint.Clone();
                }
                else
                {
                    // No shared endpoints. The cases are chosen by where s2's endpoints project
                    // onto s1. For s1 (0,0)-(4,0) and s2 (2,0)-(6,0), the projections are 0.5 and
                    // 1.5, so the overlap is (2,0) to (4,0).
                    if (s2.StartPoint.GetRelativeProjectedPosition(s1) < 0 && s2.EndPoint.GetRelativeProjectedPosition(s1) > 1)
                    {
                        p1 = (Point2D)s1.StartPoint.Clone();
                        p2 = (Point2D)s1.EndPoint.Clone();
                    }
                    else if (s2.StartPoint.GetRelativeProjectedPosition(s1) > 1 && s2.EndPoint.GetRelativeProjectedPosition(s1) < 0)
                    {
                        p1 = (Point2D)s1.EndPoint.Clone();
                        p2 = (Point2D)s1.StartPoint.Clone();
                    }
                    else if (s2.StartPoint.GetRelativeProjectedPosition(s1) >= 0 && s2.StartPoint.GetRelativeProjectedPosition(s1) <= 1 && s2.EndPoint.GetRelativeProjectedPosition(s1) > 1)
                    {
                        p1 = (Point2D)s2.StartPoint.Clone();
                        p2 = (Point2D)s1.EndPoint.Clone();
                    }
                    else if (s2.StartPoint.GetRelativeProjectedPosition(s1) >= 0 && s2.StartPoint.GetRelativeProjectedPosition(s1) <= 1 && s2.EndPoint.GetRelativeProjectedPosition(s1) <= 0)
                    {
                        p1 = (Point2D)s2.StartPoint.Clone();
                        p2 = (Point2D)s1.StartPoint.Clone();
                    }
                    else if (s2.EndPoint.GetRelativeProjectedPosition(s1) >= 0 && s2.EndPoint.GetRelativeProjectedPosition(s1) <= 1 && s2.StartPoint.GetRelativeProjectedPosition(s1) > 1)
                    {
                        p1 = (Point2D)s1.EndPoint.Clone();
                        p2 = (Point2D)s2.EndPoint.Clone();
                    }
                    else if (s2.EndPoint.GetRelativeProjectedPosition(s1) >= 0 && s2.EndPoint.GetRelativeProjectedPosition(s1) <= 1 && s2.StartPoint.GetRelativeProjectedPosition(s1) <= 0)
                    {
                        p1 = (Point2D)s1.StartPoint.Clone();
                        p2 = (Point2D)s2.EndPoint.Clone();
                    }
                    else
                    {
                        // Both of s2's endpoints lie within s1, so s2 itself is the overlap.
                        p1 = (Point2D)s2.StartPoint.Clone();
                        p2 = (Point2D)s2.EndPoint.Clone();
                    }
                }
            }

            // Both outputs are set only in the Coincide branch, so this check separates the true
            // and false results.
            if (p1 != null && p2 != null)
                return true;

            p1 = null;
            p2 = null;

            return false;
        }
        #endregion
    }
}
