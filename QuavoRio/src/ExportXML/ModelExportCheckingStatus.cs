namespace QuavoRio.ExportXML
{
    /// <summary>
    /// Résultat statut de la vérification du modèle.
    /// </summary>
    public enum ModelExportCheckingStatus
    {
        /// <summary>
        /// Nom du modèle correct.
        /// </summary>
        Valid,
        /// <summary>
        /// Nom du modèle non valide.
        /// </summary>
        InvalidModelName,
        /// <summary>
        /// Mauvaise version du progrmme de modelage à l'ouverture du modèle.
        /// </summary>
        IncorrectProgramVersion,
        /// <summary>
        /// Numérotation du modèle non mise à jour.
        /// </summary>
        NumberingNotUpToDate,
        /// <summary>
        /// Aucune pièce dans la sélection.
        /// </summary>
        EmptySelection,
        /// <summary>
        /// Le modèle ne contient aucun pièce.
        /// </summary>
        EmptyModel
    }
}
