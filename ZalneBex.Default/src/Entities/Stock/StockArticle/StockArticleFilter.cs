/*
 * An immutable value type holding one optional id for each link on a stock article, plus the
 * article's own id; filters with equal ids compare equal.
 */
namespace ZalneBex.Default.Entities.Stock.StockArticle;

public readonly record struct StockArticleFilter(
      int? StockArticleId,
      int? ProfileId,
      int? MaterialId,
      int? TreatmentId,
      int? PaintingId,
      int? ProductId,
      int? PartId
      );
