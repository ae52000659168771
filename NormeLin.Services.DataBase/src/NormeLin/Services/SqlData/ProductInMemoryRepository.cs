using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IProductRepository over the in-memory DataDbContext, through LINQ (035's ProductRepository is of another version: it
/// reads another table's columns through SQL, which the in-memory store cannot run). The stock articles' products
/// are read from the store's stock article table.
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

    public async Task<IReadOnlyList<ProductResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => await (from article in StockArticleInMemoryView.Articles(dbContext, filters)
                  join item in dbContext.Set<ProductEntity>() on article.ProductId equals item.Id
                  select new ProductResults.ForStockArticle(article.Id, item.Name, item.FunctionalFamilyId)).ToListAsync(cancellationToken);
}
