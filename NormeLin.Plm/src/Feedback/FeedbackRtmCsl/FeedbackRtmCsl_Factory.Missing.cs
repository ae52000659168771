using System;

namespace NormeLin.Plm.Feedback.FeedbackRtmCsl
{
    public static partial class FeedbackRtmCsl_Factory
    {
        // The select head of the consolidated RTM read; nothing in the tree shows it.
        private static string SQLTableReq => throw new NotSupportedException("FeedbackRtmCsl_Factory.SQLTableReq: its body did not come with the commit");
    }
}
