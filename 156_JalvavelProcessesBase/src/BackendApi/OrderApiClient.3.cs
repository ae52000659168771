using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ValvoNia.Base;
using ZalneBex.Stock;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class OrderApiClient : BackendApiClientBase
    {

        /// <summary>
        /// Each overload here delegates to an overload that takes a token, passing
        /// CancellationToken.None, so once started the request cannot be cancelled by the caller.
        /// Callers that need a timeout or cancellation must call the token-taking overload
        /// directly.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<OrderDetailDto>> GetOrderDetailListForStockArticleAsync(int companyId, int stockArticleId, double length, double? width)
        {
            return await GetOrderDetailListForStockArticleAsync(companyId, stockArticleId, length, width, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// The transaction token is forwarded unchanged together with the order, so a save can run
        /// inside the caller's server-side transaction.
        /// </summary>
        public async Task<ZalneBex.Stock.OrderDto> SaveOrderAsync(string transactionToken, ZalneBex.Stock.OrderDto order)
        {
            return await SaveOrderAsync(transactionToken, order, System.Threading.CancellationToken.None);
        }

        public async Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> SaveOrderDetailsAsync(int companyId, int orderId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto> orderDetails)
        {
            return await SaveOrderDetailsAsync(companyId, orderId, orderDetails, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// The request detail ids are forwarded as given. An empty sequence is passed on as is, and
        /// its handling is left to the backend.
        /// </summary>
        public async Task<ZalneBex.Stock.ImportOrderDetailsResponse> ImportOrderDetailsAsync(int companyId, int orderId, int supplierId, int? employeeId, System.Collections.Generic.IEnumerable<int> prDetailIds)
        {
            return await ImportOrderDetailsAsync(companyId, orderId, supplierId, employeeId, prDetailIds, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// The nullable ids are forwarded as null rather than zero, so an absent dimension stays
        /// distinct from an id of zero.
        /// </summary>
        public async Task<ZalneBex.Stock.OrderDetailDto> GetOrderDetailForDimensionsAsync(int supplierId, int? profileId, int? materialId, int? treatmentId, int? productId)
        {
            return await GetOrderDetailForDimensionsAsync(supplierId, profileId, materialId, treatmentId, productId, System.Threading.CancellationToken.None);
        }
    }

}
