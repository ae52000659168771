namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// All is a separate value, not a combination; these members are not flags.
    /// </summary>
    public enum StockLevelExpandMode
    {
        None,

        StockArticle,

        Tracking,

        All,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        WithStockArticle = 4,
        WithTracking = 5
    }
}
