using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IFunctionalFamilyRepository over the in-memory DataDbContext, through LINQ. The store holds no stock articles, so
/// none refers to a functional family.
/// </summary>
public class FunctionalFamilyInMemoryRepository(IDbContext dbContext) : SqlRepository<FunctionalFamilyEntity>(dbContext), IFunctionalFamilyRepository
{
    public async Task<FunctionalFamilyEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<FunctionalFamilyEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<FunctionalFamilyResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<FunctionalFamilyResults.ForStockArticle>>([]);
}
