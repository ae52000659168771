namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Type d'export DSTV
    /// </summary>
    public enum DstvExportType
    {
        /// <summary>
        /// Export de toutes les pièces
        /// </summary>
        AllParts,
        /// <summary>
        /// Export des pièces en erreur
        /// </summary>
        PartsWIthErrors,
        // Named by ExportCAM3DUserOptions; a value of its own (chosen).
        PartsWIthCNCData = 2
    }
}
