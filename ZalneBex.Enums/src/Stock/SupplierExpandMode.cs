namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Not flags; Addresses is the only expansion besides None.
    /// </summary>
    public enum SupplierExpandMode
    {
        None,

        Addresses,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        WithAddresses = 2,
        Id = 3
    }
}
