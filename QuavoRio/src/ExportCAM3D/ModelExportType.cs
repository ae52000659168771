namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Type d'export du modèle
    /// </summary>
    public enum ModelExportType
    {
        /// <summary>
        /// Ne pas exporter le modèle
        /// </summary>
        NoModelExport,
        /// <summary>
        /// Exporter l'ensemble du modèle
        /// </summary>
        WholeModel,
        /// <summary>
        /// Exporter la sélection en cours
        /// </summary>
        OnlySelection
    }
}
