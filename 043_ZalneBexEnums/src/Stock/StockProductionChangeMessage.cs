namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// None is zero, meaning no message by default.
    /// </summary>
    public enum StockProductionChangeMessage
    {
        None,

        PriceEnquiryLink,

        Deleted,

        Changed,

        DeletedNesting,
    }
}
