/*
 * Pairs a shipping product with optional shipment and package references and the list of
 * stock-level bookings used to destock it.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Ship
{
    public interface IShippingProductToDestock : ILogicObject
    {
        int? ShipmentId { get; set; }

        int? PackageId { get; set; }

        int? ShipmentDetailId { get; set; }

        int? PackageDetailId { get; set; }

        IShippingProduct CurrentShippingProduct { get; set; }

        List<IShippingProductToDestockStockLevelBooking> StockLevelBookingList { get; set; }
    }
}
