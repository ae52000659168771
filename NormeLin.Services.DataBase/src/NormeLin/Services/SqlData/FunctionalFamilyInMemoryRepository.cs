using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IFunctionalFamilyRepository over the in-memory DataDbContext, through LINQ. A stock article's functional family is its
/// product's, read from the store's stock article table.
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

    public async Task<IReadOnlyList<FunctionalFamilyResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => await (from article in StockArticleInMemoryView.Articles(dbContext, filters)
                  join product in dbContext.Set<ZalneBex.Default.Entities.Common.Product.ProductEntity>() on article.ProductId equals product.Id
                  join family in dbContext.Set<FunctionalFamilyEntity>() on product.FunctionalFamilyId equals family.Id
                  select new FunctionalFamilyResults.ForStockArticle(article.Id, family.Id, family.Name)).ToListAsync(cancellationToken);
}
