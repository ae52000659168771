using System.Collections.Generic;
using System.Linq;
using ZalneBex.Ship;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The shipping destock calls of the stock caller, moved here from its pieces .GetSuppliersForPriceEnquiries (GetShippingProductToDestock,
    // DestockShippingProducts) and .SaveOrder (GetStockLevelsAndBookingsByStaIds) (out: most of their calls go to client members
    // in no part) because 053's shipping destock control and its selection dialog (Stock/ShippingProductDestockControl,
    // Stock/FormStock.ShippingProductDestockSelectionManager) and the destock screen (Ship/FormShippingProductDestockManager) make them.
    internal partial class BackendApiCallerStockMgr
    {
        #region Shipping

        /// <summary>
        /// Get shipping product to destock from shipping product
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public List<IShippingProductDto> GetShippingProductToDestock(IShippingProductArgsDto args)
        {
            return Get(httpClient =>
            {
                var api = new ShipmentApiClient(httpClient);
                return api.GetShippingProductToDestock(args);
            });
        }
        /// <summary>
        /// Destock shipping products
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="shippingProductToDestockList"></param>
        /// <param name="allowPartialDestock"></param>
        /// <returns></returns>
        public bool DestockShippingProducts(int companyId,
            List<IShippingProductToDestockDto> shippingProductToDestockList,
            bool allowPartialDestock)
        {
            return Get(httpClient => 
            {
                var api = new ShipmentApiClient(httpClient);
                // allowPartialDestock is forwarded unchanged, and the result tells whether the
                // backend reported success.
                return api.DestockShippingProducts(companyId,
                    shippingProductToDestockList?.Select(dto => dto as ShippingProductToDestockDto).ToList(),
                    allowPartialDestock);
            });
        }

        #endregion

        public List<IStockLevelDto> GetStockLevelsAndBookingsByStaIds(IStockLevelFilterDto stockLevelFilter)
        {
            return Get(c => new StockManagementApiClient(c).GetStockLevelsAndBookingsByStaIds(stockLevelFilter as StockLevelFilterDto).ToList<IStockLevelDto>());
        }
    }
}
