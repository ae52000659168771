// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public class PlanarSurf : AnalyticSurf
    {
        public PlanarSurf(Point3D origin, Vector3D normal, Vector3D refDirection)
            : base(origin, normal, refDirection)
        {
        }

        public Plane Plane => Frame.Copy();
    }
}
