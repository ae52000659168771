// Written for the member of NurbsSurface that ISurface requires and the lost piece had held.
using Jalvavel.Cad.Geometry.Transformations;

namespace Jalvavel.Cad.Geometry.Surfaces
{
    public partial class NurbsSurface
    {
        /// <summary>
        /// Moves every control point; the weights stay as they are.
        /// </summary>
        public void TransformBy(Transformation transformation)
        {
            if (ctrlPts is null)
                return;
            foreach (Point4D p in ctrlPts)
                p?.TransformBy(transformation);
        }
    }
}
