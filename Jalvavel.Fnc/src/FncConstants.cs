using System;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The profile codes (CP) of the FNC format. The class did not come with the commit, so a
    /// conversion that needs a profile code fails here.
    /// </summary>
    public static class FncConstants
    {
        public static string CP_00 => throw new NotSupportedException("FncConstants.CP_00: its value did not come with the commit");
        public static string CP_01 => throw new NotSupportedException("FncConstants.CP_01: its value did not come with the commit");
        public static string CP_DC => throw new NotSupportedException("FncConstants.CP_DC: its value did not come with the commit");
        public static string CP_BPROFIL => throw new NotSupportedException("FncConstants.CP_BPROFIL: its value did not come with the commit");
        public static string CP_C => throw new NotSupportedException("FncConstants.CP_C: its value did not come with the commit");
        public static string CP_CPROFIL => throw new NotSupportedException("FncConstants.CP_CPROFIL: its value did not come with the commit");
        public static string CP_D => throw new NotSupportedException("FncConstants.CP_D: its value did not come with the commit");
        public static string CP_F => throw new NotSupportedException("FncConstants.CP_F: its value did not come with the commit");
        public static string CP_I1 => throw new NotSupportedException("FncConstants.CP_I1: its value did not come with the commit");
        public static string CP_I2 => throw new NotSupportedException("FncConstants.CP_I2: its value did not come with the commit");
        public static string CP_IB => throw new NotSupportedException("FncConstants.CP_IB: its value did not come with the commit");
        public static string CP_L => throw new NotSupportedException("FncConstants.CP_L: its value did not come with the commit");
        public static string CP_M => throw new NotSupportedException("FncConstants.CP_M: its value did not come with the commit");
        public static string CP_O => throw new NotSupportedException("FncConstants.CP_O: its value did not come with the commit");
        public static string CP_Q => throw new NotSupportedException("FncConstants.CP_Q: its value did not come with the commit");
        public static string CP_RU => throw new NotSupportedException("FncConstants.CP_RU: its value did not come with the commit");
        public static string CP_SCALIS => throw new NotSupportedException("FncConstants.CP_SCALIS: its value did not come with the commit");
        public static string CP_UNP => throw new NotSupportedException("FncConstants.CP_UNP: its value did not come with the commit");
        public static string CP_UU => throw new NotSupportedException("FncConstants.CP_UU: its value did not come with the commit");
        public static string CP_W => throw new NotSupportedException("FncConstants.CP_W: its value did not come with the commit");
        public static string CP_Z => throw new NotSupportedException("FncConstants.CP_Z: its value did not come with the commit");
        public static string CP_ZPROFIL => throw new NotSupportedException("FncConstants.CP_ZPROFIL: its value did not come with the commit");
    }
}
