/*
 * Extends IStockArticle with the valuation unit id and external key for a new article.
 */
namespace Jalvavel.Stock.StockArticles
{
    public interface IStockArticleToCreate : IStockArticle
    {
        #region Properties

        int? NewStockArticleValuationUnitId { get; set; }

        string NewStockArticleExternalKey { get; set; }

        #endregion Properties
    }
}
