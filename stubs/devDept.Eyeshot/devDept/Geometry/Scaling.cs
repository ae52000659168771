// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A stretch along the axes about a center (the origin unless given).</summary>
    public class Scaling : Transformation
    {
        public Scaling(double factor)
            : this(new Point3D(0, 0, 0), factor, factor, factor)
        {
        }

        public Scaling(double x, double y, double z)
            : this(new Point3D(0, 0, 0), x, y, z)
        {
        }

        public Scaling(Point3D center, double x, double y, double z)
        {
            Matrix[0, 0] = x;
            Matrix[1, 1] = y;
            Matrix[2, 2] = z;
            Matrix[0, 3] = center.X * (1.0 - x);
            Matrix[1, 3] = center.Y * (1.0 - y);
            Matrix[2, 3] = center.Z * (1.0 - z);
        }
    }
}
