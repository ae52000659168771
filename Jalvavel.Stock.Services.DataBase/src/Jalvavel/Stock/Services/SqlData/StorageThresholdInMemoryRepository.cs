using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace Jalvavel.Stock.Services.SqlData
{
    /// <summary>
    /// IStorageThresholdRepository over the in-memory StockDbContext, through LINQ, with the company rule of the
    /// SQL repository: a company id of null or 0 or less takes thresholds of every company.
    /// </summary>
    public class StorageThresholdInMemoryRepository(IDbContext dbContext) : SqlRepository<StorageThresholdEntity>(dbContext), IStorageThresholdRepository
    {
        public async Task<StorageThresholdEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
            => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

        public Task<IReadOnlyList<StorageThresholdEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        {
            var idList = ids.ToList();
            return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
        }

        public Task<IReadOnlyList<StorageThresholdEntity>> GetByStockArticleIds(IEnumerable<int> stockArticleIds, int? companyId, CancellationToken cancellationToken = default, bool tracked = false)
        {
            var idList = stockArticleIds.ToList();
            return GetAll(tracked, e => idList.Contains(e.StockArticleId) && (!(companyId > 0) || e.CompanyId == companyId), null, null, cancellationToken);
        }

        /// <summary>
        /// The thresholds are marked for removal; they go with the caller's next save, like the articles.
        /// </summary>
        public async Task<int> DeleteByStockArticleIds(IEnumerable<int> stockArticleIds, int? companyId, CancellationToken cancellationToken = default)
        {
            var thresholds = await GetByStockArticleIds(stockArticleIds, companyId, cancellationToken, true);
            await Remove(thresholds, cancellationToken);
            return thresholds.Count;
        }

        public async Task<IReadOnlyDictionary<int, string>> GetStockArticleNames(IEnumerable<int> stockArticleIds, CancellationToken cancellationToken = default)
        {
            var idList = stockArticleIds.ToList();
            return await dbContext.Set<StockArticleEntity>().Where(a => idList.Contains(a.Id))
                .ToDictionaryAsync(a => a.Id, a => a.Name, cancellationToken);
        }

        public async Task<IReadOnlyList<StorageThresholdResults.HasThresholdsForStockArticle>> GetHasThresholdsForStockArticle(int? companyId, StockArticleFilter? stockArticleFilters = null, CancellationToken cancellationToken = default)
        {
            var articles = dbContext.Set<StockArticleEntity>().AsQueryable();
            if (stockArticleFilters is { } f)
            {
                if (f.StockArticleId > 0) articles = articles.Where(a => a.Id == f.StockArticleId);
                if (f.ProfileId > 0) articles = articles.Where(a => a.ProfileId == f.ProfileId);
                if (f.MaterialId > 0) articles = articles.Where(a => a.MaterialId == f.MaterialId);
                if (f.TreatmentId > 0) articles = articles.Where(a => a.TreatmentId == f.TreatmentId);
                if (f.PaintingId > 0) articles = articles.Where(a => a.PaintingId == f.PaintingId);
                if (f.ProductId > 0) articles = articles.Where(a => a.ProductId == f.ProductId);
                if (f.PartId > 0) articles = articles.Where(a => a.PartId == f.PartId);
            }

            var thresholds = dbContext.Set<StorageThresholdEntity>();
            return await articles
                .Select(a => new StorageThresholdResults.HasThresholdsForStockArticle(a.Id,
                    thresholds.Any(t => t.StockArticleId == a.Id && (!(companyId > 0) || t.CompanyId == companyId))))
                .ToListAsync(cancellationToken);
        }
    }
}
