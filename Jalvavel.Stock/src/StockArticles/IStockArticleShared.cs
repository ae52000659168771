/*
 * Repeats IStockArticle's six nullable ids without StockArticleId and without inheriting it, and
 * adds a nullable valuation unit id and an external key string.
 */
namespace Jalvavel.Stock.StockArticles
{
    public interface IStockArticleShared
    {
        #region Properties

        int? ProfileId { get; set; }

        int? MaterialId { get; set; }

        int? TreatmentId { get; set; }

        int? PaintingId { get; set; }

        int? ProductId { get; set; }

        int? PartId { get; set; }

        int? ValuationUnitId { get; set; }

        string ExternalKey { get; set; }

        #endregion Properties
    }
}
