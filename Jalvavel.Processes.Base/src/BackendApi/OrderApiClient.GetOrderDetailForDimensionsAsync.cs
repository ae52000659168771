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
        /// The nullable ids are forwarded as null rather than zero, so an absent dimension stays
        /// distinct from an id of zero.
        /// </summary>
        public async Task<ZalneBex.Stock.OrderDetailDto> GetOrderDetailForDimensionsAsync(int supplierId, int? profileId, int? materialId, int? treatmentId, int? productId)
        {
            // 177 answers the order line for these dimensions (its price, unit and production change) on orderdetails/suggestpriceunit.
            return await SuggestPriceOrUnitAsync(supplierId, profileId, materialId, treatmentId, productId, System.Threading.CancellationToken.None);
        }
    }

}
