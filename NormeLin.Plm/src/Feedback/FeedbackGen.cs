namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Generation kind of a consolidated feedback row (FFC_TYPE_G), as Jalvavel.Processes.Plm's FeedbackProcess
    /// reads it; no part shows the values (chosen).
    /// </summary>
    public enum FeedbackGen
    {
        /// <summary>Continuous cycle: only BAR_ID2 is filled (csv and ppp feedback).</summary>
        ContinuousCycle = 1
    }
}
