// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures.Geometry3d
{

    [Serializable]
    public class Vector : Point
    {
        public Vector() { }
        public Vector(double X, double Y, double Z) : base(X, Y, Z) { }
        public Vector(Point Point) : base(Point) { }

        public double GetLength() { return Math.Sqrt(X * X + Y * Y + Z * Z); }

        /// <summary>Scales the vector to length 1 and returns its former length (0 for a zero vector, left as it is).</summary>
        public double Normalize() { return Normalize(1.0); }

        public double Normalize(double NewLength)
        {
            double length = GetLength();
            if (length == 0)
                return 0;
            X = X * NewLength / length;
            Y = Y * NewLength / length;
            Z = Z * NewLength / length;
            return length;
        }

        public Vector GetNormal()
        {
            Vector v = new Vector(this);
            v.Normalize();
            return v;
        }

        public Vector Cross(Vector Vector) { return Cross(this, Vector); }

        public static Vector Cross(Vector a, Vector b) { return new Vector(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }

        public double Dot(Vector Vector) { return Dot(this, Vector); }

        public static double Dot(Vector a, Vector b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        /// <summary>The angle in radians (0..pi) between this vector and the other.</summary>
        public double GetAngleBetween(Vector Vector)
        {
            double lengths = GetLength() * Vector.GetLength();
            if (lengths == 0)
                return 0;
            double cos = Dot(Vector) / lengths;
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
        }

        public static Vector operator *(Vector v, double d) { return new Vector(v.X * d, v.Y * d, v.Z * d); }
        public static Vector operator *(double d, Vector v) { return v * d; }
        public static Vector operator +(Vector a, Vector b) { return new Vector(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector operator -(Vector a, Vector b) { return new Vector(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.000}, {1:0.000}, {2:0.000})", X, Y, Z);
        }
    }
}
