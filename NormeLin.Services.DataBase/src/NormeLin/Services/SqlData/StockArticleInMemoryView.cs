using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// The stock articles of the in-memory store that a view's filter selects, as 035's StockArticleFilters selects them in
/// the SQL views (ViewProfileStock, ViewMaterialStock ...): each id above zero narrows the articles. The repositories
/// join them with their own table to answer the views of the stock articles.
/// </summary>
internal static class StockArticleInMemoryView
{
    internal static IQueryable<StockArticleEntity> Articles(IDbContext dbContext, StockArticleFilter? filters)
    {
        var articles = dbContext.Set<StockArticleEntity>().AsNoTracking();
        if (filters is not { } filter)
            return articles;
        if (filter.StockArticleId > 0) articles = articles.Where(a => a.Id == filter.StockArticleId);
        if (filter.ProfileId > 0) articles = articles.Where(a => a.ProfileId == filter.ProfileId);
        if (filter.MaterialId > 0) articles = articles.Where(a => a.MaterialId == filter.MaterialId);
        if (filter.TreatmentId > 0) articles = articles.Where(a => a.TreatmentId == filter.TreatmentId);
        if (filter.PaintingId > 0) articles = articles.Where(a => a.PaintingId == filter.PaintingId);
        if (filter.ProductId > 0) articles = articles.Where(a => a.ProductId == filter.ProductId);
        if (filter.PartId > 0) articles = articles.Where(a => a.PartId == filter.PartId);
        return articles;
    }
}
