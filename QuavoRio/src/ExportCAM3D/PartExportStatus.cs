namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Status de l'export d'une pièce
    /// </summary>
    public enum PartExportStatus
    {
        /// <summary>
        /// Pas de problème
        /// </summary>
        Ok,
        /// <summary>
        /// Profilé non supporté
        /// </summary>
        UnknownProfile,
        /// <summary>
        /// Pièce en béton
        /// </summary>
        ConcretePart,
        /// <summary>
        /// Matériau non supporté
        /// </summary>
        UnknownMaterial,
        /// <summary>
        /// Nom de pièce non valide
        /// </summary>
        InvalidName,
        /// <summary>
        /// Numérotation de pièce non valide
        /// </summary>
        InvalidNumbering,
        /// <summary>
        /// Type de pièce non valide
        /// </summary>
        InvalidPart,
        /// <summary>
        /// Erreur 3D sur la pièce
        /// </summary>
        InvalidGeometry,
        /// <summary>
        /// Erreur bloquante sur la pièce
        /// </summary>
        Error,
        /// <summary>
        /// Warning non bloquant sur la pièce
        /// </summary>
        Warning
    }
}
