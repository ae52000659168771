namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Not flags; Addresses is the only expansion besides None.
    /// </summary>
    public enum SupplierExpandMode
    {
        None,

        Addresses,
    }
}
