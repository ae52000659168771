/*
 * Bundles into one read-write object everything needed to create a stock output: a paired output
 * and input movement, valuation settings, booking changes, tracking data to create and a callback
 * over movements.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock.Args;

public interface ICreateStockOutputArgs
{
    IStockMovement StockOutput { get; set; }
    IStockMovement StockInput { get; set; }
    List<IStockMovementProject> StockMovementProjects { get; set; }
    bool IsValuationEnabled { get; set; }
    ZalneBex.Enums.Stock.StockValuationType ValuationType { get; set; }
    IEnumerable<IBooking> BookingsToUpdate { get; set; }
    /// <summary>
    /// Being a HashSet, each booking key to delete appears at most once.
    /// </summary>
    HashSet<int> BookingsToDelete { get; set; }
    Func<IEnumerable<IStockMovement>, IEnumerable<IStockMovement>> CheckPostMvtFunction { get; set; }
    ITracking TrackingToCreateForInput { get; set; }
    ITrackingOrigin TrackingOriginToCreateForInput { get; set; }
}
