// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A move by a vector.</summary>
    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz)
        {
            Matrix[0, 3] = dx;
            Matrix[1, 3] = dy;
            Matrix[2, 3] = dz;
        }

        public Translation(Vector3D delta)
            : this(delta.X, delta.Y, delta.Z)
        {
        }
    }
}
