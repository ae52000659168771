using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ITreatmentRepository over the in-memory DataDbContext, through LINQ (035's TreatmentRepository is internal to the SQL
/// Server data layer and reads the stock articles' treatments through SQL). The stock articles live in the Stock API's
/// store, not in this one, so none is listed.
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

    public Task<IReadOnlyList<TreatmentResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<TreatmentResults.ForStockArticle>>([]);
}
