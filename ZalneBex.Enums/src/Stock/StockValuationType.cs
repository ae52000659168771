namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// WeightedAverageCost : corresponds to method "CMUP" (Weighted Average Cost)
    /// BatchPrice : corresponds to method "LOT" => The price is specific to a batch/coil/length (ie. tracking)
    /// </summary>
    public enum StockValuationType
    {
        /// <summary>
        /// Values follow declaration order, so inserting a member before BatchPrice shifts its
        /// stored number.
        /// </summary>
        WeightedAverageCost,
        BatchPrice,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        PMP = 2,
        Batch = 3,
        Aspect = 4,
        PMPFromWAV = 5,
        AjustPriceAlways = 6,
        Pmp = 7,
        ArticlePriceValuation = 8,
        PieceMeterPriceValuation = 9,
        None = 10,
        SemiWap = 11,
        TrackingBased = 12,
        // StockMovementService.UpdateStockMovementsPOCO (chosen)
        StandardCost = 13
    }
}
