// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A point in space.</summary>
    public class Point3D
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

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        internal double DistanceTo(Point3D other)
        {
            double dx = other.X - X, dy = other.Y - Y, dz = other.Z - Z;
            return System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}", X, Y, Z);
        }
    }
}
