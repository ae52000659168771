// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public class DorledoralSurf : AnalyticSurf
    {
        public DorledoralSurf(Point3D origin, Vector3D normal, Vector3D refDirection, double radius)
            : base(origin, normal, refDirection)
        {
            Radius = radius;
        }

        public double Radius { get; set; }

        public Plane Plane => Frame;

        /// <summary>The placement frame of the surface as a planar surface.</summary>
        public static explicit operator PlanarSurf(DorledoralSurf surf)
        {
            return new PlanarSurf(surf.Frame.Origin, surf.Frame.AxisZ, surf.Frame.AxisX);
        }
    }
}
