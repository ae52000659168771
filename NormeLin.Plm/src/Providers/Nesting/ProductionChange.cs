namespace NormeLin.Plm.Providers.Nesting
{
    /// <summary>
    /// The production-change flag that NestingProvider (another version) writes into the *_PRD columns of the
    /// orders, order details, purchase requests and price enquiries. NoChanges, Changed and Deleted take the values
    /// the per-table enums of ZalneBex.Enums.Stock give them (OrderProductionChange, PurchaseRequestDetailProductionChange);
    /// New has none there (chosen).
    /// </summary>
    internal enum ProductionChange
    {
        NoChanges = 0,
        Changed = 1,
        Deleted = 2,
        New = 3
    }
}
