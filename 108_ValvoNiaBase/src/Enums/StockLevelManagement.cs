namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The values give the level at which stock is managed, from broadest to narrowest.
    /// </summary>
    public enum StockLevelManagement
    {
        Contract = 0,
        Project = 1,
        Drawing = 2,
        /// <summary>Booking level of a stock article (NormeLin.Base Booking_Factory joins by it).</summary>
        BookingArticle = 3
    }
}
