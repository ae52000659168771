// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;

namespace devDept.Geometry
{
    /// <summary>A point in space.</summary>
    public partial class Point3D : Point2D, ICloneable
    {
        public Point3D()
        {
        }

        public Point3D(double x, double y)
            : this(x, y, 0.0)
        {
        }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double Z { get; set; }

        public static Point3D Origin => new Point3D(0, 0, 0);

        /// <summary>The vector from the origin to this point.</summary>
        public Vector3D AsVector => new Vector3D(X, Y, Z);

        /// <summary>The distance to the nearest point of the segment.</summary>
        public double DistanceTo(Segment3D segment)
        {
            double dx = segment.P1.X - segment.P0.X, dy = segment.P1.Y - segment.P0.Y, dz = segment.P1.Z - segment.P0.Z;
            double len2 = dx * dx + dy * dy + dz * dz;
            double t = len2 == 0 ? 0 : ((X - segment.P0.X) * dx + (Y - segment.P0.Y) * dy + (Z - segment.P0.Z) * dz) / len2;
            t = System.Math.Max(0, System.Math.Min(1, t));
            return DistanceTo(new Point3D(segment.P0.X + t * dx, segment.P0.Y + t * dy, segment.P0.Z + t * dz));
        }

        /// <summary>Whether the point lies within tolerance of the curve.</summary>
        public bool IsOnCurve(devDept.Eyeshot.Entities.ICurve curve, double tolerance)
        {
            double t;
            return curve.ClosestPointTo(this, out t) && curve.PointAt(t).DistanceTo(this) <= tolerance;
        }

        public double DistanceTo(Point3D other)
        {
            return Distance(this, other);
        }

        public static double Distance(Point3D a, Point3D b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, dz = b.Z - a.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override void TransformBy(Transformation transformation)
        {
            Point3D p = transformation.TransformPoint(this);
            X = p.X;
            Y = p.Y;
            Z = p.Z;
        }

        public double[] ToArray()
        {
            return new[] { X, Y, Z };
        }

        public override object Clone()
        {
            return new Point3D(X, Y, Z);
        }

        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        public static Point3D operator -(Point3D p, Vector3D v) => new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z);

        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Point3D operator *(Point3D p, double s) => new Point3D(p.X * s, p.Y * s, p.Z * s);

        public static Point3D operator *(double s, Point3D p) => p * s;

        public static Point3D operator /(Point3D p, double s) => new Point3D(p.X / s, p.Y / s, p.Z / s);

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}", X, Y, Z);
        }
    }
}
