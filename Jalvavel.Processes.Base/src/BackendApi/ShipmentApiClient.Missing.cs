using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZalneBex.Ship;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit (the shipment routes that the
    // stock caller's shipping calls use): written on 177's ShipmentController routes (under api/sp/backend/ship), in the
    // forms its caller (BackendApiCallerStockMgr.Shipping) makes.
    public partial class ShipmentApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public ShipmentApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public List<IShippingProductDto> GetShippingProductToDestock(IShippingProductArgsDto args)
        {
            var result = System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<ShippingProductDto>>(_httpClient, "PATCH", "api/sp/backend/ship/shippingproducttodestock", args, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
            return result?.ToList<IShippingProductDto>();
        }

        public bool DestockShippingProducts(int companyId, List<ShippingProductToDestockDto> shippingProductToDestockList, bool allowPartialDestock)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<bool>(_httpClient, "PATCH", Query("api/sp/backend/ship/destockshippingproduct", Value("companyId", companyId), Value("allowPartialDestock", allowPartialDestock)), shippingProductToDestockList, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
