using ElnoRa.Link;
using System.IO;

namespace Jalvavel.Interfaces.Zenrera.ImportStock {
    public class ImportStockOptions : LinkImportFilesOptions {
        /// <summary>
        /// Directory, if can't direct read
        /// </summary>
        string directory = "";

        /// <summary>
        /// Prefix, if file has no link
        /// </summary>
        string prefix = v.fh(17175);

        /// <summary>
        /// True, if imported files can be deleted after import.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get {
                // @formatter:off
                return false;
                // @formatter:on
            }
        }

        /// <summary>
        /// Gets or sets directory
        /// </summary>
        public string Directory {
            get {
                return directory;
            }
            set {
                directory = value;
            }
        }

        /// <summary>
        /// Gets or sets prefix
        /// </summary>
        public string Prefix {
            get {
                return prefix;
            }
            set {
                prefix = value;
            }
        }

        /// <summary>
        /// Initialize a new instance of ImportStockOptions class
        /// </summary>
        public ImportStockOptions() {
            // The run saves its results when it finishes unless a caller turns this off.
            SaveAfterRun = true;
            // Starts unchecked and is left to the caller to set.
            DefaultCheck = false;
        }
    }
}
