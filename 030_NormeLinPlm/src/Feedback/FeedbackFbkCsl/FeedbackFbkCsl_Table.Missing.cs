// The column names of another version that 053's feedback Gantt (FormFeebbackProdGantt.AddFillFeedbackProdAction) reads from
// GetReaderForCurrentActionPlan, written from that caller: the feedback id is the FBK_ID that query gives; the others no query of
// this tree gives, so they throw.
using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public partial class FeedbackFbkCsl_Table
    {
        public const string COL_FBK_ID = "FBK_ID";
        public static string COL_FBSL_BEGIN => throw new NotImplementedException("FeedbackFbkCsl_Table.COL_FBSL_BEGIN: another version's column; no query of this tree gives it");
        public static string COL_FBSL_END => throw new NotImplementedException("FeedbackFbkCsl_Table.COL_FBSL_END: another version's column; no query of this tree gives it");
        public static string COL_FBK_END => throw new NotImplementedException("FeedbackFbkCsl_Table.COL_FBK_END: another version's column; no query of this tree gives it");
    }
}
