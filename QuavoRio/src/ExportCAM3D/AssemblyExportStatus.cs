namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Status de l'export d'un assemblage
    /// </summary>
    public enum AssemblyExportStatus
    {
        /// <summary>
        /// Pas de problème
        /// </summary>
        Ok,
        /// <summary>
        /// Le nom de l'assemblage ne respecte pas les règles de nommage
        /// </summary>
        InvalidName,
        /// <summary>
        /// La numérotation des pièces n'est pas à jour
        /// </summary>
        InvalidNumbering,
        /// <summary>
        /// L'assemblage est un préassemblage
        /// </summary>
        PreAssembly,
        /// <summary>
        /// L'assemblage n'a pas de phase
        /// </summary>
        NoPhase,
        /// <summary>
        /// L'assemblage n'a pas de pièce principale
        /// </summary>
        NoMainPart,
        /// <summary>
        /// L'assemblage est invalide
        /// </summary>
        InvalidAssembly,
        /// <summary>
        /// Erreur bloquante sur l'assemblage
        /// </summary>
        Error,
        /// <summary>
        /// Warning non bloquant sur l'assemblage
        /// </summary>
        Warning
    }
}
