// Another version's booking entity that the level bookings column builder (BuildStockColumns.StockLevelsBookings) names its columns by; in no part, written from that caller.
namespace Jalvavel.Forms.Plm.Stock
{
    // Its check, quantity, product and location columns are joined to the
    // rows this tree's screen loads (StockLevelsBookingViewModel); the names below have no counterpart on those rows (no DTO
    // here holds them), so each is only its own name (chosen, as DtbStocks') and those columns stay empty.
    internal static class EntityStockBooking
    {
        internal const string BookingType = nameof(BookingType);
        internal const string Code = nameof(Code);
        internal const string CodeSource = nameof(CodeSource);
        internal const string Value = nameof(Value);
        internal const string QuantityReserved = nameof(QuantityReserved);
        internal const string QuantityManufactured = nameof(QuantityManufactured);
        internal const string FormatCode = nameof(FormatCode);
        internal const string UnitPrice = nameof(UnitPrice);
        internal const string StockInTable = nameof(StockInTable);
        internal const string OrderGroup = nameof(OrderGroup);
        internal const string GroupName = nameof(GroupName);
    }
}
