using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// The unit the quantity columns show: the one the screen passes in, or the default stock
        /// unit (Param.DefaultStockUnit) when the screen passes none (Unite.Undefined, the builders'
        /// default), as the thresholds' ResolveDisplayUnit (piece .17) does.
        /// </summary>
        private static Unite GetDisplayUnit(Unite displayUnit)
        {
            return displayUnit == Unite.Undefined ? Param.DefaultStockUnit : displayUnit;
        }

        /// <summary>
        /// The unit the amount columns of the purchase-request details show; resolved as the
        /// quantity columns' unit, so both amounts show the same unit when none is passed in.
        /// </summary>
        private static Unite UnitePlm(Unite displayUnit)
        {
            return GetDisplayUnit(displayUnit);
        }

        // (s27 a052) The internal movement screen's (FormStockInternalMovementManager) column keys under hidden names, written from
        // its callers: mcg, the cell whose double-click reopens a row's bookings, is the destination booked quantity; mci, the
        // edit that resets OnlyMoveNonbooked and checks the bookings again ("a new quantity"), is the moved quantity.
        internal const string mcg = nameof(ViewModels.StockInternalMovementViewModel.DestinationBookedQuantity);
        internal const string mci = nameof(ViewModels.StockInternalMovementViewModel.DestinationQuantity);
    }
}
