// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public class ConicalSurf : AnalyticSurf
    {
        public ConicalSurf(Point3D origin, Vector3D normal, Vector3D refDirection, double radius, double halfAngle)
            : base(origin, normal, refDirection)
        {
            Radius = radius;
            HalfAngle = halfAngle;
        }

        public double Radius { get; set; }

        public double HalfAngle { get; set; }

        public Plane Plane => Frame;

        /// <summary>The placement frame of the surface as a planar surface.</summary>
        public static explicit operator PlanarSurf(ConicalSurf surf)
        {
            return new PlanarSurf(surf.Frame.Origin, surf.Frame.AxisZ, surf.Frame.AxisX);
        }
    }
}
