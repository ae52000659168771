namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Production is zero, so a default value means an output to a manufacturing project.
    /// </summary>
    public enum StockMovementProjectAllocationType
    {
        /// <summary>
        /// Sortie vers un projet de fabrication
        /// </summary>
        Production,

        /// <summary>
        /// Sortie de mise au rebut
        /// </summary>
        Scrap,
        /// <summary>Value read from a row that holds none (NormeLin.Base StockMovementProjectMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        None = 2,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Weight = 3,
        Link = 4,
        // A share given as a percentage (Jalvavel.Logic's ShipmentService, another version); own value (chosen).
        Percentage = 5,
        // Other-version members that Jalvavel.Logic's import/export data services name; own values (chosen).
        Manual = 6,
        Automatic = 7,
        // The provisional and definitive allocations that 053's stock movement project view model shows (another version); own values (chosen).
        Provisional = 8,
        Definitive = 9
    }
}
