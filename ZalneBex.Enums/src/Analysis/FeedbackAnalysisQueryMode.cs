namespace ZalneBex.Enums.Analysis
{
    /// <summary>
    /// Mode de query du service d'Analyse feedback
    /// </summary>
    public enum FeedbackAnalysisQueryMode
    {
        /// <summary>
        /// Par période - Mode par défaut
        /// </summary>
        ByPeriod,

        /// <summary>
        /// Par poste de charge
        /// </summary>
        ByWorkstation,
        // Other-version members that 062's FeedbackCslAlarmMessageService names; own values (chosen).
        ALL_AT_ONCE = 2,
        INDIVIDUALLY = 3
    }
}
