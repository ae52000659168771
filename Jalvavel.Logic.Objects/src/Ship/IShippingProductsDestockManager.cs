/*
 * Gathers pending destock work: stock movements and movement projects to create, bookings to
 * update or delete, affected shipment and package detail ids, and valuation settings.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Ship
{
    public interface IShippingProductsDestockManager : ILogicObject
    {

        IStockMovementSaveKeyList StockMovementToCreateKeyList { get; set; }

        List<IStockMovementProject> StockMovementProjectToCreateList { get; set; }

        IBookingSaveKeyList BookingToUpdateKeyList { get; set; }

        HashSet<int> BookingToDeleteIds { get; set; }
        
        HashSet<int> ShipmentDetailToStockIds { get; set; }

        HashSet<int> PackageDetailToStockIds { get; set; }

        bool IsValuationEnabled { get; set; }

        StockValuationType ValuationType { get; set; }

        /// <summary>
        /// Takes stock movements and returns a sequence of them; its behaviour comes from whoever
        /// assigns it.
        /// </summary>
        Func<IEnumerable<IStockMovement>, IEnumerable<IStockMovement>> CheckPostMvtFunction { get; set; }
    }
}
