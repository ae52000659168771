using System;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Whether the bar export counts remnant bars once (CamBuilder.getExportBarsData). Its body did not come with the commit and nothing in the tree shows it: it throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class Cam
    {
        public static bool RemnantBar()
        {
            throw new NotSupportedException("Cam.RemnantBar: its body did not come with the commit");
        }
    }
}
