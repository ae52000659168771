// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The piece of the partial class BlockReference that reads the scale of the insertion.
namespace devDept.Eyeshot.Entities
{
    public partial class BlockReference
    {
        /// <summary>The scale along the block's X axis: the length of the transformation's first column.</summary>
        public double GetScaleFactorX()
        {
            return Transformation.ScaleFactorX;
        }
    }
}
