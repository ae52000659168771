namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Type d'export de fichier
    /// </summary>
    public enum FileExportType
    {
        /// <summary>
        /// Un export de modèle génère un seul fichier pour tout le projet
        /// </summary>
        OneFilePerProject,
        /// <summary>
        /// Un export de modèle génère un fichier par plan
        /// </summary>
        OnFilePerDwg,
        // Named by Project.GetProject (addresses are left out of such a file); a value of its own (chosen).
        CAMXML = 2
    }
}
