namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Type de ligne du log d'export
    /// </summary>
    public enum ExportLogRowType
    {
        /// <summary>
        /// Type inconnu
        /// </summary>
        Unknown,
        /// <summary>
        /// Assemblage
        /// </summary>
        Assembly,
        /// <summary>
        /// Pièce
        /// </summary>
        Part
    }
}
