/*
 * Reads unit entities through the SqlRepository base in three ways: by a single id, by a list of
 * ids, or as valuation unit names per stock article from a raw SQL query. The raw query starts
 * from a stored SQL string and gains a WHERE clause only when the stock article filters produce
 * text. Its two result columns are then mapped onto the result type.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Common.Unit;

internal partial class UnitRepository(IDbContext db)
    : SqlRepository<UnitEntity>(db), IUnitRepository
{
    public async Task<UnitEntity> Get(
        int id,
        bool tracked,
        CancellationToken cancellationToken
        ) =>
        await Get(tracked, p => p.Id == id, cancellationToken: cancellationToken);

    public async Task<IReadOnlyList<UnitEntity>> List(
        IEnumerable<int> ids,
        bool tracked,
        CancellationToken cancellationToken
        ) =>
        await GetByIds(ids, tracked)
            .ToListAsync(cancellationToken);

    public async Task<IReadOnlyList<UnitResults.ForStockArticle>> ForStockArticle(
        StockArticleFilter? filters,
        CancellationToken cancellationToken
        )
    {
        var sqlQuery = SqlQueryString.ForStockArticle;

        var parameters = new List<System.Data.Common.DbParameter>();
        var filterSql = string.Empty;

        // A null filter leaves both filterSql and the parameter list empty, so the unfiltered
        // query runs.
        if (filters is not null)
            StockArticleFilters.AddToWhereClause(filters.Value, ref filterSql, parameters);

        // Skipping an empty fragment avoids appending a bare WHERE, which would be invalid SQL.
        if (!string.IsNullOrEmpty(filterSql))
            sqlQuery += $" WHERE {filterSql}";

        return (await GetQueryResult<UnitResults.ForStockArticle>(sqlQuery,
            parameters,
            cancellationToken,
            m =>
            {
                m.Map(v => v.StockArticleId).To(v => v.StockArticleId);
                m.Map(v => v.ValuationUnitName).To(v => v.ValuationUnitName);
            }))
            .AsReadOnly();
    }
}
