/*
 * Defines a mutable three-dimensional point that extends the two-dimensional point with a Z
 * coordinate and adds 3D arithmetic, tolerance-based equality, distances to points, segments,
 * lines and planes, projections, rounding and matrix transforms. The transforms turn the point
 * into a homogeneous four-element vector ending in 1, multiply it by a matrix and rebuild a point
 * from the first three values of the result. Equality is approximate: two points are equal when
 * their rounded distance is within 1E-06. The operators, Clone and most methods return new points,
 * while TransformBy(Matrix), Round and RoundCeiling overwrite x, y and z in place.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry2D;
using Newtonsoft.Json;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [XmlRoot(nameof(Point3D))]
    [Serializable]
    public class Point3D : Point2D, ICloneable
    {
        protected double z;

        [XmlElement(nameof(Z), Order = 0)]
        [JsonProperty(Order = 3)]
        public double Z
        {
            get => z;
            set => z = value;
        }

        #region Properties
        /// <summary>
        /// Compares absolute values, so the point (-5, 2, 3) gives 5 here and 2 for
        /// MinimumCoordinate.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public override double MaximumCoordinate => System.Math.Max(System.Math.Max(System.Math.Abs(x), System.Math.Abs(y)), System.Math.Abs(z));

        [XmlIgnore, JsonIgnore]
        public override double MinimumCoordinate => System.Math.Min(System.Math.Min(System.Math.Abs(x), System.Math.Abs(y)), System.Math.Abs(z));

        /// <summary>
        /// Each access builds a new instance, so changing the returned point never changes later
        /// results of Origin, MinValue or MaxValue.
        /// </summary>
        [XmlIgnore]
        public static Point3D Origin => new Point3D(0, 0, 0);

        [XmlIgnore]
        public static Point3D MinValue => new Point3D(double.MinValue, double.MinValue, double.MinValue);

        [XmlIgnore]
        public static Point3D MaxValue => new Point3D(double.MaxValue, double.MaxValue, double.MaxValue);
        #endregion

        #region Constructors
        public Point3D() : base()
        {
            z = 0.0;
        }

        public Point3D(int x, int y, int z) : base(x, y)
        {
            this.z = z;
        }

        public Point3D(double x, double y, double z) : base(x, y)
        {
            this.z = z;
        }

        public Point3D(int x, int y) : base(x, y)
        {
        }

        public Point3D(double x, double y) : base(x, y)
        {
        }

        /// <summary>
        /// Any value past the third is ignored; with fewer than three elements z keeps its default
        /// of 0.
        /// </summary>
        public Point3D(int[] p) : base(p)
        {
            if (p.Length >= 3)
            {
                z = p[2];
            }
        }

        public Point3D(double[] p) : base(p)
        {
            if (p.Length >= 3)
            {
                z = p[2];
            }
        }

        public Point3D(Point2D point) : base(point.X, point.Y)
        {
        }

        /// <summary>
        /// The source's ObjectData is assigned only when it is non-null, so a null value leaves
        /// whatever this() set up.
        /// </summary>
        public Point3D(Point3D clone) : this()
        {
            x = clone.X;
            y = clone.Y;
            z = clone.Z;
            if (clone.ObjectData != null)
            {
                objectData = clone.ObjectData;
            }
        }

        public override object Clone()
        {
            return new Point3D(this);
        }
        #endregion

        #region Indexer
        /// <summary>
        /// Поиндексный доступ к координатам точки.
        /// </summary>
        [XmlIgnore]
        public override double this[int index]
        {
            get
            {
                // Taking the index modulo 3 makes 3 read x and 4 read y; a negative index gives a
                // negative remainder, so -1 and -2 both fall to the default branch and read z.
                switch (index % 3)
                {
                    case 0:
                        return x;

                    case 1:
                        return y;

                    case 2:
                        return z;

                    default:
                        return z;
                }
            }
        }
        #endregion

        #region Operator Overloads
        public static Point3D operator +(Point3D a, Point3D b)
        {
            return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Point3D operator -(Point3D a, Point3D b)
        {
            return new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Point3D operator *(double s, Point3D p)
        {
            return new Point3D(p.X * s, p.Y * s, p.Z * s);
        }

        public static Point3D operator *(Point3D p, double s)
        {
            return new Point3D(p.X * s, p.Y * s, p.Z * s);
        }

        /// <summary>
        /// The point is passed as the homogeneous vector (x, y, z, 1), so a translation stored in
        /// the matrix is applied; the fourth value of the product is not used when the point is
        /// rebuilt.
        /// </summary>
        public static Point3D operator *(Transformation3D t, Point3D p)
        {
            Vector p4 = new Vector(p.ToVector());
            return new Point3D((t.Matrix * p4).Values);
        }

        /// <summary>
        /// Division by zero does not throw; it returns MaxValue, with every coordinate set to
        /// double.MaxValue.
        /// </summary>
        public static Point3D operator /(Point3D p, double s)
        {
            if (s != 0)
            {
                return new Point3D(p.X / s, p.Y / s, p.Z / s);
            }
            else
            {
                return MaxValue;
            }
        }

        public static bool operator ==(Point3D left, Point3D right)
        {
            // These null checks must come before the call to Equals, which would otherwise run on
            // a null left operand.
            if (left is null && right is null)
            {
                return true;
            }
            if (left is null)
            {
                return false;
            }
            if (right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(Point3D left, Point3D right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The result is true only when every coordinate of left is less than or equal to the
        /// matching one of right, so (1, 5, 0) &lt; (2, 3, 0) and (2, 3, 0) &lt; (1, 5, 0) are both
        /// false, and equal points give true.
        /// </summary>
        public static bool operator <(Point3D left, Point3D right)
        {
            if (left.X <= right.X)
            {
                if (left.Y <= right.Y)
                {
                    if (left.Z <= right.Z)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool operator >(Point3D left, Point3D right)
        {
            // Because < accepts equal coordinates, the extra inequality test stops > from being
            // true for two points that compare equal within the tolerance.
            return right < left && !(left == right);
        }
        #endregion

        #region Equality and HashCode
        public bool Equals(Point3D other)
        {
            if (this is null && other is null)
            {
                return true;
            }

            if (this is null)
            {
                return false; // because you know right isn't null by now
            }

            if ((object)other is null)
            {
                return false;
            }

            return this.Equals(other, 1E-06);
        }

        public bool Equals(Point3D other, double precision = 1E-06)
        {
            if (this is null && other is null)
            {
                return true;
            }

            if (this is null)
            {
                return false; // because you know right isn't null by now
            }

            if ((object)other is null)
            {
                return false;
            }

            // Distance rounds to 8 decimals before this comparison, so two points 1E-06 apart
            // count as equal and points 1.1E-06 apart do not.
            if (Point3D.Distance(this, other) <= precision)
            {
                return true;
            }
            return false;
        }

        public override bool Equals(object other)
        {
            // Delegates to the == operator and therefore to the same tolerance comparison; any
            // object that is not a Point3D is unequal.
            return other is Point3D && this == (Point3D)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Produces a 3-by-1 column, unlike ToVector, which adds the homogeneous fourth value.
        /// </summary>
        public override double[,] ToArray()
        {
            double[,] array = new double[3, 1];
            array[0, 0] = x;
            array[1, 0] = y;
            array[2, 0] = z;
            return array;
        }

        public override double[] ToVector()
        {
            // The fourth value of 1 is the homogeneous coordinate that lets a 4-by-4 matrix
            // translate the point as well as rotate or scale it.
            double[] vec = new double[4];
            vec[0] = x;
            vec[1] = y;
            vec[2] = z;
            vec[3] = 1;
            return vec;
        }

        public override string ToString()
        {
            // Appends Z with eight decimals after whatever the base class writes, using a
            // semicolon as separator.
            return base.ToString() + ";" + z.ToString("F8");
        }

        public double DistanceTo(Point3D another)
        {
            return Point3D.Distance(this, another, 8);
        }

        /// <summary>
        /// Computes the length of the cross product divided by the length of the direction, which
        /// is the distance to the infinite line through P0 and P1, not clamped to the endpoints;
        /// for P0 (0,0,0), P1 (2,0,0) and the point (5,3,0), the cross product is (0,0,6), giving 6
        /// / 2 = 3.
        /// </summary>
        public double DistanceTo(Segment3D segment)
        {
            Vector3D u = new Vector3D(segment.P1 - segment.P0);
            Vector3D v = new Vector3D(this - segment.P0);
            Vector3D cross = Vector3D.Cross(u, v);
            return cross.Length / u.Length;
        }

        public double DistanceTo(Line3D line)
        {
            return DistanceTo((Segment3D)line);
        }

        public double DistanceTo(PlanarSurface plane)
        {
            // Applies |Ax + By + Cz + D| / sqrt(A² + B² + C²); a plane without an equation yields
            // 0, as if the point lay on it.
            if (plane.Equation != null)
            {
                double a = plane.Equation.A * x + plane.Equation.B * y + plane.Equation.C * z + plane.Equation.D;
                double b = System.Math.Pow(plane.Equation.A, 2) + System.Math.Pow(plane.Equation.B, 2) + System.Math.Pow(plane.Equation.C, 2);
                return System.Math.Abs(a) / System.Math.Sqrt(b);
            }
            return 0;
        }

        /// <summary>
        /// A point passes only when it is within precision of the line through the segment and each
        /// coordinate lies between the endpoints' values, widened by precision on both sides, so
        /// points beyond an endpoint on the same line are rejected.
        /// </summary>
        public bool IsOn(Segment3D segment, double precision = 1E-02)
        {
            if (DistanceTo(segment) < precision)
            {
                bool xyz;
                bool yz;
                bool inZ;
                // The branch on endpoint order lets the range test work whichever endpoint has the
                // smaller coordinate; the same pattern repeats for y and z.
                if (segment.P0.x <= segment.P1.x)
                {
                    xyz = x >= segment.P0.x - precision && x <= segment.P1.x + precision;
                }
                else
                {
                    xyz = x <= segment.P0.x + precision && x >= segment.P1.x - precision;
                }

                if (segment.P0.y <= segment.P1.y)
                {
                    yz = y >= segment.P0.y - precision && y <= segment.P1.y + precision;
                }
                else
                {
                    yz = y <= segment.P0.y + precision && y >= segment.P1.y - precision;
                }
                if (segment.P0.z <= segment.P1.z)
                {
                    inZ = z >= segment.P0.z - precision && z <= segment.P1.z + precision;
                }
                else
                {
                    inZ = z <= segment.P0.z + precision && z >= segment.P1.z - precision;
                }
                return xyz && yz && inZ;
            }

            return false;
        }

        public override void TransformBy(Matrix matrix)
        {
            // Works through the static overload and then copies the result back into this
            // instance, so the point itself changes.
            Point3D transformed = TransformBy(this, matrix);
            x = transformed.X;
            y = transformed.Y;
            z = transformed.Z;
        }

        public Point2D ToPoint2D()
        {
            return new Point2D(x, y);
        }

        public Point2D ToPoint2D(PlanarSurface plane3D)
        {
            // The in-plane coordinates are the dot products of the offset from the plane's origin
            // with the plane's X and Y axes.
            return new Point2D(Vector3D.Dot(plane3D.CS.AxisX, this - plane3D.CS.Origin), Vector3D.Dot(plane3D.CS.AxisY, this - plane3D.CS.Origin));
        }

        public override void Round(int d, bool toEven = false)
        {
            x = Math.Round(x, d, toEven);
            y = Math.Round(y, d, toEven);
            z = Math.Round(z, d, toEven);
        }

        public override void RoundCeiling(int d)
        {
            x = ConversionFunctions.RoundCeiling(x, d, true);
            y = ConversionFunctions.RoundCeiling(y, d, true);
            z = ConversionFunctions.RoundCeiling(z, d, true);
        }

        public Point3D ProjectTo(Segment3D segment)
        {
            // The offset from P0 is normalized before the zero and colinearity checks, so both
            // tests work on directions and not on lengths.
            Vector3D AP = new Vector3D(this - segment.P0);
            Vector3D u;

            AP.Normalize();
            u = new Vector3D(segment.Direction);
            // A point that coincides with P0 is returned unchanged as a copy.
            if (AP.IsZero)
            {
                return new Point3D(this);
            }
            // When the offset is colinear with the segment direction within 0.001, the point is
            // taken to lie on the line already and the method falls through to return a copy.
            if (!Vector3D.AreColinear(AP, u, 0.001))
            {
                Vector3D w = Vector3D.Cross(AP, u);
                if (!w.IsZero)
                {
                    w.Normalize();
                    PlanarSurface plane = new PlanarSurface(segment.P0, w, u);
                    // The double negation means the copy is returned only when the point is in the
                    // plane and its distance to the plane is not above zero; otherwise the
                    // intersection with a line through the point along the plane normal is tried.
                    if (!(!plane.IsInPlane(this) || DistanceTo(plane) > 0))
                    {
                        return new Point3D(this);
                    }
                    else
                    {
                        Point3D intersection;
                        // The helper line runs 100 normal-lengths to each side of the point; if
                        // the intersection is not a unique point, a copy of the original point is
                        // returned.
                        Line3D endLine = new Line3D(this + plane.Normal * 100, this - plane.Normal * 100);
                        var res = PlanarSurface.Intersection(plane, endLine, out intersection);
                        if (res == PlaneLineIntersectionType.UniquePoint)
                        {
                            return intersection;
                        }
                        return new Point3D(this);
                    }
                }
            }
            return new Point3D(this);
        }

        public Point3D ProjectTo(PlanarSurface plane)
        {
            // A point already in the plane at zero distance is returned as a copy; otherwise the
            // point is projected by intersecting the plane with a line through the point along its
            // normal.
            if (!plane.IsInPlane(this) || DistanceTo(plane) > 0)
            {
                Point3D intersection = new Point3D(this);
                Line3D endLine = new Line3D(this + plane.Normal * 100, this - plane.Normal * 100);
                var res = PlanarSurface.Intersection(plane, endLine, out intersection);
                if (res == PlaneLineIntersectionType.UniquePoint)
                {
                    return intersection;
                }
                return new Point3D(this);
            }
            return new Point3D(this);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// A positive precision rounds the result to that many decimals, so precision 8 turns
        /// 0.123456789 into 0.12345679; zero or a negative value returns the unrounded square root.
        /// </summary>
        public static double Distance(Point3D a, Point3D b, int precision = 8)
        {
            if (precision > 0)
            {
                return Math.Round(System.Math.Sqrt(DistanceSquared(a, b)), precision, false);
            }
            return System.Math.Sqrt(DistanceSquared(a, b));
        }

        /// <summary>
        /// Skipping the square root makes this cheaper for comparing distances, since the squares
        /// keep the same order.
        /// </summary>
        public static double DistanceSquared(Point3D a, Point3D b)
        {
            double DX = b.X - a.X;
            double DY = b.Y - a.Y;
            double DZ = b.Z - a.Z;
            return DX * DX + DY * DY + DZ * DZ;
        }

        public static Point3D TransformBy(Point3D pt, Matrix matrix)
        {
            double[] pt_vec = pt.ToVector();
            // The point is multiplied as a 4-by-1 homogeneous column, and the new point takes only
            // the first three values of the result.
            return new Point3D(Matrix.ToVector(Matrix.Multiply(matrix, Vector.ToMatrix(pt_vec))).ToArray());
        }

        /// <summary>
        /// Unlike the instance Round, this returns a new point and always passes false for the
        /// toEven flag.
        /// </summary>
        public static Point3D Round(Point3D pt, int d)
        {
            return new Point3D(Math.Round(pt.X, d, false), Math.Round(pt.Y, d, false), Math.Round(pt.Z, d, false));
        }
        #endregion


    }
}
