// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public partial class Point3D
    {
        /// <summary>The signed distance of the point from the plane, positive on the plane's AxisZ side.</summary>
        public double DistanceTo(Plane plane)
        {
            return plane.DistanceTo(this);
        }
    }
}
