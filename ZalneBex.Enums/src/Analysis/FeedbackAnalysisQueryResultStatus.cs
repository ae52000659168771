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
        Error,
        // Other-version members that NormeLin.Plm's FeedbackCslAlarmMessageProvider names; own values (chosen).
        InvalidFeedbackQueryObject = 6,
        EmptyFeedback = 7,
        IncompleteFeedbackRecord = 8,
        InvalidFeedbackWorkstation = 9,
        UninitialisedWorkstation = 10,
        // Other-version member that 062's FeedbackCslAlarmMessageService names; own value (chosen).
        WORKSTATIONS_LIMIT_EXCEEDED = 11
    }
}
