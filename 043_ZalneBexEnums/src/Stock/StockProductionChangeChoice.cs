namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// None is zero, the default before any choice is made.
    /// </summary>
    public enum StockProductionChangeChoice
    {
        None,

        Ignore,

        Restore,

        Remove,

        Accept,

        Keep,

        Reduce,
    }
}
