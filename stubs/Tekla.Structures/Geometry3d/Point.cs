// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures.Geometry3d
{

    [Serializable]
    public class Point
    {
        public const double EPSILON_SQUARED = 1e-6;
        public double X;
        public double Y;
        public double Z;

        public Point() { }
        public Point(double X, double Y) { this.X = X; this.Y = Y; }
        public Point(double X, double Y, double Z) { this.X = X; this.Y = Y; this.Z = Z; }
        public Point(Point Point) { X = Point.X; Y = Point.Y; Z = Point.Z; }

        public void Translate(double X, double Y, double Z) { this.X += X; this.Y += Y; this.Z += Z; }

        public void Zero() { X = Y = Z = 0; }

        public static Point operator +(Point p1, Point p2) { return new Point(p1.X + p2.X, p1.Y + p2.Y, p1.Z + p2.Z); }
        public static Point operator -(Point p1, Point p2) { return new Point(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z); }

        public static bool AreEqual(Point p1, Point p2)
        {
            if ((object)p1 == null || (object)p2 == null)
                return (object)p1 == (object)p2;
            double dx = p1.X - p2.X, dy = p1.Y - p2.Y, dz = p1.Z - p2.Z;
            return dx * dx + dy * dy + dz * dz < EPSILON_SQUARED;
        }

        public override bool Equals(object obj) { return AreEqual(this, obj as Point); }

        public override int GetHashCode() { return (Math.Round(X, 2).GetHashCode() * 397 ^ Math.Round(Y, 2).GetHashCode()) * 397 ^ Math.Round(Z, 2).GetHashCode(); }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.000}, {1:0.000}, {2:0.000})", X, Y, Z);
        }
    }
}
