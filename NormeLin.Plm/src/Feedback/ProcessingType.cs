namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Kinds of processing rows (PCS_TYP) that Jalvavel.Processes.Plm's FeedbackProcess matches feedback with;
    /// no part shows the values (chosen).
    /// </summary>
    public enum ProcessingType
    {
        Execution = 1,
        Export = 2,
        Export_External = 3,
        HandlingDocumented_External = 4,
        Handling_Loading = 5
    }
}
