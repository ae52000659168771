namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Names of another version's feedback-view columns that the phase screen (FormPhaseManager) gives its forecast-duration
    /// column; no part holds the class. Only the member the screen names.
    /// </summary>
    internal static class SuperDataMembers
    {
        /// <summary>The name of the phase screen's forecast-duration column: its own name (chosen).</summary>
        public const string Estimated = "Estimated"; // chosen
    }
}
