using System;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Fnc.Entity;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The routines of FncConverter whose bodies did not come with the commit.
    /// </summary>
    public static partial class FncConverter
    {
        /// <summary>
        /// Converts a part into the FNC part entity, with the blocks chosen by convertFncBlocks.
        /// </summary>
        public static PartEntity ToFnc(this Part part, ConvertFncBlocks convertFncBlocks, bool graphic = false)
        {
            throw new NotSupportedException("FncConverter.ToFnc(Part, ConvertFncBlocks): its body did not come with the commit");
        }
    }
}
