using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ITreatmentRepository over the in-memory DataDbContext, through LINQ (035's TreatmentRepository is internal to the SQL
/// Server data layer and reads the stock articles' treatments through SQL). Here they are read from
/// the store's stock article table.
/// </summary>
public class TreatmentInMemoryRepository(IDbContext dbContext) : SqlRepository<TreatmentEntity>(dbContext), ITreatmentRepository
{
    public async Task<TreatmentEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<TreatmentEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public async Task<IReadOnlyList<TreatmentResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => await (from article in StockArticleInMemoryView.Articles(dbContext, filters)
                  join item in dbContext.Set<TreatmentEntity>() on article.TreatmentId equals item.Id
                  select new TreatmentResults.ForStockArticle(article.Id, item.Name)).ToListAsync(cancellationToken);
}
