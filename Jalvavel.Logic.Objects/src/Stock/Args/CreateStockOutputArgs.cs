/*
 * Bundles the inputs for creating a stock output into one settable object: the output movement
 * with a paired input movement, project links, valuation settings, bookings to update, ids of
 * bookings to delete, a callback over stock movements, and tracking data for the input.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock.Args
{
    public class CreateStockOutputArgs : ICreateStockOutputArgs
    {
        public IStockMovement StockOutput { get; set; }

        public IStockMovement StockInput { get; set; }

        public List<IStockMovementProject> StockMovementProjects { get; set; }

        public bool IsValuationEnabled { get; set; }

        public ZalneBex.Enums.Stock.StockValuationType ValuationType { get; set; }

        public IEnumerable<IBooking> BookingsToUpdate { get; set; }

        /// <summary>
        /// As a HashSet, BookingsToDelete keeps each booking id once, so adding the same id twice
        /// has no further effect.
        /// </summary>
        public HashSet<int> BookingsToDelete { get; set; }

        /// <summary>
        /// The callback maps a sequence of stock movements to another sequence; this class only
        /// stores it and never invokes it.
        /// </summary>
        public Func<IEnumerable<IStockMovement>, IEnumerable<IStockMovement>> CheckPostMvtFunction { get; set; }

        public ITracking TrackingToCreateForInput { get; set; }

        public ITrackingOrigin TrackingOriginToCreateForInput { get; set; }
    }
}
