// Written from its one caller (ProAlphaImportOptions starts LastDate with it); no piece holds it.
namespace Jalvavel.Interfaces.Minonix.ProAlphaImport {
    public partial class ProAlphaImportArgs {
        /// <summary>
        /// The first order date bound of a link that never ran, in the yyyyMMdd form the import
        /// stores LastDate in: every order of the ERP table is newer (chosen).
        /// </summary>
        public const string InitDate = "19000101";
    }
}
