using System;

namespace NormeLin.Plm.Feedback.ViewFeedbackPackaging
{
    // The view name and the label-info columns that the packaging table reads; nothing in the tree shows them:
    // each throws NotSupportedException when reached. The check member is the row's CheckState, the name its
    // setter notifies and 085's shipping screen binds its check column to.
    internal static class ServerTable
    {
        public static string ViewFeedbackPackaging => throw new NotSupportedException("ServerTable.ViewFeedbackPackaging: its body did not come with the commit");
    }

    internal static class ViewFeedbackPackaging_Cols
    {
        public static string IsChecked => nameof(ViewFeedbackPackaging_Row.CheckState);
    }

    internal static class FDT_INFO_ADD
    {
        public static string COL_ASS_ID => throw new NotSupportedException("FDT_INFO_ADD.COL_ASS_ID: its body did not come with the commit");
        public static string COL_DWG_ID => throw new NotSupportedException("FDT_INFO_ADD.COL_DWG_ID: its body did not come with the commit");
        public static string COL_NUMCOPY => throw new NotSupportedException("FDT_INFO_ADD.COL_NUMCOPY: its body did not come with the commit");
    }
}
