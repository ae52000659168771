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
        BookingArticle = 3,
        // Other-version members that NormeLin.Plm (NestkImpToNestDorrevik) names; own values (chosen).
        St_country = 4,
        St_groupC = 5
    }
}
