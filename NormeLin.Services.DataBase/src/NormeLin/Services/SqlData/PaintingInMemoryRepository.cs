using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IPaintingRepository over the in-memory DataDbContext, through LINQ (035's PaintingRepository, out of its build, is
/// internal to the SQL Server data layer and reads the stock articles' paintings through SQL). Here they are read from
/// the store's stock article table.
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

    public async Task<IReadOnlyList<PaintingResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => await (from article in StockArticleInMemoryView.Articles(dbContext, filters)
                  join item in dbContext.Set<PaintingEntity>() on article.PaintingId equals item.Id
                  select new PaintingResults.ForStockArticle(article.Id, item.Name)).ToListAsync(cancellationToken);
}
