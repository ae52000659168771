// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public class CylindricalSurf : AnalyticSurf
    {
        public CylindricalSurf(Point3D origin, Vector3D normal, Vector3D refDirection, double radius)
            : base(origin, normal, refDirection)
        {
            Radius = radius;
        }

        public double Radius { get; set; }

        /// <summary>The placement frame: its Z axis is the cylinder axis.</summary>
        public Plane Plane => Frame;

        /// <summary>The placement frame of the surface as a planar surface.</summary>
        public static explicit operator PlanarSurf(CylindricalSurf surf)
        {
            return new PlanarSurf(surf.Frame.Origin, surf.Frame.AxisZ, surf.Frame.AxisX);
        }
    }
}
