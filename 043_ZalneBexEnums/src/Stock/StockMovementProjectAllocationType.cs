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
    }
}
