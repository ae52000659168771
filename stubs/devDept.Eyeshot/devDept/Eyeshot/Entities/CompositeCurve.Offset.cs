// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class CompositeCurve
    {
        public ICurve[] Offset(double amount, Vector3D planeNormal, double tolerance, bool sharp)
        {
            return CurveOps.Offset(this, amount, planeNormal, tolerance);
        }

        /// <summary>The offset in the curve's own plane (the XY plane when it lies on none).</summary>
        public ICurve[] Offset(double amount, bool sharp)
        {
            Plane plane;
            return Offset(amount, IsPlanar(1e-6, out plane) && plane != null ? plane.AxisZ : Vector3D.AxisZ, 0.0, sharp);
        }

        public CompositeCurve(System.Collections.Generic.IList<ICurve> curves) : this(System.Linq.Enumerable.ToList(curves))
        {
        }
    }
}
