// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A linear dimension: the two points it measures between and where its dimension line lies.</summary>
    public class LinearDim : Text
    {
        /// <summary>The first measured point, where the first extension line starts.</summary>
        public Point3D ExtLine1 { get; set; }

        /// <summary>The second measured point, where the second extension line starts.</summary>
        public Point3D ExtLine2 { get; set; }

        /// <summary>A point of the dimension line.</summary>
        public Point3D DimLinePosition { get; set; }
    }
}
