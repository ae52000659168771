using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IUnitRepository over the in-memory DataDbContext, through LINQ (035's two UnitRepository copies are of another
/// version). The stock articles' valuation units are read from the store's stock article table.
/// </summary>
public class UnitInMemoryRepository(IDbContext dbContext) : SqlRepository<UnitEntity>(dbContext), IUnitRepository
{
    public async Task<UnitEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<UnitEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public async Task<IReadOnlyList<UnitResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => await (from article in StockArticleInMemoryView.Articles(dbContext, filters)
                  join unit in dbContext.Set<UnitEntity>() on article.ValuationUnitId equals unit.Id
                  select new UnitResults.ForStockArticle(article.Id, unit.Name)).ToListAsync(cancellationToken);
}
