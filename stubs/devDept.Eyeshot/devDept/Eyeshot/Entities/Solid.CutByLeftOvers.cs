// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Solid
    {
        /// <summary>Cutting belongs to the modelling kernel: as CutBy(plane), with no pieces left over.</summary>
        public booleanFailureType CutBy(Plane plane, out Solid[] leftOvers)
        {
            leftOvers = null;
            return CutBy(plane);
        }
    }
}
