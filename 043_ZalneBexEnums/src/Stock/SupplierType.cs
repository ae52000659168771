namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Supplier is zero, so the default kind is Supplier.
    /// </summary>
    public enum SupplierType
    {
        Supplier,

        Subcontractor,
        /// <summary>Supplier type read from a row that holds none (NormeLin.Base SupplierMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        Component = 2
    }
}
