namespace Jalvavel.Forms.Plm.Stock
{
    // The word keys of another version that the article options screen (FormStockArticleOptionsManager) translates its state text
    // with; in no part. Each key holds its own name (chosen), read by Traduction.TradWord as a word.
    internal static class WordProgResources
    {
        internal static class Key
        {
            internal const string MODIFIER = "MODIFIER";
        }
    }
}
