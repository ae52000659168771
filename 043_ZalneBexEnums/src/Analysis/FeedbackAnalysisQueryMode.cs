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
        ByWorkstation
    }
}
