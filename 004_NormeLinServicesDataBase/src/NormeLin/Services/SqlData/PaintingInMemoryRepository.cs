using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IPaintingRepository over the in-memory DataDbContext, through LINQ (035's PaintingRepository, out of its build, is
/// internal to the SQL Server data layer and reads the stock articles' paintings through SQL). The stock articles live in the Stock API's
/// store, not in this one, so none is listed.
/// </summary>
public class PaintingInMemoryRepository(IDbContext dbContext) : SqlRepository<PaintingEntity>(dbContext), IPaintingRepository
{
    public async Task<PaintingEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<PaintingEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<PaintingResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<PaintingResults.ForStockArticle>>([]);
}
