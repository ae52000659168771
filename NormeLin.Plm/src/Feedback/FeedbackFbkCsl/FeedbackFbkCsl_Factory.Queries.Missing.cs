using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        // The time column GetWeightPerHour reads by default.
        private const string FFC_RMT1 = "FFC_RMT1";

        // Query pieces of another version that nothing in the tree shows: each throws NotSupportedException.
        private static string env_whereCompany => throw new NotSupportedException("FeedbackFbkCsl_Factory.env_whereCompany: its body did not come with the commit");

        private static string GetBaseQueryString(bool byWorkstation) => throw new NotSupportedException("FeedbackFbkCsl_Factory.GetBaseQueryString: its body did not come with the commit");

        private static string GetCriteriaOnFeedbackReceptionDate(bool withEndDate, bool byWorkstation) => throw new NotSupportedException("FeedbackFbkCsl_Factory.GetCriteriaOnFeedbackReceptionDate: its body did not come with the commit");
    }
}
