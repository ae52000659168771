using System;

namespace Jalvavel.Processes.Plm.Psr
{
    // The column and bar-name constants that PsrCreator reads did not come with the commit, and nothing in the tree shows their values.
    internal static class CpsPsr
    {
        /// <summary>Column of the no-op tracking id that CreateBarTimeTracking2 filters its tracking rows on.</summary>
        public static string FFC_NO_OP_TRACKING_ID => throw new NotSupportedException("CpsPsr.FFC_NO_OP_TRACKING_ID: its value did not come with the commit");

        /// <summary>Format of a bar's nesting name from its beam id and part number.</summary>
        public static string NAME_BAR => throw new NotSupportedException("CpsPsr.NAME_BAR: its value did not come with the commit");

        /// <summary>Feedback column of an operation's feedback id.</summary>
        public static string FEEDBACK_OPERATION_ID => throw new NotSupportedException("CpsPsr.FEEDBACK_OPERATION_ID: its value did not come with the commit");

        /// <summary>Feedback column of a part's production feedback id.</summary>
        public static string FEEDBACK_PRODUCTION_ID => throw new NotSupportedException("CpsPsr.FEEDBACK_PRODUCTION_ID: its value did not come with the commit");
    }
}
