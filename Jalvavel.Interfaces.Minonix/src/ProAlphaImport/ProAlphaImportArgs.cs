/*
 * Holds the import options passed at construction and exposes them through a read-only property;
 * the readonly field cannot be reassigned afterwards.
 */
using ValvoNia;
using NormeLin;
using ZalneBex;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Interfaces.Minonix.ProAlphaImport {
    public partial class ProAlphaImportArgs {

        readonly ProAlphaImportOptions options;

        public ProAlphaImportOptions Options {
            get {
                return this.options;
            }
        }

        /// <summary>
        /// The argument is stored without checks, so null is kept as given.
        /// </summary>
        public ProAlphaImportArgs(ProAlphaImportOptions options) {
            this.options = options;
        }
    }
}
