// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;

namespace devDept.Geometry
{
    /// <summary>A direction in space; as in the library, a Vector2D with a Z.</summary>
    public partial class Vector3D : Vector2D, ICloneable
    {
        public Vector3D()
        {
        }

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>The vector from one point to another.</summary>
        public Vector3D(Point3D from, Point3D to)
            : this(to.X - from.X, to.Y - from.Y, to.Z - from.Z)
        {
        }

        public double Z { get; set; }

        public static Vector3D AxisX => new Vector3D(1, 0, 0);

        public static Vector3D AxisY => new Vector3D(0, 1, 0);

        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        public static Vector3D AxisMinusX => new Vector3D(-1, 0, 0);

        public static Vector3D AxisMinusZ => new Vector3D(0, 0, -1);

        /// <summary>The length; setting it scales the vector to the new length, keeping its direction.</summary>
        public new double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
            set
            {
                double length = Length;
                if (length > 0.0)
                {
                    X *= value / length;
                    Y *= value / length;
                    Z *= value / length;
                }
            }
        }

        /// <summary>Turns the vector round, as Negate.</summary>
        public override void Reverse()
        {
            Negate();
        }

        public bool IsZero => X == 0.0 && Y == 0.0 && Z == 0.0;

        /// <summary>The angle of the projection on the XY plane from the X axis, in radians within [0, 2π).</summary>
        public double AngleInXY
        {
            get
            {
                double a = Math.Atan2(Y, X);
                return a < 0.0 ? a + 2.0 * Math.PI : a;
            }
        }

        /// <summary>The angle between the vector and the XY plane, in radians within [-π/2, π/2] (positive above it).</summary>
        public double AngleFromXY => Math.Atan2(Z, Math.Sqrt(X * X + Y * Y));

        /// <summary>An entity's BoxSize is a Vector3D in the stand-in (a Size3D in the library): the length of the box diagonal.</summary>
        public double Diagonal => Length;

        /// <summary>Scales the vector to unit length; a zero vector stays zero.</summary>
        public void Normalize()
        {
            double length = Length;
            if (length > 0.0)
            {
                X /= length;
                Y /= length;
                Z /= length;
            }
        }

        public void Negate()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        /// <summary>Applies the linear part of the transformation (directions do not move).</summary>
        public override void TransformBy(Transformation transformation)
        {
            Vector3D v = transformation.TransformVector(this);
            X = v.X;
            Y = v.Y;
            Z = v.Z;
        }

        public static Vector3D Cross(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static double Dot(Vector3D a, Vector3D b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        /// <summary>The angle between two vectors, in radians within [0, π].</summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            double la = a.Length, lb = b.Length;
            if (la == 0.0 || lb == 0.0)
                return 0.0;
            double c = Dot(a, b) / (la * lb);
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, c)));
        }

        /// <summary>True when both vectors point the same way: their unit vectors differ by no more than the tolerance.</summary>
        public static bool AreCoincident(Vector3D a, Vector3D b, double tolerance = 1e-12)
        {
            return UnitDistance(a, b, 1.0) <= tolerance;
        }

        /// <summary>True when the vectors point opposite ways: one unit vector is the negation of the other within the tolerance.</summary>
        public static bool AreOpposite(Vector3D a, Vector3D b, double tolerance = 1e-12)
        {
            return UnitDistance(a, b, -1.0) <= tolerance;
        }

        /// <summary>True when the vectors lie on one line, pointing the same or opposite ways.</summary>
        public static bool AreParallel(Vector3D a, Vector3D b, double tolerance = 1e-12)
        {
            return AreCoincident(a, b, tolerance) || AreOpposite(a, b, tolerance);
        }

        private static double UnitDistance(Vector3D a, Vector3D b, double sign)
        {
            Vector3D ua = (Vector3D)a.Clone(), ub = (Vector3D)b.Clone();
            ua.Normalize();
            ub.Normalize();
            double dx = ua.X - sign * ub.X, dy = ua.Y - sign * ub.Y, dz = ua.Z - sign * ub.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override object Clone()
        {
            return new Vector3D(X, Y, Z);
        }

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);

        public static Vector3D operator *(Vector3D a, double s) => new Vector3D(a.X * s, a.Y * s, a.Z * s);

        public static Vector3D operator *(double s, Vector3D a) => new Vector3D(a.X * s, a.Y * s, a.Z * s);

        public static Vector3D operator /(Vector3D a, double s) => new Vector3D(a.X / s, a.Y / s, a.Z / s);

        /// <summary>The dot product.</summary>
        public static double operator *(Vector3D a, Vector3D b) => Dot(a, b);

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}", X, Y, Z);
        }
    }
}
