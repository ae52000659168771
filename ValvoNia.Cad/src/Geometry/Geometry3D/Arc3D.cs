/*
 * Represents a circular arc in 3D as a center, radius and plane inherited from Circle3D plus an
 * angular domain, and converts between that form and explicit start and end points. StartPoint,
 * EndPoint and PointAt all map (r cos a, r sin a) through a matrix whose columns are the plane's
 * X, Y and Z axes and then add the center, so domain angles are measured from the plane's own X
 * axis. Constructors, Rotate and TransformBy that start from points fit a plane and measure the
 * angles back with SignedAngleBetween. The two UpdatePoints overloads shift domain.T0 and
 * domain.T1 by computed offsets so the ends follow moved points on XY or XZ planes, and Round and
 * most TransformBy cases finish through them. The orientation field only decides IsTrigo for
 * simplified arcs; other arcs ask the path built by ToPath.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Array;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using Vector = ValvoNia.Cad.Geometry.Array.Vector;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    [XmlRoot("Arc3D")]
    public class Arc3D : Circle3D, ICurve3D, ICloneable
    {
        #region Instance fields

        /// <summary>
        /// Start and end angles in radians, read in the plane's coordinate system; Length takes the
        /// absolute value of domain.Length, while AngleInRadians returns it as is, so a decreasing
        /// interval yields a negative angle there.
        /// </summary>
        private AngleInRadiansInterval domain;
        /// <summary>
        /// Read by IsTrigo and ToString; SetArcOrientationMethod keeps a value other than Trigo
        /// only for simplified arcs. Constructors that chain to a base constructor instead of
        /// this() never assign it.
        /// </summary>
        private ArcOrientation orientation;

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets arc domain.
        /// </summary>
        [XmlElement("Domain", Order = 0)]
        public AngleInRadiansInterval Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        /// <summary>
        /// Gets arc angle in radians.
        /// </summary>
        [XmlIgnore]
        public double AngleInRadians { get { return domain.Length; } }

        /// <summary>
        /// Gets arc angle in degrees.
        /// </summary>
        [XmlIgnore]
        public double AngleInDegrees { get { return Utility.RadiansToDegrees(domain.Length); } }

        /// <summary>
        /// Gets arc angle at start in radians.
        /// </summary>
        [XmlIgnore]
        public double StartAngleInRadians { get { return domain.T0; } }

        /// <summary>
        /// Gets arc angle at start in degrees.
        /// </summary>
        [XmlIgnore]
        public double StartAngleInDegrees { get { return Utility.RadiansToDegrees(domain.T0); } }

        /// <summary>
        /// Gets arc angle at end in radians.
        /// </summary>
        [XmlIgnore]
        public double EndAngleInRadians { get { return domain.T1; } }

        /// <summary>
        /// Gets arc angle at end in degrees.
        /// </summary>
        [XmlIgnore]
        public double EndAngleInDegrees { get { return Utility.RadiansToDegrees(domain.T1); } }

        /// <summary>
        /// Gets arc orientation.
        /// </summary>
        [XmlIgnore]
        internal ArcOrientation Orientation { get { return orientation; } }

        /// <summary>
        /// Gets start point.
        /// </summary>
        [XmlIgnore]
        public Point3D StartPoint
        {
            // Column j of A holds plane axis j, so A * v turns in-plane coordinates into a world
            // offset. For example, radius 2, T0 = π/2 and plane axes equal to the world axes give
            // v = (0, 2) and a start point of center + (0, 2, 0). Only the two in-plane components
            // of v are assigned.
            get
            {
                Matrix A = new Matrix(3, 3);
                A[0, 0] = plane.CS.AxisX.X;
                A[1, 0] = plane.CS.AxisX.Y;
                A[2, 0] = plane.CS.AxisX.Z;
                A[0, 1] = plane.CS.AxisY.X;
                A[1, 1] = plane.CS.AxisY.Y;
                A[2, 1] = plane.CS.AxisY.Z;
                A[0, 2] = plane.CS.AxisZ.X;
                A[1, 2] = plane.CS.AxisZ.Y;
                A[2, 2] = plane.CS.AxisZ.Z;
                Vector v = new Vector(3);
                v[0] = radius * Math.Cos(domain.T0);
                v[1] = radius * Math.Sin(domain.T0);
                Vector u = A * v;
                Point3D p = new Point3D(center.X, center.Y, center.Z);
                p.X += u[0];
                p.Y += u[1];
                p.Z += u[2];
                return p;
            }
        }

        /// <summary>
        /// Gets end point.
        /// </summary>
        [XmlIgnore]
        public Point3D EndPoint
        {
            // Uses the same mapping as StartPoint but with domain.T1; for example, radius 1, T1 =
            // π and world-aligned axes give center + (−1, 0, 0).
            get
            {
                Matrix A = new Matrix(3, 3);
                A[0, 0] = plane.CS.AxisX.X;
                A[1, 0] = plane.CS.AxisX.Y;
                A[2, 0] = plane.CS.AxisX.Z;
                A[0, 1] = plane.CS.AxisY.X;
                A[1, 1] = plane.CS.AxisY.Y;
                A[2, 1] = plane.CS.AxisY.Z;
                A[0, 2] = plane.CS.AxisZ.X;
                A[1, 2] = plane.CS.AxisZ.Y;
                A[2, 2] = plane.CS.AxisZ.Z;
                Vector v = new Vector(3);
                v[0] = radius * Math.Cos(domain.T1);
                v[1] = radius * Math.Sin(domain.T1);
                Vector u = A * v;
                Point3D p = new Point3D(center.X, center.Y, center.Z);
                p.X += u[0];
                p.Y += u[1];
                p.Z += u[2];
                return p;
            }
        }

        /// <summary>
        /// Gets arc length.
        /// </summary>
        [XmlIgnore]
        public double Length { get { return Math.Abs(domain.Length) / DMath.TwoPI * radius * 2 * DMath.PI; } }

        /// <summary>
        /// Gets arc squared length.
        /// </summary>
        [XmlIgnore]
        public double LengthSquared { get { double f = domain.Length / DMath.TwoPI; return f * f * radius * radius * 4 * DMath.PI * DMath.PI; } }

        /// <summary>
        /// Gets arc midpoint.
        /// </summary>
        [XmlIgnore]
        public Point3D MidPoint { get { return PointAt(0.5); } }

        /// <summary>
        /// Gets circle radius.
        /// </summary>
        [XmlIgnore]
        public double CircleRadius { get { return radius; } }

        /// <summary>
        /// Gets if the curve is a multi curve.
        /// </summary>
        [XmlIgnore]
        public bool IsMultiCurve { get { return false; } }

        /// <summary>
        /// Gets curve type.
        /// </summary>
        [XmlIgnore]
        public CurveType CurveType { get { return CurveType.Arc; } }

        /// <summary>
        /// Gets bounding box.
        /// </summary>
        [XmlIgnore]
        public BoundingBox3D BoundingBox
        {
            // Returns null unless the center exists and the radius lies in (0, 1e12]. A NaN radius
            // also fails the radius > 0 test.
            get
            {
                if (center != null && radius > 0 && !(radius > 1e12))
                {
                    // Polygonize is run on a clone of the one-curve path, with 0.01 passed as its
                    // tolerance, and the box of the resulting polyline is returned instead of an
                    // analytic box.
                    Path3D a = (Path3D)ToPath().Clone();
                    a.Polygonize(0.01);
                    return a.BoundingBox;
                }
                return null;
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Sets orientation only; domain keeps its default value and plane, center and radius keep
        /// whatever the base gives, so callers such as Clone must assign them before any angle or
        /// point property is read.
        /// </summary>
        public Arc3D()
        {
            orientation = ArcOrientation.Trigo;
        }

        /// <summary>
        /// Builds a full circle, domain 0 to 2π, with plane, center and radius coming from the
        /// Circle3D constructor.
        /// </summary>
        public Arc3D(Point3D center, double radius) : base(center, radius)
        {
            domain = new AngleInRadiansInterval(0, DMath.TwoPI);
        }

        /// <summary>
        /// Takes center, radius and plane from the circle and starts the domain at 0 with a full 2π
        /// sweep.
        /// </summary>
        public Arc3D(Circle3D circle) : base(circle.Center, circle.Radius)
        {
            plane = circle.Plane;
            domain = new AngleInRadiansInterval(0, DMath.TwoPI);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc3D"/> class.
        /// </summary>
        public Arc3D(Point3D center, double radius, double angle) : base(center, radius)
        {
            // The domain runs from 0 to angle, so angle is both the end angle and the signed
            // sweep.
            domain = new AngleInRadiansInterval(0, angle);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc3D"/> class.
        /// </summary>
        public Arc3D(double x, double y, double z, double radius, double angle) : base(x, y, z, radius)
        {
            // Same as the previous constructor, with the center given as coordinates.
            domain = new AngleInRadiansInterval(0, angle);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc3D"/> class.
        /// </summary>
        public Arc3D(Point3D center, double radius, double startAngle, double endAngle) : base(center, radius)
        {
            // Angles are stored as given, without wrapping or ordering, so an end below the start
            // gives a decreasing domain.
            domain = new AngleInRadiansInterval(startAngle, endAngle);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc3D"/> class.
        /// </summary>
        public Arc3D(double x, double y, double z, double radius, double startAngle, double endAngle) : base(x, y, z, radius)
        {
            domain = new AngleInRadiansInterval(startAngle, endAngle);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc3D"/> class.
        /// </summary>
        public Arc3D(Point3D center, Point3D start, Point3D end, double tolerance = 0.1) : this()
        {
            // Fits an arc through start and end around an approximate center. If start or end
            // equals the center, this constructor sets neither domain, radius nor plane. If the
            // two distances from the center differ by tolerance or more, only an empty interval is
            // stored.
            this.center = center;
            if (start != center && end != center)
            {
                Vector3D v1 = new Vector3D(start - center);
                Vector3D v2 = new Vector3D(end - center);
                if (Math.Abs(v1.Length - v2.Length) < tolerance)
                {
                    // The plane passes through center, start and end. Circles of the mean radius
                    // around start and around end cross at the points that are equidistant from
                    // both ends, which are the candidate exact centers.
                    PlanarSurface p1 = new PlanarSurface(this.center, start, end);
                    Circle3D c1 = new Circle3D(p1, start, (v1.Length + v2.Length) / 2);
                    Circle3D c2 = new Circle3D(p1, end, (v1.Length + v2.Length) / 2);
                    Point3D p2 = null;
                    Point3D p3 = null;
                    if (Circle3D.Intersection(c1, c2, out p2, out p3) == CircleIntersectionType.TwoPoints)
                    {
                        if (p2 != null && p3 != null)
                        {
                            Point3D a1 = null;
                            double d1 = Point3D.Distance(this.center, p2);
                            double d2 = Point3D.Distance(this.center, p3);
                            // Takes the candidate nearer to the given center, or the midpoint of
                            // the two when both lie within 0.01 of it.
                            a1 = d1 < d2 ? p2 : p3;
                            if (d1 < 0.01 && d2 < 0.01)
                                a1 = (p2 + p3) / 2;
                            // The given center is replaced only by a candidate within 0.01 of it,
                            // and the radius vectors are then recomputed from it.
                            if (Point3D.Distance(this.center, a1) < 0.01)
                            {
                                this.center = a1;
                                v1 = new Vector3D(start - this.center);
                                v2 = new Vector3D(end - this.center);
                            }
                        }
                    }
                    // Example: center at the origin, start (1,0,0) and end (0,1,0) give radius 1
                    // and normal v1 × v2 = (0,0,1).
                    radius = (v1.Length + v2.Length) / 2;
                    // When v1 × v2 is zero, the vectors are collinear (a half circle or no sweep),
                    // so the world Z axis is used as normal. The plane is built from the
                    // constructor's center parameter.
                    Vector3D vn = Vector3D.Cross(v1, v2);
                    if (vn.Length > 0)
                        plane = new PlanarSurface(center, vn);
                    else
                        plane = new PlanarSurface(center, Vector3D.AxisZ);

                    // Both angles are measured from the plane's X axis about its Z axis. With the
                    // normal from v1 × v2, start to end is a counterclockwise turn of less than π;
                    // in the example, a plane X axis along world X gives a domain of 0 to π/2.
                    double c = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                    double o = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);
                    domain = new AngleInRadiansInterval(c, o);
                    return;
                }
                // Distances from the center differ by tolerance or more, so no arc is fitted.
                domain = new AngleInRadiansInterval();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc3D"/> class.
        /// </summary>
        public Arc3D(PlanarSurface arcPlane, Point3D center, Point3D start, Point3D end, double tolerance = 0.1) : this()
        {
            // Works like the three-point constructor but keeps arcPlane, so angles and winding
            // follow that plane's axes rather than v1 × v2.
            this.center = center;
            if (start != center && end != center)
            {
                Vector3D v1 = new Vector3D(start - center);
                Vector3D v2 = new Vector3D(end - center);
                if (Math.Abs(v1.Length - v2.Length) < tolerance)
                {
                    // The candidate-center circles lie in arcPlane and use the mean of the two
                    // distances as radius.
                    Circle3D c1 = new Circle3D(arcPlane, start, (v1.Length + v2.Length) / 2);
                    Circle3D c2 = new Circle3D(arcPlane, end, (v1.Length + v2.Length) / 2);
                    Point3D p2 = null;
                    Point3D p3 = null;
                    if (Circle3D.Intersection(c1, c2, out p2, out p3) == CircleIntersectionType.TwoPoints)
                    {
                        if (p2 != null && p3 != null)
                        {
                            Point3D a1 = null;
                            double d1 = Point3D.Distance(this.center, p2);
                            double d2 = Point3D.Distance(this.center, p3);
                            a1 = d1 < d2 ? p2 : p3;
                            if (d1 < 0.01 && d2 < 0.01)
                                a1 = (p2 + p3) / 2;
                            if (Point3D.Distance(this.center, a1) < 0.01)
                            {
                                this.center = a1;
                                v1 = new Vector3D(start - this.center);
                                v2 = new Vector3D(end - this.center);
                            }
                        }
                    }
                    // Unlike the three-point constructor, the radius comes from the start vector
                    // alone, not from the mean of both.
                    radius = v1.Length;
                    plane = arcPlane;
                    double c = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                    double o = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);
                    domain = new AngleInRadiansInterval(c, o);
                    return;
                }
                domain = new AngleInRadiansInterval();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc3D"/> class.
        /// </summary>
        public Arc3D(PlanarSurface arcPlane, Point3D center, double radius, double startAngle, double endAngle) : this()
        {
            // Stores every value directly, with no check that center lies on arcPlane.
            plane = arcPlane;
            this.center = center;
            this.radius = radius;
            domain = new AngleInRadiansInterval(startAngle, endAngle);
        }

        #endregion
        #region Instance methods

        /// <summary>
        /// Rebuilds the arc through the default constructor and property setters. ObjectData is
        /// assigned as the same reference, not cloned.
        /// </summary>
        public override object Clone()
        {
            Arc3D a = new Arc3D();
            {
                a.Center = (Point3D)center.Clone();
                a.Plane = (PlanarSurface)plane.Clone();
                if (this.ObjectData != null)
                    a.ObjectData = this.ObjectData;
                a.Domain = (AngleInRadiansInterval)domain.Clone();
                a.Radius = radius;
            }
            // simplified must be copied before SetArcOrientationMethod runs, because that method
            // keeps the given orientation only when simplified is set.
            a.simplified = simplified;
            a.SetArcOrientationMethod(orientation);
            return a;
        }

        /// <summary>
        /// The closed path holds this arc instance itself as its only curve, not a copy.
        /// </summary>
        public override Path3D ToPath()
        {
            return new Path3D(true)
            {
                Curves = { this }
            };
        }

        /// <summary>
        /// IsPlanar always succeeds here. The arc is refitted with the three-point constructor and
        /// its ends swapped. Because that constructor's normal is v_end × v_start, the opposite of
        /// the original, the new domain runs the other way round.
        /// </summary>
        public override void Reverse()
        {
            PlanarSurface p;
            if (IsPlanar(out p))
            {
                Point3D p1 = (Point3D)center.Clone();
                Point3D p2 = (Point3D)StartPoint.Clone();
                Point3D p3 = (Point3D)EndPoint.Clone();
                Arc3D t1 = new Arc3D(p1, p3, p2);
                // A refitted sweep of 0.0001 or less, or a negative one, leaves the arc unchanged.
                // Center and radius are never changed here, and the orientation field is not
                // touched either.
                if (t1 != null && t1.domain.Length > 0.0001)
                {
                    domain = new AngleInRadiansInterval(t1.Domain.T0, t1.Domain.T1);
                    // The new plane is built from the refitted plane's origin and X and Y axes,
                    // and its equation is refreshed.
                    plane = new PlanarSurface(t1.Plane.CS.Origin, t1.Plane.CS.AxisX, t1.Plane.CS.AxisY);
                    plane.UpdateEquation();
                }
            }
        }

        /// <summary>
        /// Always returns true, handing out a clone with refreshed coordinate system and equation
        /// whose point is moved to the arc's center.
        /// </summary>
        public override bool IsPlanar(out PlanarSurface plane)
        {
            plane = (PlanarSurface)this.plane.Clone();
            plane.UpdateCS();
            plane.UpdateEquation();
            plane.Point = Center;
            return true;
        }

        /// <summary>
        /// True only when the arc's refreshed plane coincides with the given one.
        /// </summary>
        public override bool IsInPlane(PlanarSurface plane)
        {
            PlanarSurface p;
            if (IsPlanar(out p))
            {
                if (PlanarSurface.AreCoincident(p, plane))
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Maps t linearly onto the domain, even when the domain is decreasing.
        /// </summary>
        public override Point3D PointAt(double t)
        {
            // t outside [0, 1] throws instead of extrapolating beyond the arc.
            if (t < 0 || t > 1)
                throw new ArgumentException("t must be in [0;1] .");
            if (radius > 0)
            {
                // Example: T0 = π/4 and Length = π give an angle of 3π/4 for t = 0.5, which is
                // what MidPoint uses.
                double a = domain.T0 + t * domain.Length;
                Matrix A = new Matrix(3, 3);
                A[0, 0] = plane.CS.AxisX.X;
                A[1, 0] = plane.CS.AxisX.Y;
                A[2, 0] = plane.CS.AxisX.Z;
                A[0, 1] = plane.CS.AxisY.X;
                A[1, 1] = plane.CS.AxisY.Y;
                A[2, 1] = plane.CS.AxisY.Z;
                A[0, 2] = plane.CS.AxisZ.X;
                A[1, 2] = plane.CS.AxisZ.Y;
                A[2, 2] = plane.CS.AxisZ.Z;
                Vector v = new Vector(3);
                v[0] = radius * Math.Cos(a);
                v[1] = radius * Math.Sin(a);
                Vector u = A * v;
                Point3D p = new Point3D(center.X, center.Y, center.Z);
                p.X += u[0];
                p.Y += u[1];
                p.Z += u[2];
                return p;
            }
            // A radius of zero or below yields null rather than the center.
            return null;
        }

        public override Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentException("t must be in [0;1] .");
            if (radius > 0)
            {
                // The radial vector from the center to the point at t is turned into the tangent
                // below, and both null cases come from PointAt or a non-positive radius.
                Point3D p = PointAt(t);
                if (p != null)
                {
                    Vector3D v1 = new Vector3D(p - center);
                    // normal × radius vector points along increasing angle, the way PointAt walks
                    // any domain: a decreasing one wraps through 2π.
                    Vector3D v2 = Vector3D.Cross(plane.Normal, v1);
                    v2.Normalize();
                    return v2;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// center.ToPoint2D drops the plane, and the 3D angles are reused unchanged, so the result
        /// only matches when the plane's axes line up with the 2D axes.
        /// </summary>
        public override Path2D ToPath2D()
        {
            return new Path2D(new Arc2D(center.ToPoint2D(), radius, domain.T0, domain.T1)
            {
                ObjectData = objectData
            }, true);
        }

        /// <summary>
        /// Builds an Arc2D with the same angles, then checks it against the projected 3D end
        /// points.
        /// </summary>
        public override ICurve2D ToCurve2D()
        {
            Arc2D a = new Arc2D(center.ToPoint2D(), radius, domain.T0, domain.T1);
            // The rebuild happens only if the 2D ends match the projected 3D ends neither in order
            // nor swapped, each within 0.01.
            if ((Point2D.Distance(a.StartPoint, StartPoint.ToPoint2D()) > 0.01 || Point2D.Distance(a.EndPoint, EndPoint.ToPoint2D()) > 0.01)
                && (Point2D.Distance(a.EndPoint, StartPoint.ToPoint2D()) > 0.01 || Point2D.Distance(a.StartPoint, EndPoint.ToPoint2D()) > 0.01))
            {
                // cos(π − a) = −cos a, so the end points are mirrored across the vertical line
                // through the center. If the plane's X axis is world −X and T0 = 0, the 3D start
                // is center + (−r, 0, 0), and angle π gives that same 2D point.
                a = new Arc2D(center.ToPoint2D(), radius, DMath.PI - domain.T0, DMath.PI - domain.T1);
            }

            a.ObjectData = objectData;
            return a;
        }

        /// <summary>
        /// Rebuilds the arc in plane3D's 2D coordinates from the projected center and ends.
        /// </summary>
        public override ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            Arc2D a = new Arc2D(center.ToPoint2D(plane3D), StartPoint.ToPoint2D(plane3D), EndPoint.ToPoint2D(plane3D), 0.01);
            // Example: a 3D sweep of π/2 that comes out as 3π/2 after projection is rebuilt with
            // the ends swapped, which restores π/2. fixOrientation = false keeps the first result.
            if (Math.Abs(a.AngleInRadians - AngleInRadians) >= 0.01 && fixOrientation == true)
            {
                a = new Arc2D(center.ToPoint2D(plane3D), EndPoint.ToPoint2D(plane3D), StartPoint.ToPoint2D(plane3D), 0.01);
            }
            a.ObjectData = objectData;
            return a;
        }

        /// <summary>
        /// StartPoint and EndPoint are computed from center, so both are cloned before center.Round
        /// changes the center. UpdatePoints then refits the center and the domain to the rounded
        /// points.
        /// </summary>
        public override void Round(int d)
        {
            Point3D p1 = null;
            Point3D p2 = (Point3D)StartPoint.Clone();
            p1 = (Point3D)EndPoint.Clone();
            p2.Round(d);
            p1.Round(d);
            center.Round(d);
            UpdatePoints(p2, p1, true);
        }

        /// <summary>
        /// A precision below 1 is turned into a digit count by multiplying by 10 until it reaches
        /// 1; for example, 0.5 gives Round(1).
        /// </summary>
        public override void Round(double precision)
        {
            if (precision < 1)
            {
                int i = 0;
                while (precision < 1)
                {
                    precision *= 10;
                    i++;
                }
                Round(i);
                return;
            }
            // A precision of 1 or more is used directly as a digit count after flooring, so 2.7
            // gives Round(2).
            Round((int)Math.Floor(precision));
        }

        /// <summary>
        /// Only a sweep within precision of +2π counts as closed; a domain of length −2π does not.
        /// </summary>
        public override bool IsClosed(double precision = 1e-06)
        {
            return Math.Abs(domain.Length - DMath.TwoPI) < precision;
        }

        /// <summary>
        /// Degeneracy depends on the radius alone, so a zero sweep on a normal radius is not
        /// degenerate.
        /// </summary>
        public override bool IsDegenerated(double precision = 1e-06)
        {
            return radius < precision;
        }

        public override void ProjectTo(PlanarSurface plane)
        {
            base.ProjectTo(plane);
        }
        /// <summary>
        /// Format is start-end-center-angle-radius. A non-Trigo arc shows the complementary angle
        /// |2π − angle| and ends with "fw"; for example, π/2 is shown as 4.712.
        /// </summary>
        public override string ToString()
        {
            if (Orientation == ArcOrientation.Trigo)
                return StartPoint.ToString() + "-" + EndPoint.ToString() + "-" + center.ToString() + "-" + AngleInRadians.ToString("F3") + "-" + radius.ToString("F3");
            else
                return StartPoint.ToString() + "-" + EndPoint.ToString() + "-" + center.ToString() + "-" + Math.Abs(DMath.TwoPI - AngleInRadians).ToString("F3") + "-" + radius.ToString("F3") + "fw";
        }

        /// <summary>
        /// Shifts domain.T0 and domain.T1 so the ends sit at the given points, optionally refitting
        /// the center first. It acts only when both points are non-null and the plane is XY or XZ;
        /// otherwise it does nothing.
        /// </summary>
        public virtual void UpdatePoints(Point3D startPoint, Point3D endPoint, bool updateCenter = false, bool concatenate = false, double precision = 0.0001)
        {
            if (startPoint != null && endPoint != null)
            {
                if (plane.IsXY() || plane.IsXZ())
                {
                    if (updateCenter)
                    {
                        // The circles use the current radius around each new end, so their
                        // crossings are the centers that keep that radius. The own plane is used
                        // when center and ends are collinear.
                        PlanarSurface p1 = new PlanarSurface(center, startPoint, endPoint);
                        if (p1.Normal.IsZero)
                        {
                            p1 = (PlanarSurface)plane.Clone();
                        }
                        Circle3D c1 = new Circle3D(p1, startPoint, radius);
                        Circle3D c2 = new Circle3D(p1, endPoint, radius);
                        Point3D p2 = null;
                        Point3D p3 = null;
                        if (Circle3D.Intersection(c1, c2, out p2, out p3) == CircleIntersectionType.TwoPoints)
                        {
                            if (p2 != null && p3 != null)
                            {
                                Point3D a1 = null;
                                double d1 = Point3D.Distance(center, p2);
                                double d2 = Point3D.Distance(center, p3);
                                a1 = d1 < d2 ? p2 : p3;
                                // The midpoint of the two candidates is also used when they are
                                // nearly equally far from the old center, so no arbitrary side is
                                // picked.
                                if ((d1 < 0.01 && d2 < 0.01) || Math.Abs(d1 - d2) < 0.01)
                                    a1 = (p2 + p3) / 2;
                                // The refit is accepted only within 1 unit of the old center, and
                                // the radius is then taken from the start point alone.
                                if (Point3D.Distance(center, a1) < 1)
                                {
                                    center = a1;
                                    radius = Point3D.Distance(startPoint, center);
                                }
                            }
                        }

                    }
                    bool nullArc = false;
                    // nullArc marks new ends lying opposite each other through the center, a half
                    // circle, tested at five times precision.
                    if (Vector3D.AreOpposite(new Vector3D(startPoint - Center), new Vector3D(endPoint - Center), precision * 5))
                    {
                        nullArc = true;
                    }

                    Vector3D v1 = new Vector3D();
                    Vector3D v2 = new Vector3D();
                    v1 = new Vector3D(startPoint - center);
                    v2 = new Vector3D(endPoint - center);
                    // These angles are measured from the world X axis about the plane normal,
                    // while the domain is read against the plane's own X axis. The branches below
                    // reconcile the two case by case.
                    double angle1 = Vector3D.SignedAngleBetween(Vector3D.AxisX, v1, plane.Normal);
                    double angle2 = Vector3D.SignedAngleBetween(Vector3D.AxisX, v2, plane.Normal);
                    double startOffsetAngle = 0.0;
                    double offsetAngle = 0.0;

                    // On an XY plane with a −Z normal, π is subtracted from the start angle, and a
                    // result within precision of −2π is snapped to 0.
                    if (plane.IsXY() && plane.Normal == Vector3D.NegativeAxisZ)
                    {
                        angle1 -= Math.PI;
                        if (Math.Abs(angle1 + 2 * Math.PI) < precision)
                        {
                            angle1 += 2 * Math.PI;
                        }
                    }

                    // On a +Z XY plane, a start at π is flipped to −π when the increasing domain
                    // starts below zero, keeping it on the same side of the ±π seam as T0.
                    if (plane.IsXY() && plane.Normal == Vector3D.AxisZ && Math.Abs(angle1 - Math.PI) < precision && (Domain.IsIncreasing && domain.T0 < -precision))
                    {
                        angle1 *= -1;
                    }
                    // For a T0 above π, the target is written as 2π − |angle1|; for example,
                    // angle1 = −π/2 becomes 3π/2, so it compares with T0 on the same scale.
                    if (StartAngleInRadians > Math.PI + precision && StartAngleInRadians < DMath.TwoPI + precision)
                    {
                        startOffsetAngle = domain.T0 - (DMath.TwoPI - Math.Abs(angle1));
                    }
                    else
                    {
                        startOffsetAngle = domain.T0 - angle1;
                        // With T0 at +π or −π on an increasing domain and a plain difference above
                        // π, the full-turn form is used instead, subtracted at +π and added at −π.
                        if (Domain.IsIncreasing && Math.Abs(StartAngleInRadians - Math.PI) < precision && Math.Abs(startOffsetAngle) > Math.PI)
                        {
                            startOffsetAngle = domain.T0 - (DMath.TwoPI - Math.Abs(angle1));
                        }
                        else if (Domain.IsIncreasing && Math.Abs(StartAngleInRadians + Math.PI) < precision && Math.Abs(startOffsetAngle) > Math.PI)
                        {
                            startOffsetAngle = domain.T0 + (DMath.TwoPI - Math.Abs(angle1));
                        }
                    }

                    // Same π shift for the end on a −Z XY plane. A half circle whose start ended
                    // near −π gets a full turn added to the end angle so that the sweep stays π.
                    if (plane.IsXY() && plane.Normal == Vector3D.NegativeAxisZ)
                    {
                        angle2 -= Math.PI;

                        if (nullArc && Math.Abs(angle1 + Math.PI) < 0.0001)
                        {
                            angle2 += DMath.TwoPI;
                        }
                    }

                    // Mirror of the start rule: on a +Z plane, an end at −π becomes +π when the
                    // increasing domain ends above zero.
                    if (plane.IsXY() && plane.Normal == Vector3D.AxisZ && Math.Abs(angle2 + Math.PI) < precision && Domain.IsIncreasing && domain.T1 > precision)
                    {
                        angle2 *= -1;
                    }
                    // For T1 between π and 2π, the target is 2π − |angle2|; below 2π the plain
                    // difference is used; at 2π or above, angle2 is compared with T1 after
                    // removing one full turn.
                    if (EndAngleInRadians > Math.PI + precision && EndAngleInRadians < DMath.TwoPI - precision)
                    {
                        offsetAngle = domain.T1 - (DMath.TwoPI - Math.Abs(angle2));
                        if (concatenate && Math.Abs(EndAngleInRadians - DMath.TwoPI) < precision && (Domain.IsIncreasing && offsetAngle > 0.0 && StartAngleInRadians > Math.PI + precision))
                            offsetAngle *= -1;
                    }
                    else if (EndAngleInRadians < DMath.TwoPI)
                    {
                        // Worked case: domain (0, π/2) on a +Z XY plane with the end moved to
                        // angle π/3 gives an offset of π/6, so T1 becomes π/3 while the start
                        // offset stays 0.
                        offsetAngle = domain.T1 - angle2;
                    }
                    else if (angle2 < 0)
                    {
                        offsetAngle = domain.T1 - DMath.TwoPI - angle2;
                    }
                    else
                    {
                        offsetAngle = domain.T1 - DMath.TwoPI - angle2;
                    }
                    // Without concatenate, an offset within 0.1 of ±π is moved toward zero by π,
                    // and again if still that close; for example, 3.2 becomes 3.2 − π ≈ 0.058.
                    if (!concatenate)
                    {
                        if (startOffsetAngle - 0.1 <= -Math.PI)
                        {
                            startOffsetAngle += Math.PI;
                            if (startOffsetAngle - 0.1 <= -Math.PI)
                                startOffsetAngle += Math.PI;
                        }
                        else if (startOffsetAngle + 0.1 >= Math.PI)
                        {
                            startOffsetAngle -= Math.PI;
                            if (startOffsetAngle + 0.1 >= Math.PI)
                                startOffsetAngle -= Math.PI;
                        }

                        // The end offset may be reduced up to three times: the extra step applies
                        // when it is still within 0.5 of π and T1 lies within 0.1 of π.
                        if (offsetAngle - 0.1 <= -Math.PI)
                        {
                            offsetAngle += Math.PI;
                            if (offsetAngle - 0.1 <= -Math.PI)
                                offsetAngle += Math.PI;
                        }
                        else if (offsetAngle + 0.1 >= Math.PI)
                        {
                            offsetAngle -= Math.PI;
                            if (offsetAngle + 0.1 >= Math.PI)
                                offsetAngle -= Math.PI;
                            else if (offsetAngle + 0.5 >= Math.PI && Math.Abs(domain.T1 - Math.PI) < 0.1)
                                offsetAngle -= Math.PI;
                            if (offsetAngle + 0.1 >= Math.PI)
                                offsetAngle -= Math.PI;
                        }
                    }

                    // The two ends move independently, so the sweep changes by startOffsetAngle −
                    // offsetAngle.
                    domain.T0 -= startOffsetAngle;
                    domain.T1 -= offsetAngle;


                    // When concatenating, the domain is brought back by whole turns. Both ends
                    // shift by 2π if the domain lies past 2π or past −2π; only T1 shifts when the
                    // start sits at 0; otherwise a half circle whose offset landed on π shifts by
                    // π at both ends.
                    if (concatenate)
                    {
                        if (StartAngleInRadians > Math.PI && EndAngleInRadians > DMath.TwoPI)
                        {
                            domain.T0 -= DMath.TwoPI;
                            domain.T1 -= DMath.TwoPI;
                        }
                        else
                        if (EndAngleInRadians < -Math.PI && StartAngleInRadians < -DMath.TwoPI)
                        {
                            domain.T0 += DMath.TwoPI;
                            domain.T1 += DMath.TwoPI;
                        }
                        if (Math.Abs(StartAngleInRadians) < precision && EndAngleInRadians > DMath.TwoPI)
                        {
                            domain.T1 -= DMath.TwoPI;
                        }
                        else  if (Math.Abs(StartAngleInRadians) < precision && EndAngleInRadians < -DMath.TwoPI)
                        {
                            domain.T1 += DMath.TwoPI;
                        }
                        else
                        if (nullArc)
                        {
                            if (Math.Abs(startOffsetAngle - Math.PI) < precision)
                            {
                                domain.T0 += Math.PI;
                                domain.T1 += Math.PI;
                            }
                            else if (Math.Abs(offsetAngle - Math.PI) < precision)
                            {
                                domain.T0 -= Math.PI;
                                domain.T1 -= Math.PI;
                            }
                        }
                    }

                    // The plane's equation and coordinate system are refreshed only on this path;
                    // the skipped cases above leave them as they were.
                    plane.UpdateEquation();
                    plane.UpdateCS();
                }
            }
        }

        /// <summary>
        /// Moves the end nearest to point, if within 0.2, onto the place where the line through
        /// point along tangent meets the full circle. Only T0 or only T1 changes; center, radius
        /// and the other end stay. Nothing happens for null inputs, other planes, no end nearby, or
        /// a line that misses the circle.
        /// </summary>
        public virtual void UpdatePoints(Point3D point, Vector3D tangent)
        {
            if (point != null && tangent != null)
            {
                if (plane.IsXY() || plane.IsXZ())
                {
                    bool startPointPicking = false;
                    bool endPointPicking = false;
                    double d1 = Point3D.Distance(StartPoint, point);
                    double d2 = Point3D.Distance(EndPoint, point);

                    // When both ends are equally close, the end point is picked.
                    if (d1 < 0.2 || d2 < 0.2)
                    {
                        if (d1 < d2)
                            startPointPicking = true;
                        else
                            endPointPicking = true;
                    }

                    if (startPointPicking || endPointPicking)
                    {
                        Circle3D c = new Circle3D(plane, center, radius);
                        tangent.Normalize();
                        // The second point of the line lies one unit along the normalized tangent
                        // from point.
                        Line3D line = new Line3D(point, point + (Point3D)tangent);
                        List<Point3D> pts = null;
                        var t = Circle3D.Intersection(c, line, out pts);
                        if (t == CircleLineIntersectionType.UniquePoint || t == CircleLineIntersectionType.TwoPoints)
                        {
                            if (pts != null && pts.Count > 0)
                            {
                                // The first crossing is used unless there are two, the second is
                                // nearer to point and lies within 0.2 of it.
                                Point3D pt = pts[0];
                                if (t == CircleLineIntersectionType.TwoPoints && pts.Count == 2 && Point3D.Distance(pts[1], point) < 0.2 && Point3D.Distance(pts[1], point) < Point3D.Distance(pts[0], point))
                                    pt = pts[1];
                                if (startPointPicking)
                                {
                                    // d2 still holds the old end's distance from point, so the
                                    // crossing is replaced by the current start when it lies
                                    // farther from point than the end does.
                                    d1 = Point3D.Distance(pt, point);
                                    if (d2 < d1)
                                        pt = StartPoint;
                                }
                                else
                                {
                                    // Mirror rule for the end: the current end is kept when the
                                    // crossing is farther from point than the start is.
                                    d2 = Point3D.Distance(pt, point);
                                    if (d2 > d1)
                                        pt = EndPoint;
                                }

                                Vector3D v1 = new Vector3D(pt - center);
                                double angle = 0.0;
                                // As in the other UpdatePoints, the angle is measured from world X
                                // about the normal, with π removed on −Z XY planes.
                                double angle2 = Vector3D.SignedAngleBetween(Vector3D.AxisX, v1, plane.Normal);


                                if (startPointPicking)
                                {
                                    // The start changes only if the chosen point is still within
                                    // 0.2 of the current start.
                                    if (Point3D.Distance(StartPoint, pt) < 0.2)
                                    {
                                        if (plane.IsXY())
                                        {
                                            if (plane.Normal == Vector3D.NegativeAxisZ)
                                            {
                                                angle2 -= Math.PI;
                                            }
                                        }
                                        // Same full-turn comparison as the other overload, without
                                        // its precision slack.
                                        if (StartAngleInRadians > Math.PI)
                                        {
                                            angle = domain.T0 - (DMath.TwoPI - Math.Abs(angle2));
                                        }
                                        else
                                        {
                                            angle = domain.T0 - angle2;
                                        }

                                        // Same wrap as in the other overload: an angle within 0.1
                                        // of ±π is moved toward zero by π, at most twice.
                                        if (angle - 0.1 <= -Math.PI)
                                        {
                                            angle += Math.PI;
                                            if (angle - 0.1 <= -Math.PI)
                                                angle += Math.PI;
                                        }
                                        else if (angle + 0.1 >= Math.PI)
                                        {
                                            angle -= Math.PI;
                                            if (angle + 0.1 >= Math.PI)
                                                angle -= Math.PI;
                                        }

                                        domain.T0 -= angle;
                                    }
                                }
                                else if (endPointPicking && Point3D.Distance(EndPoint, pt) < 0.2)
                                {
                                    if (plane.IsXY())
                                    {
                                        if (plane.Normal == Vector3D.NegativeAxisZ)
                                        {
                                            angle2 -= Math.PI;
                                        }
                                    }
                                    // For T1 above 2π, the target is 2π + |angle2|; between π and
                                    // 2π it is 2π − |angle2|.
                                    if (EndAngleInRadians > Math.PI)
                                        angle = (EndAngleInRadians > DMath.TwoPI ? domain.T1 - (DMath.TwoPI + Math.Abs(angle2)) : domain.T1 - (DMath.TwoPI - Math.Abs(angle2)));
                                   
                                    else
                                        angle = domain.T1 - angle2;

                                    if (angle - 0.1 <= -Math.PI)
                                    {
                                        angle += Math.PI;
                                        if (angle - 0.1 <= -Math.PI)
                                            angle += Math.PI;
                                    }
                                    else if (angle + 0.1 >= Math.PI)
                                    {
                                        angle -= Math.PI;
                                        if (angle + 0.1 >= Math.PI)
                                            angle -= Math.PI;
                                    }

                                    // Only the end angle moves, so the sweep changes by −angle.
                                    domain.T1 -= angle;
                                }

                                plane.UpdateEquation();
                                plane.UpdateCS();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Simplified arcs answer from the stored orientation; others build a new one-curve path on
        /// every call and ask it.
        /// </summary>
        public virtual bool IsTrigo()
        {
            if (simplified)
                return orientation == ArcOrientation.Trigo;
            return ToPath().IsTrigo();
        }

        public virtual bool IsTrigo(PlanarSurface plane)
        {
            if (simplified)
                return orientation == ArcOrientation.Trigo;
            return ToPath().IsTrigo(plane);
        }

        /// <summary>
        /// Reverses the arc when its winding as seen from plane differs from trigo. Without a
        /// plane, the arc's own refreshed plane from IsPlanar is used.
        /// </summary>
        public virtual void Orient(bool trigo, PlanarSurface plane = null)
        {
            if (plane == null)
            {
                this.IsPlanar(out plane);
            }
            if (plane != null)
            {
                if (IsTrigo(plane) != trigo)
                {
                    Reverse();
                }
            }
        }

        /// <summary>
        /// Distance from the chord's midpoint to the center compared with the radius; a quarter
        /// circle of radius 1 gives 1 − 0.7071 ≈ 0.293. It depends only on the end points, so an
        /// arc and its complement give the same value.
        /// </summary>
        public double GetChordalSize()
        {
            Segment3D s = new Segment3D(StartPoint, EndPoint);
            Point3D m = s.MidPoint;
            return Math.Abs(Point3D.Distance(center, m) - radius);
        }

        /// <summary>
        /// Only simplified arcs keep the requested orientation; every other arc is set to Trigo.
        /// </summary>
        internal void SetArcOrientationMethod(ArcOrientation newOrientation)
        {
            if (simplified)
                orientation = newOrientation;
            else
                orientation = ArcOrientation.Trigo;
        }

        #endregion
        #region Static methods

        /// <summary>
        /// Finds the center of a circle of the given radius through both points in the plane with
        /// the given normal, on the side chosen by the radius sign. Returns null for a null point,
        /// a zero radius or a zero normal.
        /// </summary>
        public static Point3D GetCenter(Point3D startPoint, Point3D endPoint, double signedRadius, Vector3D normal)
        {
            if (startPoint != null && endPoint != null)
            {
                if (signedRadius != 0)
                {
                    if (!normal.IsZero)
                    {
                        Segment3D q = new Segment3D(startPoint, endPoint);
                        double chordHalfLength = q.Length / 2;
                        // A radius shorter than half the chord cannot reach both points, so it is
                        // replaced using the half chord length and the radius sign, which puts the
                        // center on the chord's midpoint.
                        if (Math.Abs(signedRadius) < chordHalfLength)
                            signedRadius = Utility.Sign(chordHalfLength, signedRadius);
                        // Example: points (0,0,0) and (2,0,0) with radius 2 give a half chord of 1
                        // and a distance of √3 ≈ 1.732 from the midpoint.
                        double distFromMiddle = Math.Sqrt(Math.Abs(Math.Pow(signedRadius, 2) - Math.Pow(chordHalfLength, 2)));
                        // Normal × chord direction points across the chord within the plane; with
                        // normal +Z and a chord along +X, it is +Y, giving a center of (1, 1.732,
                        // 0) in the example.
                        Vector3D v1 = Vector3D.Cross(normal, q.Direction);
                        v1.Normalize();
                        v1.Length *= distFromMiddle;
                        // ..si rayon negatif, alors le centre est dans l'autre sens
                        if (signedRadius < 0)
                            v1.Reverse();
                        Point3D center = q.MidPoint.Clone() as Point3D;
                        center.TransformBy(new Translation3D(v1).Matrix);
                        return center;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Intersects the full circle with the line, then keeps only the points whose angle the
        /// domain includes. Results other than one or two points pass through unchanged, and pts is
        /// null whenever Disjoint comes from this filtering.
        /// </summary>
        public static CircleLineIntersectionType Intersection(Arc3D arc, Line3D l, out List<Point3D> pts)
        {
            double start;
            double end;
            bool startIn;
            bool endIn;
            CircleLineIntersectionType res = Circle3D.Intersection((Circle3D)arc, l, out pts);
            if (res == CircleLineIntersectionType.UniquePoint)
            {
                if (pts != null && pts.Count == 1)
                {
                    Vector3D v1 = new Vector3D(pts[0] - arc.Center);
                    // The angle is measured from the start point that Circle3D exposes, about the
                    // plane normal, and checked with Includes(angle, true).
                    double angle = Vector3D.SignedAngleBetween(new Vector3D(((Circle3D)arc).StartPoint - arc.Center), v1, arc.plane.Normal);
                    if (arc.domain.Includes(angle, true))
                    {
                        res = CircleLineIntersectionType.UniquePoint;
                    }
                    else
                    {
                        res = CircleLineIntersectionType.Disjoint;
                        pts = null;
                    }
                }
            }
            else if (res == CircleLineIntersectionType.TwoPoints)
            {
                if (pts != null && pts.Count == 2)
                {
                    Vector3D v1 = new Vector3D(pts[0] - arc.Center);
                    Vector3D v2 = new Vector3D(pts[1] - arc.Center);
                    // Both crossings are measured from the same Circle3D start point, so their
                    // angles can be tested against the one domain.
                    Vector3D v = new Vector3D(((Circle3D)arc).StartPoint - arc.Center);

                    start = Vector3D.SignedAngleBetween(v, v1, arc.plane.Normal);
                    end = Vector3D.SignedAngleBetween(v, v2, arc.plane.Normal);

                    startIn = arc.domain.Includes(start, true);
                    endIn = arc.domain.Includes(end, true);
                    // Exactly one crossing inside turns the result into UniquePoint, and the other
                    // crossing is removed from pts.
                    if (endIn && startIn)
                    {
                        res = CircleLineIntersectionType.TwoPoints;
                    }
                    else if (!endIn && startIn)
                    {
                        res = CircleLineIntersectionType.UniquePoint;
                        pts.RemoveAt(1);
                    }
                    else if (endIn && !startIn)
                    {
                        res = CircleLineIntersectionType.UniquePoint;
                        pts.RemoveAt(0);
                    }
                    else
                    {
                        res = CircleLineIntersectionType.Disjoint;
                        pts = null;
                    }
                }
            }
            return res;
        }

        #endregion

        #region ITransformable3D Members

        /// <summary>
        /// Rotates center and both ends, then rebuilds radius, plane and domain from the rotated
        /// points. When either end coincides with the rotated center, only the center moves.
        /// </summary>
        public override void Rotate(Rotation3D rotation)
        {
            Point3D c = (Point3D)center.Clone();

            Point3D start = (Point3D)StartPoint.Clone();
            Point3D end = (Point3D)EndPoint.Clone();

            c.TransformBy(rotation.Matrix);
            start.TransformBy(rotation.Matrix);
            end.TransformBy(rotation.Matrix);

            Center = c;

            if (start != c && end != c)
            {
                Vector3D v1 = new Vector3D(start - c);
                Vector3D v2 = new Vector3D(end - c);
                // Ends whose distances from the center differ by 0.0001 or more leave an empty
                // domain, while radius and plane keep their old values.
                if (Math.Abs(v1.Length - v2.Length) < 0.0001)
                {
                    radius = v1.Length;
                    Vector3D vn = Vector3D.Cross(v1, v2);
                    // v1 × v2 is usable only when the ends are not collinear with the center;
                    // otherwise the old normal rotated by the same matrix gives the plane.
                    if (vn.Length > 0.0001)
                    {
                        plane = new PlanarSurface(c, vn);
                    }
                    else
                    {
                        vn = (Vector3D)plane.Normal.Clone();
                        vn.TransformBy(rotation.Matrix);
                        plane = new PlanarSurface(c, vn);
                    }

                    // Angles are measured in the new plane's own axes, as StartPoint and EndPoint
                    // expect.
                    double a = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                    double b = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);
                    domain = new AngleInRadiansInterval(a, b);
                }
                else
                {
                    domain = new AngleInRadiansInterval();
                }
            }
        }

        /// <summary>
        /// Transforms center and both ends. Rotations and mirrors rebuild plane and domain
        /// directly; scaling also multiplies the radius. Translations and scales then only refresh
        /// the plane's point and equation, while every other case refits the domain with
        /// UpdatePoints.
        /// </summary>
        public override void TransformBy(Transformation3D transformation)
        {
            Point3D c = (Point3D)center.Clone();

            Point3D start = (Point3D)StartPoint.Clone();
            Point3D end = (Point3D)EndPoint.Clone();

            // The old domain is kept for the increasing and length comparisons below.
            AngleInRadiansInterval dom = (AngleInRadiansInterval)domain.Clone();

            c.TransformBy(transformation.Matrix);
            start.TransformBy(transformation.Matrix);
            end.TransformBy(transformation.Matrix);

            if (transformation.IsRotation || transformation.IsTransRotation || transformation.IsMirror)
            {
                if (start != c && end != c)
                {
                    Vector3D v1 = new Vector3D(start - c);
                    Vector3D v2 = new Vector3D(end - c);
                    if (Math.Abs(v1.Length - v2.Length) < 0.0001)
                    {
                        // The old plane's coordinate system is transformed in place, and a new
                        // plane is built from its origin with normal X × Y.
                        plane.CS.TransformBy(transformation);
                        plane = new PlanarSurface(plane.CS.Origin, Vector3D.Cross(plane.CS.AxisX, plane.CS.AxisY));

                        double angle = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                        double end0 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);

                        // Rebuilds both ends from the measured angles in the new plane, the same
                        // way StartPoint does, so they can be checked against the transformed
                        // points.
                        Matrix A = new Matrix(3, 3);
                        A[0, 0] = plane.CS.AxisX.X;
                        A[1, 0] = plane.CS.AxisX.Y;
                        A[2, 0] = plane.CS.AxisX.Z;
                        A[0, 1] = plane.CS.AxisY.X;
                        A[1, 1] = plane.CS.AxisY.Y;
                        A[2, 1] = plane.CS.AxisY.Z;
                        A[0, 2] = plane.CS.AxisZ.X;
                        A[1, 2] = plane.CS.AxisZ.Y;
                        A[2, 2] = plane.CS.AxisZ.Z;

                        Vector a = new Vector(3);
                        a[0] = radius * Math.Cos(angle);
                        a[1] = radius * Math.Sin(angle);
                        Vector x = A * a;

                        Vector f = new Vector(3);
                        f[0] = radius * Math.Cos(end0);
                        f[1] = radius * Math.Sin(end0);
                        Vector g = A * f;

                        Point3D newStart = new Point3D(c.X, c.Y, c.Z);
                        newStart.X += x[0];
                        newStart.Y += x[1];
                        newStart.Z += x[2];

                        Point3D newEnd = new Point3D(c.X, c.Y, c.Z);
                        newEnd.X += g[0];
                        newEnd.Y += g[1];
                        newEnd.Z += g[2];

                        // If the rebuilt ends miss the transformed ones by more than 0.001, the
                        // two angles are swapped, so the domain runs from the transformed end to
                        // the transformed start.
                        if (!start.Equals(newStart, 0.001) || !end.Equals(newEnd, 0.001))
                        {
                            angle = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);
                            end0 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                        }

                        domain = new AngleInRadiansInterval(angle, end0);
                        // A domain that turned decreasing while the old one was increasing, with
                        // its start within 0.01 of π, gets a full turn removed from T0; for
                        // example, (π, π/2) becomes (−π, π/2), increasing with a sweep of 3π/2.
                        if (domain.IsIncreasing == false && dom.IsIncreasing)
                        {
                            if (Math.Abs(DMath.PI - angle) < 0.01)
                            {
                                domain.T0 -= (DMath.TwoPI);
                            }
                        }
                        else if (Math.Abs(Domain.Length - dom.Length) > 0.01 && Math.Abs(DMath.TwoPI - (Domain.Length + dom.Length)) < 0.01 && domain.T0 < 0)
                        {
                            // Reached when the sweep changed and the old and new sweeps add up to
                            // 2π with T0 negative, for example π/2 before and 3π/2 after. The
                            // complementary arc was picked, so both angles and both points are
                            // swapped, and UpdatePoints later receives them in the new order.
                            double save = domain.T0;
                            domain.T0 = domain.T1;
                            domain.T1 = save;
                            Point3D ptemp = start.Clone() as Point3D; start = end.Clone() as Point3D; end = ptemp.Clone() as Point3D;
                        }
                    }
                }
            }

            if (transformation.IsScale)
            {
                // The center was already scaled by the matrix; only the radius is multiplied by
                // the factor here.
                Scale3D s = (Scale3D)(object)transformation;
                radius *= s.Factor;
            }
            Center = c;

            // A translation or scale keeps every angle, so only the plane's point and equation are
            // updated.
            if (transformation.IsTranslation || transformation.IsScale)
            {
                plane.Point = c;
                plane.UpdateEquation();
            }
            else
            {
                // Every other transformation refits the angles to the transformed ends without
                // recentering. UpdatePoints acts only on XY or XZ planes, so other planes keep the
                // domain computed above.
                UpdatePoints(start, end, false, false);
            }
        }

        #endregion
    }
}
