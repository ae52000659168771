// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public partial class Vector3D
    {
        public double[] ToArray()
        {
            return new[] { X, Y, Z };
        }
    }
}
