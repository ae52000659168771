namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    /// <summary>
    /// The status of a bar in BAR_BAR_REF that the in-progress bar read filters on; the read names only
    /// InProgress, whose value nothing in the tree shows (chosen).
    /// </summary>
    internal enum BarStatus
    {
        InProgress = 1
    }
}
