namespace NormeLin.Plm.Providers
{
    // The key column by which ManagerProvider links the bookings to the stock articles they reference (STA_ID on both
    // sides, as its comment says).
    internal static class BookingConstants
    {
        public const string COL_STA_ID = "STA_ID";
    }

    internal static class StockArticleConstants
    {
        public const string COL_STA_ID = "STA_ID";
    }
}
