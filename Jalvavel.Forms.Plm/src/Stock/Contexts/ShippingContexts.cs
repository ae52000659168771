/*
 * Context objects for shipping destock and stock tracking, each derived from StockContext and
 * built from an existing StockContext that is passed straight to the base constructor. The destock
 * context holds the shipment and package ids to remove from stock, the view models involved, and a
 * flag that defaults to destocking.
 */
using ValvoNia.Base;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using ZalneBex.Plm;
using ZalneBex.Rights;
using ZalneBex.Stock;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using System.Collections.Generic;
using Jalvavel.Edition;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
    public class ShippingProductDestockContext : StockContext
    {
        /// <summary>
        /// a list of all the declarations to destock 
        /// </summary>
        public HashSet<int> ShipmentToDestockList { get; set; }

        /// <summary>
        /// a list of all the package to destock
        /// </summary>
        public HashSet<int> PackageToDestockList { get; set; }

        internal ShippingProductDestockViewModel ShippingProductViewModel { get; set; }

        internal List<ShippingProductStockLevelBookingViewModel> OtherSelectedStockLevelBookingViewModelList { get; set; }

        /// <summary>
        /// Defaults to true, so it stays on unless a caller sets it to false.
        /// </summary>
        public bool WithDestock { get; set; } = true;

        /// <summary>
        /// Public and requires a StockContext, unlike the internal constructors of the other
        /// contexts.
        /// </summary>
        public ShippingProductDestockContext(StockContext stockContext)
            : base(stockContext)
        {
        }

    }

    [System.Diagnostics.DebuggerDisplay("TrackingId={this.TrackingId}")]
    internal class StockTrackingContext : StockContext
    {
        public ITrackingDto Tracking { get; set; }

        /// <summary>
        /// Internal, so only code in this assembly can create a tracking context.
        /// </summary>
        internal StockTrackingContext(StockContext stockContext)
            : base(stockContext)
        {
        }
    }
}
