using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Common.Unit;

/// <summary>
/// IUnitRepository's names joined to the repository's own Get, List and ForStockArticle (written against another
/// version of the interface), and the query text ForStockArticle reads.
/// </summary>
internal partial class UnitRepository
{
    public Task<UnitEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(id, tracked, cancellationToken);

    public Task<IReadOnlyList<UnitEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => List(ids, tracked, cancellationToken);

    public Task<IReadOnlyList<UnitResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => ForStockArticle(filters, cancellationToken);

    private static class SqlQueryString
    {
        /// <summary>Each stock article with the name of its valuation unit; ends without a WHERE (the filters' is appended).</summary>
        public const string ForStockArticle = @"SELECT StockArticle.Id AS StockArticleId, Unit.Name AS ValuationUnitName
                       FROM   StockArticle INNER JOIN
                                       Unit ON Unit.Id = StockArticle.ValuationUnitId";
    }
}
