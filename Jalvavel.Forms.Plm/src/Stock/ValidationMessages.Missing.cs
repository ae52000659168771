namespace Jalvavel.Forms.Plm.Stock
{
    // The validation message keys of another version that the price response screen (FormStockPriceResponseManager) translates its
    // refused-save message with; in no part, written from its caller. The key holds its own name (chosen), read by Traduction.TradWord
    // as a word, as WordProgResources.
    internal static class ValidationMessages
    {
        internal const string ObjectSomeDataAreIncorrect = "ObjectSomeDataAreIncorrect";
    }
}
