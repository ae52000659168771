// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A surface given by a formula, placed by a frame (origin, normal, reference direction).</summary>
    public abstract class AnalyticSurf
    {
        internal AnalyticSurf()
        {
        }

        internal AnalyticSurf(Point3D origin, Vector3D normal, Vector3D refDirection)
        {
            // The frame's X axis is the reference direction and its Z axis the normal: Y = Z x X.
            Frame = new Plane(origin, refDirection, Vector3D.Cross(normal, refDirection));
        }

        internal Plane Frame { get; set; }
    }
}
