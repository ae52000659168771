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
    }
}
