using System;

namespace Jalvavel.Stock.StockArticles
{
    /// <summary>
    /// Routines that the stock services call and whose bodies did not come with the commit.
    /// </summary>
    public partial class StockArticle
    {
        public static string GetKey(IStockArticle stockArticle)
        {
            throw new NotSupportedException("StockArticle.GetKey: its body did not come with the commit");
        }
    }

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

        public static (bool IsValid, string ErrorMessage) IdentifyStockArticleSource(this IStockArticle stockArticle)
        {
            throw new NotSupportedException("StockArticle.IdentifyStockArticleSource: its body did not come with the commit");
        }
    }
}
