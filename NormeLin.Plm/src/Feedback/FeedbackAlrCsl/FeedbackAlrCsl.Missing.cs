using System;

namespace NormeLin.Plm.Feedback.FeedbackAlrCsl
{
    // The message column of the alarm rows; nothing shows its name: named after itself (chosen).
    internal static class Tbl_FEEDBACK_MSG
    {
        public const string DESCRIPTION = "DESCRIPTION";
        public const string WS_NAM = "WS_NAM";
        public const string IS_DFT_DES = "IS_DFT_DES";
    }

    // Kinds that the alarm rows and the cutting-shift read compare with (another version); values chosen.
    internal static class Globals
    {
        internal enum FC_TYPE
        {
            ALARM = 1,
            MESSAGE = 2,
            INFORMATION = 3
        }
    }

    internal static class ValueTreeTypes
    {
        internal enum ValueTreeType
        {
            TypeCompany = 1,
            TypeWorkstation = 2,
            TypeSaw = 3
        }
    }
}
