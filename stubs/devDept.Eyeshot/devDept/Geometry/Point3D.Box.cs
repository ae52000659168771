// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public partial class Point3D
    {
        /// <summary>True when the point lies in the box given by its two corners, the faces included.</summary>
        public bool IsInside(Point3D boxMin, Point3D boxMax)
        {
            return X >= boxMin.X && X <= boxMax.X
                && Y >= boxMin.Y && Y <= boxMax.Y
                && Z >= boxMin.Z && Z <= boxMax.Z;
        }
    }
}
