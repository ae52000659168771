// Written from its callers (CustomerImport.Run, FormCustomerImportOptionsManager and CustomerImportObject.OnRun) and
// its sibling ProAlphaImportArgs (060); no piece holds it.
namespace Jalvavel.Interfaces.Tornetor.CustomerImport {
    /// <summary>
    /// Carries the chosen import options to the import operation.
    /// </summary>
    public class CustomerImportArgs {

        readonly CustomerImportOptions options;

        public CustomerImportOptions Options {
            get {
                return this.options;
            }
        }

        public CustomerImportArgs(CustomerImportOptions options) {
            this.options = options;
        }
    }
}
