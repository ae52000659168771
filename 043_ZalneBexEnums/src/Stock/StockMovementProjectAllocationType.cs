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
        None = 2
    }
}
