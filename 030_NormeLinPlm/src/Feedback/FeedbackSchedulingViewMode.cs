namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Editable is 0 and is the default.
    /// </summary>
    public enum FeedbackSchedulingViewMode
    {
        Editable,
        Aggregate
    }
}
