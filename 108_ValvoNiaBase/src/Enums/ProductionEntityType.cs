namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// Feedback is set apart at 100, leaving room after Packet for more stock entity kinds.
    /// </summary>
    public enum ProductionEntityType
    {
        [TradKeyWord("Null")]
        Null = 0,
        [TradKeyWord("Barre")]
        Bar = 1,
        [TradKeyWord("Piece")]
        Part = 2,
        [TradKeyWord("Lot")]
        Bundle = 3,
        [TradKeyWord("Stock")]
        Stock = 4,
        [TradKeyWord("Lot de piece")]
        BundleItem = 5,
        [TradKeyWord("Paquet")]
        Packet = 6,
        [TradKeyWord("Feedback")]
        Feedback = 100
    }
}
