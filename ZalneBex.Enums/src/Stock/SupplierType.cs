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
        Component = 2,
        /// <summary>Same as Subcontractor (the spelling Jalvavel.Logic's stock services use).</summary>
        SubContractor = Subcontractor,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Client = 3
    }
}
