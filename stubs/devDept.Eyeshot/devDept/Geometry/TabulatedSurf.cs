// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    /// <summary>The surface swept by a directrix curve moved along the generatrix vector.</summary>
    public class TabulatedSurf : AnalyticSurf
    {
        public TabulatedSurf(ICurve directrix, Vector3D generatrix)
        {
            Directrix = directrix;
            Generatrix = generatrix;
        }

        public ICurve Directrix { get; set; }

        public Vector3D Generatrix { get; set; }
    }
}
