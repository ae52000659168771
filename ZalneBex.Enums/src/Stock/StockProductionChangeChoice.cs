/*
 * Declares the choices a stock production change can take. The first seven members take the
 * implicit values 0 to 6, and the explicit values continue from 7 to 23, each used once.
 */
namespace ZalneBex.Enums.Stock
{
    public enum StockProductionChangeChoice
    {
        /// <summary>
        /// None is 0, the value of any unset field.
        /// </summary>
        None,

        Ignore,

        Restore,

        Remove,

        Accept,

        Keep,

        Reduce,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        WaitArticleDetachedAndChangeQuantity = 7,
        SplitOdtAndChangeQuantity = 8,
        ChangeQuantity = 9,
        KeepExisting = 10,
        KeepAndWithQuantity = 11,
        KeepAndAsLocalChanged = 12,
        KeepAndAsProductionChanged = 13,
        Cancel = 14,
        RemoveInDetailChoice = 15,
        RemoveStockOnlyChoice = 16,
        UrgentProduction = 17,
        StandardProduction = 18,
        Default = 19,
        Delete = 20,
        ReCutOrderKeepPurchaseRequest = 21,
        Reorder = 22,
        Reject = 23
    }
}
