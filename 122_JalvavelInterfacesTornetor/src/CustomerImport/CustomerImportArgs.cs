namespace Jalvavel.Interfaces.Tornetor.CustomerImport {
    /// <summary>
    /// Argument class for passing the options to the customer import process
    /// </summary>
    public class CustomerImportArgs {
        private readonly CustomerImportOptions options;

        /// <summary>
        /// The options for the import
        /// </summary>
        public CustomerImportOptions Options {
            get {
                return options;
            }
        }

        public CustomerImportArgs(CustomerImportOptions options) {
            this.options = options;
        }
    }
}
