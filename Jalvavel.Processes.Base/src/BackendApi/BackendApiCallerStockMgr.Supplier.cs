using System.Collections.Generic;
using System.Linq;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The supplier import call of the stock caller, moved here from its piece .GetSuppliersForPriceEnquiries (out: most of its calls go to clients in
    // no part) because 132's supplier import sends its file through it. As .ImportPriceResponseFile's ImportSupplierCatalog does, the file is
    // handed to the client as the FileParameter it takes, and the client's answer is turned into the caller's list.
    internal partial class BackendApiCallerStockMgr
    {
        #region Supplier

        /// <summary>
        /// Import suppliers
        /// </summary>
        /// <param name="options"></param>
        /// <param name="fileToUpload"></param>
        /// <returns></returns>
        public List<ISupplierImportResultDto> ImportSuppliers(ISupplierImportOptionsDto options, IFileParameter fileToUpload)
        {
            return Get(httpClient =>
            {
                var api = new StockManagementApiClient(httpClient);
                // Options and file are passed through unchanged; the per-row results come back
                // from the backend.
                var retVal = api.ImportSuppliers(options, fileToUpload as FileParameter);
                return retVal == null ? null : retVal.ToList<ISupplierImportResultDto>();
            });
        }

        #endregion
    }
}
