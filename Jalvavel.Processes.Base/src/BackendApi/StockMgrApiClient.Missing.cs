using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit: its constructor keeps
    // the HttpClient as the other generated clients do, and the calls its callers make throw.
    public partial class StockMgrApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public StockMgrApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public List<ISupplierDto> GetSuppliers(int companyId)
        {
            throw new NotSupportedException("StockMgrApiClient.GetSuppliers: its body did not come with the commit");
        }
    }
}
