using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IProductRepository over the in-memory DataDbContext, through LINQ (035's ProductRepository is of another version: it
/// reads another table's columns through SQL, which the in-memory store cannot run). The stock articles live in the
/// Stock API's store, not in this one, so no product of this store has any.
/// </summary>
public class ProductInMemoryRepository(IDbContext dbContext) : SqlRepository<ProductEntity>(dbContext), IProductRepository
{
    public async Task<ProductEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<ProductEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<ProductResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<ProductResults.ForStockArticle>>([]);
}
