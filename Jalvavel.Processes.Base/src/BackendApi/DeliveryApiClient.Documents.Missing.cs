using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The deliveries' documents save that the stock caller's piece .SaveOrder makes, whose generated body did not come with the
    // commit: 177's POST deliveries/documents (the deliveries in the body, company and transaction token in the query),
    // which answers the saved deliveries.
    public partial class DeliveryApiClient
    {
        public virtual List<ZalneBex.Stock.IDeliveryDto> SaveDeliveriesDocuments(int companyId, IEnumerable<ZalneBex.Stock.DeliveryDto> deliveries, string transactionToken)
        {
            return Task.Run(() => SendAsync<List<ZalneBex.Stock.DeliveryDto>>(_httpClient, "POST", Query("api/sp/backend/stock/deliveries/documents", Value("companyId", companyId), Value("transactionToken", transactionToken)), deliveries, CancellationToken.None)).GetAwaiter().GetResult().ToList<ZalneBex.Stock.IDeliveryDto>();
        }
    }
}
