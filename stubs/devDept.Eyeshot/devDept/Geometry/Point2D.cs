// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;

namespace devDept.Geometry
{
    /// <summary>A point in the plane.</summary>
    public class Point2D : ICloneable
    {
        public Point2D()
        {
        }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public static double Distance(Point2D a, Point2D b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>The point moved by the vector.</summary>
        public static Point2D operator +(Point2D p, Vector2D v)
        {
            return new Point2D(p.X + v.X, p.Y + v.Y);
        }

        public virtual object Clone()
        {
            return new Point2D(X, Y);
        }

        /// <summary>The point moved by the transformation (in the XY plane).</summary>
        public virtual void TransformBy(Transformation transformation)
        {
            Point3D p = transformation.TransformPoint(new Point3D(X, Y, 0.0));
            X = p.X;
            Y = p.Y;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", X, Y);
        }
    }
}
