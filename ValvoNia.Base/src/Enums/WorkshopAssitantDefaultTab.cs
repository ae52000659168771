/*
 * Tabs a workshop assistant can open on by default, with Unknown as the zero value. Every member
 * up to Operation carries a TradKeyWord key for its label.
 */
namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    public enum WorkshopAssitantDefaultTab
    {
        [TradKeyWord("Indefini")]
        Unknown = 0,

        [TradKeyWord("Barre")]
        Bar = 1,

        [TradKeyWord("Piece")]
        Part = 2,

        [TradKeyWord("Lot")]
        Bundle = 3,

        /// <summary>
        /// Operation (4) is the last member with a TradKeyWord; the member after it has none.
        /// </summary>
        [TradKeyWord("Operation")]
        Operation = 4,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Programme = 5,
    }
}
