using System.Net;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The order call of the stock caller that 053's delivery line edit (Stock/FormStockDeliveryDetailEditManager) makes
    // and no piece holds: the back end's price and unit suggestion for a supplier's article (177's
    // orderdetails/suggestpriceunit route).
    internal partial class BackendApiCallerStockMgr
    {
        /// <summary>
        /// The price and unit the supplier's orders suggest for the article; null when the back end finds none (404).
        /// </summary>
        public IOrderDetailDto SuggestPriceOrUnit(int supplierId, int profileId, int materialId, int treatmentId, int productId)
        {
            return Get(httpClient =>
            {
                try
                {
                    return new OrderApiClient(httpClient).SuggestPriceOrUnit(supplierId, profileId, materialId, treatmentId, productId);
                }
                catch (ApiException e) when (e.StatusCode == HttpStatusCode.NotFound)
                {
                    return null;
                }
            });
        }
    }
}
