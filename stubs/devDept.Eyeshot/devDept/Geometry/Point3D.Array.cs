// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public partial class Point3D
    {
        /// <summary>A point from its coordinates {x, y, z}.</summary>
        public Point3D(double[] xyz)
            : this(xyz[0], xyz[1], xyz[2])
        {
        }
    }
}
