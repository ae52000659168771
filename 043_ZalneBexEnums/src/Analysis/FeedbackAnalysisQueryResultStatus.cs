namespace ZalneBex.Enums.Analysis
{
    /// <summary>
    /// Unknown is 0, so a result that is never set reads as Unknown rather than Ok.
    /// </summary>
    public enum FeedbackAnalysisQueryResultStatus
    {
        /// <summary>
        /// Inconnu, valeur par défaut
        /// </summary>
        Unknown,

        /// <summary>
        /// Résultat OK
        /// </summary>
        Ok,

        /// <summary>
        /// Poste de charge non trouvé
        /// </summary>
        WorkstationNotFound,

        /// <summary>
        /// Pas de données trouvées
        /// </summary>
        NoDataFound,

        /// <summary>
        /// Aucun traitement effectué
        /// </summary>
        NotProcessed,

        /// <summary>
        /// Erreur rencontrée à l'exécution de la query
        /// </summary>
        Error
    }
}
