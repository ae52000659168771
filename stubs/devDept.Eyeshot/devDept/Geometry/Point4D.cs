// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A control point of a NURBS: X, Y, Z are the point's coordinates and W its weight.</summary>
    public class Point4D : Point3D
    {
        public Point4D()
        {
            W = 1.0;
        }

        public Point4D(double x, double y, double z, double w)
            : base(x, y, z)
        {
            W = w;
        }

        public double W { get; set; }
    }
}
