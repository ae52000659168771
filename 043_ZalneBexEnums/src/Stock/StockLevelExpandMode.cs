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
    }
}
