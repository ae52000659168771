using ValvoNia.Cad;
using Jalvavel.Processes.Api.Model.Link;

namespace ElnoRa.Link
{
    /// <summary>
    /// Options for importer configuration
    /// </summary>
    [System.Serializable]
    public abstract class LinkImportFilesOptions : LinkOptions
    {
        /// <summary>
        /// Each importer decides whether deleting its source files is allowed, independent of
        /// DeleteImportedFiles.
        /// </summary>
        public abstract bool CanDeleteImportedFiles { get; }

        /// <summary>
        /// Delete files after import
        /// </summary>
        public bool DeleteImportedFiles { get; set; }

        /// <summary>
        /// Path1 generic use for all importer
        /// </summary>
        public string Path1 { get; set; }

        /// <summary>
        /// Path2 specific use case
        /// </summary>
        public string Path2 { get; set; }

        /// <summary>
        /// Path3 specific use case
        /// </summary>
        public string Path3 { get; set; }

        private bool defaultCheck = true;
        
        /// <summary>
        /// Starts true; virtual so importers can change how it is stored or read.
        /// </summary>
        public virtual bool DefaultCheck { get => defaultCheck; set => defaultCheck = value; }
    }
}
