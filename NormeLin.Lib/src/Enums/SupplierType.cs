namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Supplier type.
    /// </summary>
    public enum SupplierType
    {
        /// <summary>
        /// Supplier is zero, so it is the default for unset values.
        /// </summary>
        Supplier = 0,
        Subcontractor
    }
}
