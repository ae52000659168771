namespace ZalneBex.Enums.Analysis
{
    /// <summary>
    /// Mode de calcul du service d'Analyse feedback
    /// </summary>
    public enum FeedbackAnalysisStatMode
    {
        /// <summary>
        ///  Comptage - Mode par défaut
        /// </summary>
        Count,

        /// <summary>
        /// Heures
        /// </summary>
        Hours,

        /// <summary>
        /// Detail d'un item
        /// </summary>
        ItemDetail
    }
}
