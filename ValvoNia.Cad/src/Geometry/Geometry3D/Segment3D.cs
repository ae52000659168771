/*
 * Models a straight 3D segment between two endpoints held in p0 and p1, which are written to XML
 * only through P0 and P1; StartPoint and EndPoint read and write the same two fields. Length,
 * direction, midpoint and bounding box are computed from the endpoints on every access, so any
 * change to the points shows up at once. Transform, rounding and projection methods change or
 * replace the endpoints in place, while conversions to 2D segments and paths build new objects
 * that carry ObjectData along. The static Intersection moves both segments into a local frame
 * built on the first one and hands the work to the 2D segment intersection.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    [XmlRoot("Segment3D")]
    public class Segment3D : ICurve3D, ICloneable
    {
        #region private fields

        protected Point3D p0;
        protected Point3D p1;
        /// <summary>
        /// Opaque payload attached by callers; its property is XmlIgnore, so it is not serialized,
        /// and Clone and the 2D conversions pass on the same reference.
        /// </summary>
        protected object objectData;
        /// <summary>
        /// Flag that this class only stores and copies in Clone; nothing here reads it.
        /// </summary>
        protected bool simplified;

        #endregion

        #region public properties

        [XmlElement("P0", Order = 0)]
        public Point3D P0
        {
            get => p0;
            set => p0 = value;
        }

        [XmlElement("P1", Order = 1)]
        public Point3D P1
        {
            get => p1;
            set => p1 = value;
        }

        /// <summary>
        /// Unit vector from p0 towards p1, built fresh on each get, so callers may change it
        /// without touching the segment.
        /// </summary>
        [XmlIgnore]
        public Vector3D Direction
        {
            get
            {
                var v = new Vector3D(p1) - new Vector3D(p0);
                v.Normalize();
                return v;
            }
        }

        [XmlIgnore]
        public object ObjectData
        {
            get => objectData;
            set => objectData = value;
        }

        [XmlIgnore]
        public Point3D StartPoint
        {
            get => p0;
            set => p0 = value;
        }

        [XmlIgnore]
        public Point3D EndPoint
        {
            get => p1;
            set => p1 = value;
        }

        /// <summary>
        /// Goes through the implicit conversion to Vector3D, i.e. the length of p1 - p0.
        /// </summary>
        [XmlIgnore]
        public double Length => ((Vector3D)this).Length;

        [XmlIgnore]
        public double LengthSquared => ((Vector3D)this).LengthSquared;

        [XmlIgnore]
        public Point3D MidPoint => (p0 + p1) / 2;

        /// <summary>
        /// Half the length: the radius of the circle that has this segment as its diameter.
        /// </summary>
        [XmlIgnore]
        public double CircleRadius => Length / 2;

        [XmlIgnore]
        public bool IsMultiCurve => false;

        [XmlIgnore]
        public virtual CurveType CurveType => CurveType.Segment;

        [XmlIgnore]
        public BoundingBox3D BoundingBox
        {
            // Picks, per axis, the smaller coordinate for the first corner and the larger for the
            // second. Example: p0 (3,1,5), p1 (0,4,2) fails the X test and passes the Y test, then
            // fails the Z test, giving corners (0,1,2) and (3,4,5). When a coordinate is equal on
            // both ends the else branch is taken, which gives the same corner either way.
            get
            {
                if (p0.X < p1.X)
                {
                    if (p0.Y < p1.Y)
                    {
                        if (p0.Z < p1.Z)
                            return new BoundingBox3D(p0, p1);

                        return new BoundingBox3D(new Point3D(p0.X, p0.Y, p1.Z), new Point3D(p1.X, p1.Y, p0.Z));
                    }

                    if (p0.Z < p1.Z)
                        return new BoundingBox3D(new Point3D(p0.X, p1.Y, p0.Z), new Point3D(p1.X, p0.Y, p1.Z));

                    return new BoundingBox3D(new Point3D(p0.X, p1.Y, p1.Z), new Point3D(p1.X, p0.Y, p0.Z));
                }

                if (p0.Y < p1.Y)
                {
                    if (p0.Z < p1.Z)
                        return new BoundingBox3D(new Point3D(p1.X, p0.Y, p0.Z), new Point3D(p0.X, p1.Y, p1.Z));

                    return new BoundingBox3D(new Point3D(p1.X, p0.Y, p1.Z), new Point3D(p0.X, p1.Y, p0.Z));
                }

                if (p0.Z < p1.Z)
                    return new BoundingBox3D(new Point3D(p1.X, p1.Y, p0.Z), new Point3D(p0.X, p0.Y, p1.Z));

                return new BoundingBox3D(p1, p0);
            }
        }

        [XmlIgnore]
        public bool Simplified 
        { 
            get => simplified;
            set => simplified = value; 
        }

        #endregion

        #region constructors

        public Segment3D()
        {
            p0 = new Point3D();
            p1 = new Point3D();
            simplified = false;
        }

        /// <summary>
        /// A Vector3D argument is copied into a plain Point3D so the endpoint fields never hold a
        /// vector instance; any other point object is kept as given, so changes made later through
        /// the caller's reference also reach this segment.
        /// </summary>
        public Segment3D(Point3D p0, Point3D p1) : this()
        {
            if(p0 is Vector3D) 
                this.p0 = new Point3D(p0.X, p0.Y, p0.Z);
            else
                this.p0 = p0;

            if (p1 is Vector3D) 
                this.p1 = new Point3D(p1.X, p1.Y, p1.Z);
            else
                this.p1 = p1;
        }

        public Segment3D(double x0, double y0, double z0, double x1, double y1, double z1) : this()
        {
            p0 = new Point3D(x0, y0, z0);
            p1 = new Point3D(x1, y1, z1);
        }
        #endregion

        #region public methods

        /// <summary>
        /// Endpoints are cloned so the copy can be transformed independently, but ObjectData is
        /// assigned by reference and is shared with the original.
        /// </summary>
        public virtual object Clone()
        {
            var s = new Segment3D();
            s.P0 = (Point3D)p0.Clone();
            s.P1 = (Point3D)p1.Clone();
            if (ObjectData != null)
                s.ObjectData = ObjectData;
            s.Simplified = simplified;
            return s;
        }

        [XmlIgnore]
        public Point3D this[int index]
        {
            // Indexes wrap modulo 2: even indexes give p0 and odd ones give p1. A negative odd
            // index such as -1 yields a remainder of -1, which falls to the default branch and
            // also returns p1.
            get
            {
                switch (index % 2)
                {
                    case 0:
                        {
                            return p0;
                        }
                    case 1:
                        {
                            return p1;
                        }
                    default:
                        {
                            return p1;
                        }
                }
            }
        }

        public static implicit operator Vector3D(Segment3D segment)
        {
            return new Vector3D(segment.P1 - segment.P0);
        }

        public static bool operator == (Segment3D left, Segment3D right)
        {
            if (left is null && right is null)
                return true;

            if (left is null)
                return false;

            if (right is null)
                return false;

            // Direction does not matter: a segment equals its reversed copy, which is why Equals
            // and the hash code have to treat both orders alike.
            if (left.P0 == right.P0 && left.P1 == right.P1 || //p0-p0, p1-p1
                left.P0 == right.P1 && left.P1 == right.P0) // p0-p1, p1-p0
                return true;

            return false;
        }

        public static bool operator != (Segment3D left, Segment3D right)
        {
            return !(left == right);
        }

        public Path3D ToPath()
        {
            return new Path3D
            { 
                Curves = { this }
            };
        }

        public void Reverse()
        {
            // Both endpoints are cloned during the swap, so afterwards neither field shares an
            // instance with the one it replaced.
            Point3D tempPoint = (Point3D)p1.Clone();
            p1 = (Point3D)p0.Clone();
            p0 = tempPoint;
        }

        /// <summary>
        /// Tries to produce a plane that contains the segment and returns true in every case. For a
        /// zero-length segment (an exact 0 length) the out plane is a default PlanarSurface.
        /// </summary>
        public bool IsPlanar(out PlanarSurface plane)
        {
            PlanarSurface s = default;
            Line3D l = default;
            Vector3D v = default;
            PlaneIntersectionType t = default;

            var direction = new Vector3D(p1 - p0);
            switch (direction.Length)
            {
                case 0:
                    {
                        plane = new PlanarSurface();
                        break;
                    }
                default:
                    {
                        // s is the plane through p0 whose normal is the segment direction; cutting
                        // it with XY gives a line l that is perpendicular to the segment, so
                        // direction × (l.P1 - l.P0) is a normal of a plane that holds the segment.
                        s = new PlanarSurface(p0, direction);
                        t = PlanarSurface.Intersection(s, PlanarSurface.XY, out l);
                        switch (t)
                        {
                            case PlaneIntersectionType.UniqueLine:
                                {
                                    v = new Vector3D(l.P1 - l.P0);
                                    plane = new PlanarSurface(P0, Vector3D.Cross(direction, v));
                                    break;
                                }
                            // When s does not cut XY in one line, for example a segment running
                            // along Z, whose perpendicular plane is parallel to XY, the same
                            // construction is tried with ZX.
                            default:
                                {
                                    l = null;
                                    if (PlanarSurface.Intersection(s, PlanarSurface.ZX, out l) == PlaneIntersectionType.UniqueLine)
                                    {
                                        v = new Vector3D(l.P1 - l.P0);
                                        plane = new PlanarSurface(P0, Vector3D.Cross(direction, v));
                                    }
                                    else
                                        plane = new PlanarSurface();
                                    break;
                                }
                        }
                        break;
                    }
            }

            return true;
        }

        public bool IsInPlane(PlanarSurface plane)
        {
            switch (plane.IsInPlane(this))
            {
                case false:
                    {
                        return false;
                    }
                default:
                    {
                        return true;
                    }
            }
        }

        /// <summary>
        /// Accepts only t in [0,1] and moves from p0 along the unit direction by t times the
        /// length. Example: a segment of length 4 with t = 0.5 gives p0 plus 2 units towards p1. A
        /// zero-length segment skips the case and returns a copy of p0.
        /// </summary>
        public Point3D PointAt(double t)
        {
            Vector3D u = default;
            if(t < 0 || t > 1)
                throw new ArgumentException("Parameter t out of range [0,1]");

            var v = (Point3D)p0.Clone();
            switch (Length) 
            { 
                case > 0:
                    {
                        u = Direction;
                        u.Normalize();
                        v += (Point3D)(u * (t * Length));
                        break;
                    }
            }

            return v;
        }

        /// <summary>
        /// The tangent of a straight segment is the same everywhere, so t is not read and the unit
        /// direction comes back for every value.
        /// </summary>
        public Vector3D TangentAt(double t)
        {
            var direction = Direction;
            direction.Normalize();
            return direction;
        }

        public Path2D ToPath2D()
        {
            return new Path2D(new Segment2D(p0.ToPoint2D(), p1.ToPoint2D()) 
            { ObjectData = objectData }, true);
        }

        public ICurve2D ToCurve2D()
        {
            return new Segment2D(p0.ToPoint2D(), p1.ToPoint2D())
            { ObjectData = objectData };
        }

        /// <summary>
        /// Each endpoint is mapped with ToPoint2D against the given plane; ObjectData is carried
        /// over as with the other conversions.
        /// </summary>
        public ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            return new Segment2D(p0.ToPoint2D(plane3D), p1.ToPoint2D(plane3D))
            { ObjectData = objectData };
        }

        public void Round(int d)
        {
            p0.Round(d, false);
            p1.Round(d, false);
        }

        /// <summary>
        /// A precision below 1 is turned into a count of decimal places by multiplying by 10 until
        /// it reaches 1. Example: 0.01 becomes 0.1 and then 1, giving 2 places. A precision of 1 or
        /// more is floored and passed on as the digit count.
        /// </summary>
        public void Round(double precision)
        {
            if (precision < 1)
            {
                var decimalPlaces = 0;
                while(precision < 1)
                {
                    decimalPlaces++;
                    precision *= 10;
                }

                Round(decimalPlaces);
                return;
            }

            Round((int)Math.Floor(precision));
        }

        /// <summary>
        /// Closed and degenerated use the same test, since a segment whose ends meet within the
        /// precision has no extent.
        /// </summary>
        public bool IsClosed(double precision = 1e-6)
        {
            return p0.Equals(p1, precision);
        }

        public bool IsDegenerated(double precision = 1e-6)
        {
            return p0.Equals(p1, precision);
        }

        public void ProjectTo(PlanarSurface plane)
        {
            p0 = p0.ProjectTo(plane);
            p1 = p1.ProjectTo(plane);
        }

        public List<Point3D> GetPointList()
        {
            return new List<Point3D>
            {
                p0,
                p1
            };
        }

        /// <summary>
        /// The endpoints are replaced with new sums rather than changed in place, unlike the
        /// matrix-based overloads below, which call TransformBy on the existing point objects.
        /// </summary>
        public void Translate(Vector3D translation)
        {
            p0 += (Point3D)translation;
            p1 += (Point3D)translation;
        }

        public void Translate(Translation3D translation)
        {
            p0.TransformBy(translation.Matrix);
            p1.TransformBy(translation.Matrix);
        }

        /// <summary>
        /// Builds the axis-angle (Rodrigues) rotation matrix with m[row, column]; each diagonal
        /// term equals cos + a²(1 - cos). The angle goes to Math.Cos and Math.Sin, so it is in
        /// radians. The axis is cloned before it is normalized, so the caller's vector is left as
        /// it was.
        /// </summary>
        public void Rotate(double angle, Vector3D axis)
        {
            Rotation3D r = default;
            var a = (Vector3D)axis.Clone();
            a.Normalize();

            double[,] m = new double[3, 3];
            m[0, 0] = a.X * a.X + (1 - a.X * a.X) * Math.Cos(angle);
            m[1, 0] = a.X * a.Y * (1 - Math.Cos(angle)) + a.Z * Math.Sin(angle);
            m[2, 0] = a.X * a.Z * (1 - Math.Cos(angle)) - a.Y * Math.Sin(angle);

            m[0, 1] = a.X * a.Y * (1 - Math.Cos(angle)) - a.Z * Math.Sin(angle);
            m[1, 1] = a.Y * a.Y + (1 - a.Y * a.Y) * Math.Cos(angle);
            m[2, 1] = a.Y * a.Z * (1 - Math.Cos(angle)) + a.X * Math.Sin(angle);

            m[0, 2] = a.X * a.Z * (1 - Math.Cos(angle)) + a.Y * Math.Sin(angle);
            m[1, 2] = a.Y * a.Z * (1 - Math.Cos(angle)) - a.X * Math.Sin(angle);
            m[2, 2] = a.Z * a.Z + (1 - a.Z * a.Z) * Math.Cos(angle);

            r = new Rotation3D(m);

            Rotate(r);
        }

        public void Rotate(Rotation3D rotation)
        {
            p0.TransformBy(rotation.Matrix);
            p1.TransformBy(rotation.Matrix);
        }

        public void Scale(Point3D fixedPoint, double factor)
        {
            // Wraps factor and fixedPoint in a Scale3D and goes through the matrix overload.
            var scale = new Scale3D(factor, fixedPoint);
            Scale(scale);
        }

        public void Scale(Scale3D scale)
        {
            p0.TransformBy(scale.Matrix);
            p1.TransformBy(scale.Matrix);
        }

        public void TransformBy(Transformation3D transformation)
        {
            p0.TransformBy(transformation.Matrix);
            p1.TransformBy(transformation.Matrix);
        }

        public bool Equals(Segment3D other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Only another Segment3D can compare equal; anything else, null included, returns
            // false before the operator runs.
            return other is Segment3D && this == (Segment3D)other;
        }

        /// <summary>
        /// Equality compares endpoints within a tolerance, in either order, so all segments share
        /// one hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return p0.ToString() + ";" + p1.ToString();
        }

        public void ExtendBy(double atStart, double atEnd) 
        {
            // Each endpoint is scaled about the opposite endpoint, so it moves along the segment's
            // line. A factor of 1 leaves that end where it is.
            var start = p0;
            p0 = p1 + (p0 - p1) * atStart;
            // start still holds the endpoint that the line above overwrote, so the end is scaled
            // about the original start. Example: p0 (0,0,0), p1 (1,0,0), atStart 2, atEnd 1 gives
            // p0 (-1,0,0) and p1 unchanged.
            p1 = start + (p1 - start) * atEnd;
        }

        /// <summary>
        /// Exact equality of endpoints, in either order, is reported as Coincide before any
        /// direction test. Unit directions that are colinear within 0.001 are reported as Parallel,
        /// so segments on the same line that overlap also come back as Parallel. After that, a
        /// shared endpoint is returned directly as the unique point.
        /// </summary>
        public static SegmentIntersectionType Intersection(Segment3D s1, Segment3D s2, out Point3D p)
        {
            SegmentIntersectionType t = default;
            Transformation3D t1 = default;
            Segment3D s3 = default;
            Vector3D v2 = default, v3 = default;
            Point3D p1 = default;
            CoordinateSystem3D c = default;
            ValvoNia.Cad.Geometry.Geometry2D.Point2D p2 = default;
            Transformation3D t2 = default;
            p = new Point3D();

            //check coincide
            if (s1.StartPoint == s2.StartPoint && s1.EndPoint == s2.EndPoint || //same sequence
                s1.StartPoint == s2.EndPoint && s1.EndPoint == s2.StartPoint) //opposite sequence
                return SegmentIntersectionType.Coincide;

            var v_1 = (Vector3D)s1.Direction.Clone();
            var v_2 = s2.Direction;
            v_1.Normalize();
            v_2.Normalize();

            if (Vector3D.AreColinear(v_1, v_2, 0.001))
                return SegmentIntersectionType.Parallel;

            switch (s1.StartPoint == s2.StartPoint)
            {
                case true:
                    {
                        p = (Point3D)s1.StartPoint.Clone();
                        return SegmentIntersectionType.UniquePoint;
                    }
            }

            switch (s1.EndPoint == s2.EndPoint)
            {
                case true:
                    {
                        p = (Point3D)s1.EndPoint.Clone();
                        return SegmentIntersectionType.UniquePoint;
                    }
            }

            switch (s1.StartPoint == s2.EndPoint)
            {
                case true:
                    {
                        p = (Point3D)s1.StartPoint.Clone();
                        return SegmentIntersectionType.UniquePoint;
                    }
            }

            switch (s1.EndPoint == s2.StartPoint)
            {
                case true:
                    {
                        p = (Point3D)s1.EndPoint.Clone();
                        return SegmentIntersectionType.UniquePoint;
                    }
            }

            // Local frame: origin at s1's start, first axis along s1, third axis along the common
            // normal v_1 × v_2, second axis completing it. In this frame s1 lies on the first axis
            // and, for coplanar segments, s2 lies in the local XY plane, which lets the 2D routine
            // find the crossing.
            var v = Vector3D.Cross(v_1, v_2);
            v.Normalize();
            v2 = (Vector3D)v_1.Clone();
            v3 = Vector3D.Cross(v, v2);
            p1 = (Point3D)s1.StartPoint.Clone();
            c = new CoordinateSystem3D(p1, v2, v3);
            t1 = c.FromGlobalToLocal();

            // The transform is applied to clones, so neither input segment is changed.
            Segment3D s11 = (Segment3D)s1.Clone();
            s11.TransformBy(t1);
            s3 = (Segment3D)s2.Clone();
            s3.TransformBy(t1);
            p2 = null;
            t = ValvoNia.Cad.Geometry.Geometry2D.Segment2D.Intersection(
                (ValvoNia.Cad.Geometry.Geometry2D.Segment2D)(s11.ToCurve2D()),
                (ValvoNia.Cad.Geometry.Geometry2D.Segment2D)(s3.ToCurve2D()),
                out p2, 1e-6);

            switch (t)
            {
                case SegmentIntersectionType.UniquePoint:
                    {
                        // The 2D point is raised to local z = 0 and then mapped back to global
                        // coordinates with the inverse frame transform. Any result other than a
                        // unique point is passed through as it is, with p left as a new default
                        // point.
                        p = p2.ToPoint3D(0);
                        t2 = c.FromLocalToGlobal();
                        p.TransformBy(t2.Matrix);
                        return SegmentIntersectionType.UniquePoint;
                    }
            }

            return t;
        }
        #endregion
    }
}
