using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IMaterialRepository over the in-memory DataDbContext, through LINQ (035's MaterialRepository reads the stock
/// articles' materials through SQL on a view). Here the stock articles' materials
/// are read from the store's stock article table.
/// </summary>
public class MaterialInMemoryRepository(IDbContext dbContext) : SqlRepository<MaterialEntity>(dbContext), IMaterialRepository
{
    public async Task<MaterialEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<MaterialEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public async Task<IReadOnlyList<MaterialResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => await (from article in StockArticleInMemoryView.Articles(dbContext, filters)
                  join item in dbContext.Set<MaterialEntity>() on article.MaterialId equals item.Id
                  select new MaterialResults.ForStockArticle(article.Id, item.Name)).ToListAsync(cancellationToken);
}
