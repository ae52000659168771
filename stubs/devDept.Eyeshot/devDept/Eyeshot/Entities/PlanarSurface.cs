// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Linq;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A flat surface trimmed by the contours of a region.</summary>
    public partial class PlanarSurface : Surface
    {
        private readonly Region region;

        internal PlanarSurface(Region region)
        {
            this.region = region;
        }

        /// <summary>The plane the surface lies on.</summary>
        public devDept.Geometry.Plane Plane => region.Plane;

        public override Region ConvertToRegion()
        {
            return new Region(region.ContourList.ToArray(), region.Plane);
        }

        public override void Regen(double chordalErr)
        {
            region.Regen(chordalErr);
            BoxMin = region.BoxMin;
            BoxMax = region.BoxMax;
        }
    }
}
