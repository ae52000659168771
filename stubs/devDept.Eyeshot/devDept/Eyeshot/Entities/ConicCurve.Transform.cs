// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public abstract partial class ConicCurve
    {
        /// <summary>Moves the conic's plane (centre and axes); the radii stay as they are.</summary>
        public override void TransformBy(Transformation transformation)
        {
            var plane = Plane.Copy();
            plane.TransformBy(transformation);
            Plane = plane;
        }
    }
}
