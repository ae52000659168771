using System;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Services.Cad.Plate
{
    public static partial class BenchWithMagnetsHelper
    {
        /// <summary>
        /// Turns the part after the probed contour given as JSON (PartBenchWithMagnetsExtensions.OrientWithProbing
        /// reads the part's origin afterwards).
        /// </summary>
        public static void OrientWithProbing(Part part, string json, double fixAngle)
        {
            throw new NotSupportedException("BenchWithMagnetsHelper.OrientWithProbing: its body did not come with the commit");
        }
    }
}
