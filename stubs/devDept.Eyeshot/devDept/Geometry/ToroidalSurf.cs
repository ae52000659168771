// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public class ToroidalSurf : AnalyticSurf
    {
        public ToroidalSurf(Point3D origin, Vector3D normal, Vector3D refDirection, double majorRadius, double minorRadius)
            : base(origin, normal, refDirection)
        {
            MajorRadius = majorRadius;
            MinorRadius = minorRadius;
        }

        public double MajorRadius { get; set; }

        public double MinorRadius { get; set; }

        public Plane Plane => Frame;

        /// <summary>The placement frame of the surface as a planar surface.</summary>
        public static explicit operator PlanarSurf(ToroidalSurf surf)
        {
            return new PlanarSurf(surf.Frame.Origin, surf.Frame.AxisZ, surf.Frame.AxisX);
        }
    }
}
