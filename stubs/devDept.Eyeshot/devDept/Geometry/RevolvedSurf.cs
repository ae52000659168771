// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    /// <summary>The surface swept by a generatrix curve turning about the frame's normal.</summary>
    public class RevolvedSurf : AnalyticSurf
    {
        public RevolvedSurf(Point3D origin, Vector3D normal, Vector3D refDirection, ICurve generatrix)
            : base(origin, normal, refDirection)
        {
            Generatrix = generatrix;
        }

        public ICurve Generatrix { get; set; }

        public Plane Plane => Frame.Copy();
    }
}
