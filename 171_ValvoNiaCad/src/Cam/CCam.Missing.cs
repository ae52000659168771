using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Members of CCam that CCam.19 (ConvertMacrosToLeadcuts, a piece of another version) calls but
    /// whose bodies did not come with the commit. Each one throws NotSupportedException when reached.
    /// </summary>
    public partial class CCam
    {
        /// <summary>Shifts the program onto the axis limits before lead cuts are interpolated on it.</summary>
        public void ShiftWithAxisLimit()
        {
            throw new NotSupportedException("CCam.ShiftWithAxisLimit: its body did not come with the commit");
        }
    }
}
