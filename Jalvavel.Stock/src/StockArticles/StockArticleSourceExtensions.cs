namespace Jalvavel.Stock.StockArticles
{
    public static class StockArticleSourceExtensions
    {
        /// <summary>
        /// The rule of StockArticle.AreStockArticleIdsValid, for an article to find or create.
        /// </summary>
        public static bool AreStockArticleIdsValid(this IStockArticle stockArticle)
        {
            return stockArticle.ProfileId > 0 || stockArticle.MaterialId > 0 || stockArticle.TreatmentId > 0
                || stockArticle.PaintingId > 0 || stockArticle.ProductId > 0 || stockArticle.PartId > 0;
        }

        /// <summary>
        /// Valid when the article comes from a profile, whose id must then be turned into the profile id of
        /// the stock unit system; an article of a product, part or material only is not.
        /// </summary>
        public static (bool IsValid, string ErrorMessage) IdentifyStockArticleSource(this IStockArticle stockArticle)
        {
            if (stockArticle.ProfileId > 0)
            {
                return (true, null);
            }

            return (false, "The stock article does not come from a profile.");
        }
    }
}
