// Written to fill the 3D circle that Arc3D derives from and the geometry files build (ValvoNia.Cad.Geometry.Geometry3D.Circle3D); no part held it.
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using Vector = ValvoNia.Cad.Geometry.Array.Vector;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    /// <summary>
    /// A full circle in 3D given by its centre, its radius and the plane it lies in. Angles are
    /// measured in the plane's coordinate system from its X axis, as Arc3D does.
    /// </summary>
    [Serializable]
    [XmlRoot("Circle3D")]
    [XmlInclude(typeof(Arc3D))]
    public class Circle3D : ICurve3D, ICloneable
    {
        #region Instance fields
        protected PlanarSurface plane;
        protected Point3D center;
        protected double radius;
        protected object objectData;
        protected bool simplified;
        #endregion

        #region Properties
        [XmlElement("Center", Order = 0)]
        public Point3D Center
        {
            get { return center; }
            set { center = value; }
        }

        [XmlElement("Radius", Order = 1)]
        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        [XmlIgnore]
        public double Diameter
        {
            get { return 2 * radius; }
        }

        [XmlElement("Plane", Order = 2)]
        public PlanarSurface Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        [XmlIgnore]
        public object ObjectData
        {
            get { return objectData; }
            set { objectData = value; }
        }

        [XmlIgnore]
        public bool Simplified
        {
            get { return simplified; }
            set { simplified = value; }
        }

        /// <summary>
        /// The point at angle 0 of the plane's coordinate system; a full circle starts and ends there.
        /// </summary>
        [XmlIgnore]
        public Point3D StartPoint { get { return PointAtAngle(0.0); } }

        [XmlIgnore]
        public Point3D EndPoint { get { return PointAtAngle(0.0); } }

        [XmlIgnore]
        public double Length { get { return 2 * Math.PI * radius; } }

        [XmlIgnore]
        public double LengthSquared { get { return Length * Length; } }

        [XmlIgnore]
        public Point3D MidPoint { get { return center; } }

        [XmlIgnore]
        public double CircleRadius { get { return radius; } }

        [XmlIgnore]
        public bool IsMultiCurve { get { return false; } }

        [XmlIgnore]
        public CurveType CurveType { get { return CurveType.Circle; } }

        /// <summary>
        /// The box of the circle: along each world axis the circle reaches r * sqrt(1 - n²) from
        /// its centre, n being the plane normal's component on that axis. Null without a centre or
        /// with a radius that is not positive.
        /// </summary>
        [XmlIgnore]
        public BoundingBox3D BoundingBox
        {
            get
            {
                if (center == null || !(radius > 0))
                    return null;
                Vector3D n = (Vector3D)plane.Normal.Clone();
                n.Normalize();
                double ex = radius * Math.Sqrt(Math.Max(0.0, 1 - n.X * n.X));
                double ey = radius * Math.Sqrt(Math.Max(0.0, 1 - n.Y * n.Y));
                double ez = radius * Math.Sqrt(Math.Max(0.0, 1 - n.Z * n.Z));
                return new BoundingBox3D(center.X - ex, center.Y - ey, center.Z - ez, center.X + ex, center.Y + ey, center.Z + ez);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// A zero circle at the origin in the XY plane.
        /// </summary>
        public Circle3D()
        {
            center = new Point3D();
            plane = new PlanarSurface(new Point3D(), Vector3D.AxisZ);
            radius = 0;
            simplified = false;
        }

        /// <summary>
        /// A circle parallel to XY through the centre.
        /// </summary>
        public Circle3D(Point3D center, double radius) : this()
        {
            this.center = center;
            this.radius = radius;
            plane = new PlanarSurface(center, Vector3D.AxisZ);
        }

        public Circle3D(double x, double y, double z, double radius) : this(new Point3D(x, y, z), radius)
        {
        }

        public Circle3D(PlanarSurface circlePlane, Point3D center, double radius) : this()
        {
            plane = circlePlane;
            this.center = center;
            this.radius = radius;
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// The centre and plane are deep-copied; ObjectData is shared by reference.
        /// </summary>
        public virtual object Clone()
        {
            Circle3D c = new Circle3D((PlanarSurface)plane.Clone(), (Point3D)center.Clone(), radius);
            c.objectData = objectData;
            c.simplified = simplified;
            return c;
        }

        public virtual Path3D ToPath()
        {
            return new Path3D(true)
            {
                Curves = { this }
            };
        }

        /// <summary>
        /// Reverses the direction of travel by flipping the plane.
        /// </summary>
        public virtual void Reverse()
        {
            plane = new PlanarSurface(center, -1.0 * plane.Normal);
        }

        public virtual bool IsPlanar(out PlanarSurface plane)
        {
            plane = (PlanarSurface)this.plane.Clone();
            plane.UpdateCS();
            plane.UpdateEquation();
            plane.Point = Center;
            return true;
        }

        public virtual bool IsInPlane(PlanarSurface plane)
        {
            PlanarSurface p;
            if (IsPlanar(out p))
                return PlanarSurface.AreCoincident(p, plane);
            return false;
        }

        /// <summary>
        /// t maps linearly onto one full turn, so t = 0 and t = 1 give the start point. A
        /// non-positive radius returns null.
        /// </summary>
        public virtual Point3D PointAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentException("t must be in [0;1] .");
            if (radius > 0)
                return PointAtAngle(t * DMath.TwoPI);
            return null;
        }

        public virtual Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentException("t must be in [0;1] .");
            if (radius > 0)
            {
                Point3D p = PointAt(t);
                Vector3D v = Vector3D.Cross(plane.Normal, new Vector3D(p - center));
                v.Normalize();
                return v;
            }
            return null;
        }

        public virtual Path2D ToPath2D()
        {
            return new Path2D(new Circle2D(center.ToPoint2D(), radius) { ObjectData = objectData }, true);
        }

        public virtual ICurve2D ToCurve2D()
        {
            return new Circle2D(center.ToPoint2D(), radius) { ObjectData = objectData };
        }

        public virtual ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            return new Circle2D(center.ToPoint2D(plane3D), radius) { ObjectData = objectData };
        }

        public virtual void Round(int d)
        {
            center.Round(d);
            radius = Math.Round(radius, d);
        }

        /// <summary>
        /// A precision below 1 is turned into a decimal count, e.g. 0.001 gives 3.
        /// </summary>
        public virtual void Round(double precision)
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
            Round((int)Math.Floor(precision));
        }

        public virtual bool IsClosed(double precision = 1e-06)
        {
            return true;
        }

        public virtual bool IsDegenerated(double precision = 1e-06)
        {
            return radius < precision;
        }

        public virtual void ProjectTo(PlanarSurface plane)
        {
            center = center.ProjectTo(plane);
            this.plane = new PlanarSurface(center, plane.Normal);
        }

        public List<Point3D> GetPointList()
        {
            return new List<Point3D>() { StartPoint, EndPoint };
        }

        public virtual void Translate(Vector3D translation)
        {
            Translate(new Translation3D(translation));
        }

        public virtual void Translate(Translation3D translation)
        {
            TransformBy(translation);
        }

        /// <summary>
        /// Rotation of angle (radians) about an axis through the origin.
        /// </summary>
        public virtual void Rotate(double angle, Vector3D axis)
        {
            Rotate(new Rotation3D(axis, angle));
        }

        /// <summary>
        /// The centre and the plane's axes are turned; the radius stays.
        /// </summary>
        public virtual void Rotate(Rotation3D rotation)
        {
            TransformPlane(rotation);
        }

        public virtual void Scale(Point3D fixedPoint, double factor)
        {
            Scale(new Scale3D(factor, fixedPoint));
        }

        public virtual void Scale(Scale3D scale)
        {
            TransformBy(scale);
        }

        public virtual void TransformBy(Transformation3D transformation)
        {
            if (transformation.IsScale)
            {
                Scale3D s = (Scale3D)(object)transformation;
                radius *= s.Factor;
            }
            TransformPlane(transformation);
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Intersection of two circles of one plane. Circles in planes that do not coincide give
        /// NotOnSamePlane; concentric circles give Equals when the radii match within 0.0001 and
        /// Disjoint otherwise. p2 is set only for TwoPoints.
        /// </summary>
        public static CircleIntersectionType Intersection(Circle3D c1, Circle3D c2, out Point3D p1, out Point3D p2)
        {
            p1 = null;
            p2 = null;
            PlanarSurface pl1, pl2;
            c1.IsPlanar(out pl1);
            c2.IsPlanar(out pl2);
            if (!PlanarSurface.AreCoincident(pl1, pl2))
                return CircleIntersectionType.NotOnSamePlane;
            Vector3D u = new Vector3D(c2.Center - c1.Center);
            double d = u.Length;
            if (d < 0.0001)
                return Math.Abs(c1.Radius - c2.Radius) < 0.0001 ? CircleIntersectionType.Equals : CircleIntersectionType.Disjoint;
            if (d > c1.Radius + c2.Radius + 0.0001 || d < Math.Abs(c1.Radius - c2.Radius) - 0.0001)
                return CircleIntersectionType.Disjoint;
            u.Normalize();
            double a = (c1.Radius * c1.Radius - c2.Radius * c2.Radius + d * d) / (2 * d);
            double h2 = c1.Radius * c1.Radius - a * a;
            Point3D m = c1.Center + (Point3D)(a * u);
            if (h2 <= 1e-12)
            {
                p1 = m;
                return CircleIntersectionType.UniquePoint;
            }
            Vector3D w = Vector3D.Cross(pl1.Normal, u);
            w.Normalize();
            double h = Math.Sqrt(h2);
            p1 = m + (Point3D)(h * w);
            p2 = m - (Point3D)(h * w);
            return CircleIntersectionType.TwoPoints;
        }

        /// <summary>
        /// Intersection of the circle with an infinite line. A line that does not lie in the
        /// circle's plane gives NotOnSamePlane; pts stays null when the result is Disjoint.
        /// </summary>
        public static CircleLineIntersectionType Intersection(Circle3D c, Line3D l, out List<Point3D> pts)
        {
            pts = null;
            PlanarSurface pl;
            c.IsPlanar(out pl);
            Vector3D dir = (Vector3D)l.Direction.Clone();
            dir.Normalize();
            Vector3D n = (Vector3D)pl.Normal.Clone();
            n.Normalize();
            if (Math.Abs(Vector3D.Dot(n, dir)) > 0.0001 || !pl.IsInPlane(l.StartPoint))
                return CircleLineIntersectionType.NotOnSamePlane;
            double t = Vector3D.Dot(new Vector3D(c.Center - l.StartPoint), dir);
            Point3D foot = l.StartPoint + (Point3D)(t * dir);
            double dist = Point3D.Distance(foot, c.Center);
            if (dist > c.Radius + 0.0001)
                return CircleLineIntersectionType.Disjoint;
            pts = new List<Point3D>();
            double h2 = c.Radius * c.Radius - dist * dist;
            if (h2 <= 1e-12)
            {
                pts.Add(foot);
                return CircleLineIntersectionType.UniquePoint;
            }
            double h = Math.Sqrt(h2);
            pts.Add(foot - (Point3D)(h * dir));
            pts.Add(foot + (Point3D)(h * dir));
            return CircleLineIntersectionType.TwoPoints;
        }
        #endregion

        #region Equality
        public static bool operator ==(Circle3D left, Circle3D right)
        {
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null || (object)right == null)
                return false;
            if (left.GetType() != right.GetType())
                return false;
            if (left is Arc3D)
                return ReferenceEquals(left, right) || ((Arc3D)left).Equals((object)right);
            return Point3D.Distance(left.Center, right.Center) < 0.0001
                && Math.Abs(left.Radius - right.Radius) < 0.0001
                && PlanarSurface.AreCoincident(left.Plane, right.Plane);
        }

        public static bool operator !=(Circle3D left, Circle3D right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is Circle3D && this == (Circle3D)obj;
        }

        public override int GetHashCode()
        {
            // Equality is within a tolerance, so all circles share one hash code.
            return 0;
        }

        public override string ToString()
        {
            return center.ToString() + "-" + radius.ToString("F3");
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The point at the given angle (radians) from the plane's X axis.
        /// </summary>
        protected Point3D PointAtAngle(double angle)
        {
            if (plane.CS == null)
                plane.UpdateCS();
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
            v[0] = radius * Math.Cos(angle);
            v[1] = radius * Math.Sin(angle);
            Vector u = A * v;
            return new Point3D(center.X + u[0], center.Y + u[1], center.Z + u[2]);
        }

        /// <summary>
        /// Moves the centre and turns the plane's axes with the transformation, then rebuilds the
        /// plane through the new centre.
        /// </summary>
        private void TransformPlane(Transformation3D transformation)
        {
            if (plane.CS == null)
                plane.UpdateCS();
            Point3D c = (Point3D)center.Clone();
            Point3D x = (Point3D)center.Clone() + (Point3D)plane.CS.AxisX;
            Point3D y = (Point3D)center.Clone() + (Point3D)plane.CS.AxisY;
            c.TransformBy(transformation.Matrix);
            x.TransformBy(transformation.Matrix);
            y.TransformBy(transformation.Matrix);
            Vector3D ax = new Vector3D(x - c);
            Vector3D ay = new Vector3D(y - c);
            ax.Normalize();
            ay.Normalize();
            center = c;
            plane = new PlanarSurface(c, ax, ay);
            plane.UpdateEquation();
        }
        #endregion
    }
}
