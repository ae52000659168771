// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class LinearPath
    {
        public ICurve[] Offset(double amount, Vector3D planeNormal, double tolerance, bool sharp)
        {
            return CurveOps.Offset(this, amount, planeNormal, tolerance);
        }
    }
}
