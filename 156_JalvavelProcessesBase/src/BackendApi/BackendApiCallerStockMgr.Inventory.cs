using System;
using System.Net.Http;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The inventory export call of the stock caller, moved here from its piece .3 (out: most of its calls go to client
    // members in no part) because 053's inventory export dialog (Stock/FormStockInventoryExportManager) makes it.
    internal partial class BackendApiCallerStockMgr
    {
        public System.IO.Stream DownloadInventories(int cpyId, DateTime dateExport, int langNumber, bool withCombinationNotInStock, bool withProductsNotInStock)
        {
            System.IO.Stream res = null;
            if (LogIn())
                using (HttpClient httpClient = GetHttpClient(null, 120))
                {
                    var api = new InventoryApiClient(httpClient);
                    // The stream is taken out before the HttpClient is disposed; the caller owns
                    // it and must dispose it.
                    res = api.DownloadInventories(cpyId, dateExport, langNumber, withCombinationNotInStock, withProductsNotInStock)?.Stream;
                }

            return res;
        }
    }
}
