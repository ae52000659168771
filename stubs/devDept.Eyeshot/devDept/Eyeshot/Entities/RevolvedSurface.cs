// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A surface swept by turning a curve about an axis through Center.</summary>
    public abstract partial class RevolvedSurface : Surface
    {
        public Point3D Center { get; set; }

        /// <summary>A curved surface bounds no planar region.</summary>
        public override Region ConvertToRegion()
        {
            throw new System.NotSupportedException("A revolved surface is not planar.");
        }

        /// <summary>The stand-in keeps no tessellation to rebuild.</summary>
        public override void Regen(double chordalErr)
        {
        }
    }
}
