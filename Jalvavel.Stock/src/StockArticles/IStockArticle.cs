/*
 * Declares a stock article's identifiers; every id, including StockArticleId itself, is nullable,
 * so any of them may be unset.
 */
namespace Jalvavel.Stock.StockArticles
{
    public interface IStockArticle
    {
        #region Properties

        int? StockArticleId { get; set; }

        int? ProfileId { get; set; }

        int? MaterialId { get; set; }

        int? TreatmentId { get; set; }

        int? PaintingId { get; set; }

        int? ProductId { get; set; }

        int? PartId { get; set; }

        #endregion Properties
    }
}
