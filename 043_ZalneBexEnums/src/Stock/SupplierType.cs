namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Supplier is zero, so the default kind is Supplier.
    /// </summary>
    public enum SupplierType
    {
        Supplier,

        Subcontractor,
    }
}
