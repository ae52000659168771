
namespace Jalvavel.Interfaces.Bit.IxveNia {
    /// <summary>
    /// Argument class for passing the options from the service to the import process
    /// </summary>
    public class ImportArgs {
        /// <summary>
        /// Readonly and set only in the constructor, so the reference cannot be swapped once the
        /// args reach the process; the options object itself may still change.
        /// </summary>
        private readonly ImportStockOptions options;

        /// <summary>
        /// The options for the import
        /// </summary>
        public ImportStockOptions Options {
            get {
                return options;
            }
        }

        /// <summary>
        /// Create ImportArgs that can be passed to a Process
        /// </summary>
        /// <param name="options">the options</param>
        public ImportArgs(ImportStockOptions options) {
            // No null check: a null argument is stored as is.
            this.options = options;
        }
    }
}
