// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public partial class Vector3D
    {
        /// <summary>The point with the vector's coordinates.</summary>
        public Point3D AsPoint => new Point3D(X, Y, Z);

        /// <summary>The vector of the first three values of the array.</summary>
        public Vector3D(double[] coordinates)
            : this(coordinates[0], coordinates[1], coordinates[2])
        {
        }

        /// <summary>True when this vector points the opposite way to the other one.</summary>
        public bool AreOpposite(Vector3D other)
        {
            return AreOpposite(this, other, 1e-9);
        }
    }
}
