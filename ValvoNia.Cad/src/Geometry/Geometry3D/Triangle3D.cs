/*
 * Models a triangle in 3D as a closed curve of three corner points, p0 → p1 → p2 → p0, and puts it
 * behind the ICurve3D contract. Perimeter, point and tangent queries build temporary Segment3D
 * edges in that fixed order and walk them by arc length. The transform methods (Translate, Rotate,
 * Scale, TransformBy) change the corner points in place, which is why Clone deep-copies them. Only
 * P0, P1 and P2 are written by XmlSerializer, in that element order; ObjectData and the derived
 * properties are ignored. ObjectData is not serialized but is passed along to the Triangle2D built
 * by the 2D conversions.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    [XmlRoot("Triangle3D")]
    public class Triangle3D : ICurve3D, ICloneable
    {
        #region Protected Data
        protected Point3D p0;
        protected Point3D p1;
        protected Point3D p2;
        protected object objectData;
        /// <summary>
        /// Only stored and returned through Simplified; nothing else in this class reads it.
        /// </summary>
        protected bool simplified;
        #endregion

        #region Public properties
        [XmlElement("P0", Order = 0)]
        public Point3D P0
        {
            get { return p0; }
            set { p0 = value; }
        }

        [XmlElement("P1", Order = 1)]
        public Point3D P1
        {
            get { return p1; }
            set { p1 = value; }
        }

        [XmlElement("P2", Order = 2)]
        public Point3D P2
        {
            get { return p2; }
            set { p2 = value; }
        }

        [XmlIgnore]
        public object ObjectData
        {
            get { return objectData; }
            set { objectData = value; }
        }

        [XmlIgnore]
        public Point3D StartPoint
        {
            get
            {
                return p0;
            }
        }

        [XmlIgnore]
        public Point3D EndPoint
        {
            get
            {
                // A closed curve ends where it starts, so the end point is also p0.
                return p0;
            }
        }

        [XmlIgnore]
        public double Length
        {
            get
            {
                // Perimeter: the three edge lengths summed in traversal order.
                return new Segment3D(p0, p1).Length + new Segment3D(p1, p2).Length + new Segment3D(p2, p0).Length;
            }
        }

        [XmlIgnore]
        public double LengthSquared
        {
            get
            {
                // Sum of the squared edge lengths, not the square of the perimeter: for sides 3,
                // 4, 5 this gives 9 + 16 + 25 = 50, while Length squared is 144.
                return new Segment3D(p0, p1).LengthSquared + new Segment3D(p1, p2).LengthSquared + new Segment3D(p2, p0).LengthSquared;
            }
        }

        [XmlIgnore]
        public Point3D MidPoint
        {
            get
            {
                // Builds the median from p0 to the midpoint of edge p1–p2; the point two thirds
                // along it is the centroid.
                Segment3D seg = new Segment3D(p0, new Segment3D(p1, p2).MidPoint);
                return seg.PointAt(2.0 / 3.0);
            }
        }

        [XmlIgnore]
        public double CircleRadius
        {
            get
            {
                // Distance from the centroid (MidPoint) to p0.
                Segment3D seg = new Segment3D(this.MidPoint, p0);
                return seg.Length;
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
        public BoundingBox3D BoundingBox
        {
            get
            {
                Point3D mi = null, ma = null;
                // Picks the corner that is strictly below both others by the Point3D < operator;
                // on ties it falls through to p2, and the maximum below is chosen the same way
                // with >.
                if (p0 < p1 && p0 < p2)
                    mi = p0;
                else if (p1 < p0 && p1 < p2)
                    mi = p1;
                else
                    mi = p2;

                if (p0 > p1 && p0 > p2)
                    ma = p0;
                else if (p1 > p0 && p1 > p2)
                    ma = p1;
                else
                    ma = p2;
                return new BoundingBox3D(mi, ma);
            }
        }

        [XmlIgnore]
        public bool Simplified
        {
            get
            {
                return simplified;
            }
            set
            {
                simplified = value;
            }
        }


        #endregion

        #region Constructors
        public Triangle3D()
        {
            p0 = new Point3D();
            p1 = new Point3D();
            p2 = new Point3D();
        }
        /// <summary>
        /// The given points are stored as references, not copied, so the in-place transforms below
        /// also change the caller's Point3D objects.
        /// </summary>
        public Triangle3D(Point3D p0, Point3D p1, Point3D p2) : this()
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }
        #endregion

        #region Public Methods

        public virtual object Clone()
        {
            // MemberwiseClone copies the references to p0, p1 and p2, so the points are cloned
            // as well. The TransformBy-based methods change points in place, and the clone must
            // not share them with the original.
            Triangle3D t = (Triangle3D)this.MemberwiseClone();
            t.p0 = (Point3D)p0.Clone();
            t.p1 = (Point3D)p1.Clone();
            t.p2 = (Point3D)p2.Clone();
            return t;
        }
        
        public Path3D ToPath()
        {
            Path3D p = new Path3D();
            p.Curves.Add(new Segment3D(p0, p1));
            p.Curves.Add(new Segment3D(p1, p2));
            p.Curves.Add(new Segment3D(p2, p0));
            // The three edges are added in traversal order before SortAndOrient is called on the
            // path.
            p.SortAndOrient();
            return p;
        }
        
        /// <summary>
        /// Keeps p0 as the start and swaps p1 and p2, which runs the loop the other way round.
        /// </summary>
        public void Reverse()
        {
            Point3D p = (Point3D)p1.Clone();
            p1 = (Point3D)p2.Clone();
            p2 = p;
        }
        public bool IsPlanar(out PlanarSurface plane)
        {
            // The plane passes through p0, with normal cross(p1 − p0, p2 − p0); three points
            // always lie in one plane, so the result is always true.
            Vector3D v, v1 = new Vector3D(p1 - p0);
            v = new Vector3D(p2 - p0);
            plane = new PlanarSurface(p0, Vector3D.Cross(v1, v));
            return true;
        }
        public bool IsInPlane(PlanarSurface plane)
        {
            PlanarSurface pl;
            if (IsPlanar(out pl))
                if (PlanarSurface.AreCoincident(pl, plane))
                    return true;
            return false;
        }


        public Point3D PointAt(double t)
        {
            if ((t < 0) || (t > 1)) throw (new ArgumentException("t"));
            Segment3D s1 = new Segment3D(p0, p1), s2, s3;
            // t is a fraction of the perimeter. Example for edges 3, 4, 5 (perimeter 12): t = 0.5
            // gives length 6, which is not below 3 but is below 7, so the result is p1–p2 at (6 −
            // 3) / 4 = 0.75.
            double length = t * this.Length;
            if (length < s1.Length)
                return s1.PointAt(length / s1.Length);
            else
            {
                s2 = new Segment3D(p1, p2);
                if (length < s1.Length + s2.Length)
                    return s2.PointAt((length - s1.Length) / s2.Length);
                else
                {
                    s3 = new Segment3D(p2, p0);
                    // Uses <= so that t = 1 reaches the closing edge at parameter 1, which is its
                    // end point p0.
                    if (length <= this.Length)
                        return s3.PointAt((length - s1.Length - s2.Length) / s3.Length);
                }
            }
            return new Point3D();
        }
        public Vector3D TangentAt(double t)
        {
            if ((t < 0) || (t > 1)) throw (new ArgumentException("t"));
            Segment3D s1 = new Segment3D(p0, p1), s2, s3;
            // Selects the edge by the same arc-length test as PointAt and returns that edge's
            // normalized direction, so the tangent jumps at the corners.
            double length = t * this.Length;
            Vector3D v = new Vector3D();
            if (length < s1.Length)
            {
                v = s1.Direction;
                v.Normalize();
            }
            else
            {
                s2 = new Segment3D(p1, p2);
                if (length < s1.Length + s2.Length)
                {
                    v = s2.Direction;
                    v.Normalize();
                }
                else
                {
                    s3 = new Segment3D(p2, p0);
                    if (length <= this.Length)
                    {
                        v = s3.Direction;
                        v.Normalize();
                    }
                }
            }
            return v;          
        }

        public Path2D ToPath2D()
        {
            return new Path2D(new Triangle2D(p0.ToPoint2D(), p1.ToPoint2D(), p2.ToPoint2D()) { ObjectData = objectData }, false);
        }

        public ICurve2D ToCurve2D()
        {
            return new Triangle2D(p0.ToPoint2D(), p1.ToPoint2D(), p2.ToPoint2D()) { ObjectData = objectData };
        }
        public ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            return new Triangle2D(p0.ToPoint2D(plane3D), p1.ToPoint2D(plane3D), p2.ToPoint2D(plane3D)) { ObjectData = objectData };
        }

        public void Round(int d)
        {
            p0.Round(d, false);
            p1.Round(d, false);
            p2.Round(d, false);
        }

        /// <summary>
        /// Turns a tolerance into a digit count. Below 1 it counts the multiplications by 10 needed
        /// to reach 1, so 0.5 gives 1 digit. Otherwise the floor is used as the digit count, so 2.7
        /// gives 2.
        /// </summary>
        public void Round(double precision)
        {
            if (precision < 1)
            {
                int d = 0;
                while (precision < 1)
                {
                    precision *= 10;
                    d++;
                }
                Round(d);
            }
            else
                Round((int)Math.Floor(precision));
        }
        
        public bool IsClosed(double precision=1E-6)
        {
            return true;
        }

        public bool IsDegenerated(double precision = 1E-06)
        {
            // True only when all three corners coincide within precision; distinct collinear
            // points do not count. Because the tolerance is checked pair by pair, p0 and p2 may
            // differ by up to twice the precision.
            return (p0.Equals(p1, precision) && p1.Equals(p2, precision));
        }
        public void ProjectTo(PlanarSurface plane)
        {
            // Each projected point replaces the stored reference.
            p0 = p0.ProjectTo(plane);
            p1 = p1.ProjectTo(plane);
            p2 = p2.ProjectTo(plane);
        }
        public List<Point3D> GetPointList()
        {
            return new List<Point3D>() { p0, p1, p2 };
        }

        public void Translate(Vector3D translation)
        {
            p0 += (Point3D)translation;
            p1 += (Point3D)translation;
            p2 += (Point3D)translation;
        }
        public void Translate(Translation3D translation)
        {
            p0.TransformBy(translation.Matrix);
            p1.TransformBy(translation.Matrix);
            p2.TransformBy(translation.Matrix);
        }
        public void Rotate(double angle, Vector3D axis)
        {
            Rotation3D r;
            // The axis is cloned before it is normalized, so the caller's vector stays as it was.
            Vector3D u = (Vector3D)axis.Clone();
            u.Normalize();
            double[,] m = new double[3, 3];
            // Rodrigues rotation matrix about the unit axis u through the origin, with m[row,
            // column] and the angle in radians as Math.Cos and Math.Sin expect: diagonal entries
            // are u_i² + (1 − u_i²)cos, off-diagonal ones are u_i·u_j(1 − cos) ± u_k·sin.
            m[0, 0] = u.X * u.X + (1 - u.X * u.X) * Math.Cos(angle);
            m[1, 0] = (u.X * u.Y) * (1 - Math.Cos(angle)) + u.Z * Math.Sin(angle);
            m[2, 0] = (u.X * u.Z) * (1 - Math.Cos(angle)) - u.Y * Math.Sin(angle);
            m[0, 1] = (u.X * u.Y) * (1 - Math.Cos(angle)) - u.Z * Math.Sin(angle);
            m[1, 1] = u.Y * u.Y + (1 - u.Y * u.Y) * Math.Cos(angle);
            m[2, 1] = (u.Y * u.Z) * (1 - Math.Cos(angle)) + u.X * Math.Sin(angle);
            m[0, 2] = (u.X * u.Z) * (1 - Math.Cos(angle)) + u.Y * Math.Sin(angle);
            m[1, 2] = (u.Y * u.Z) * (1 - Math.Cos(angle)) - u.X * Math.Sin(angle);
            m[2, 2] = u.Z * u.Z + (1 - u.Z * u.Z) * Math.Cos(angle);
            r = new Rotation3D(m);
            Rotate(r);
        }
        public void Rotate(Rotation3D rotation)
        {
            p0.TransformBy(rotation.Matrix);
            p1.TransformBy(rotation.Matrix);
            p2.TransformBy(rotation.Matrix);
        }
        public void Scale(Point3D fixedPoint, double factor)
        {
            // Scales about fixedPoint rather than about the origin, by passing it to Scale3D
            // together with the factor.
            Scale3D s = new Scale3D(factor, fixedPoint);
            Scale(s);
        }
        public void Scale(Scale3D scale)
        {
            p0.TransformBy(scale.Matrix);
            p1.TransformBy(scale.Matrix);
            p2.TransformBy(scale.Matrix);
        }
        public void TransformBy(Transformation3D transformation)
        {
            p0.TransformBy(transformation.Matrix);
            p1.TransformBy(transformation.Matrix);
            p2.TransformBy(transformation.Matrix);
        }
        #endregion
    }
}
