namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Editable is 0 and is the default.
    /// </summary>
    public enum FeedbackSchedulingViewMode
    {
        Editable,
        Aggregate,
        // The mode FeedbackSchedulingView of another version names; value chosen.
        Individual,
        // The mode 053's phase screen (FormPhaseManager) opens its feedback view in, of another version; own value (chosen).
        ValidationOnly = 3 // chosen
    }
}
