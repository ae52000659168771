namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Type d'export
    /// </summary>
    public enum ExportType
    {
        /// <summary>
        /// Export du modèle
        /// </summary>
        ModelExport,
        /// <summary>
        /// Export des données de bases
        /// </summary>
        BaseDataExport,
        // Named by ModelChecker (such an export skips the ids and the numbering check); a value of its own (chosen).
        Package = 2
    }
}
