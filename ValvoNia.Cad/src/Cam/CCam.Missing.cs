using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Members of CCam that CCam.ConvertLeadcutsToMacros (ConvertMacrosToLeadcuts, a piece of another version) calls but
    /// whose bodies did not come with the commit. Each one throws NotSupportedException when reached.
    /// </summary>
    public partial class CCam
    {
        /// <summary>Shifts the program onto the axis limits before lead cuts are interpolated on it.</summary>
        public void ShiftWithAxisLimit()
        {
            throw new NotSupportedException("CCam.ShiftWithAxisLimit: its body did not come with the commit");
        }

        /// <summary>The analysis of another version for TIX machines that NormeLin.Plm's Part_Row.BuildCamForTToI_Macro asks for (isTIX).</summary>
        public void AnalyzeCuts(bool force, bool setAsAnalyzed, bool postprocessor, bool updateSubbar, Double sl, Double lung20_b, Double lung20_c, Double lung20_d, Double lung20_e, bool addStitchesOnFlanges, bool isTIX, bool limitNotchForAngle = true)
        {
            throw new NotSupportedException("CCam.AnalyzeCuts(isTIX): its body did not come with the commit");
        }
    }
}
