using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Enums;

namespace Jalvavel.Stock.Services.SqlData
{
    /// <summary>
    /// IStockArticleRepository over the in-memory StockDbContext, through LINQ.
    /// </summary>
    public class StockArticleInMemoryRepository(IDbContext dbContext) : SqlRepository<StockArticleEntity>(dbContext), IStockArticleRepository
    {
        public async Task<StockArticleEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
            => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

        public Task<IReadOnlyList<StockArticleEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        {
            var idList = ids.ToList();
            return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
        }

        /// <summary>
        /// The key of an article is built by StockArticle.GetKey from its ids, so the ids are read and the keys
        /// built here; where two stored articles share a key, the first stored one answers.
        /// </summary>
        public async Task<IReadOnlyDictionary<string, int>> GetByKeys(IEnumerable<string> stockArticleKeys, CancellationToken cancellationToken = default)
        {
            var keys = stockArticleKeys.ToHashSet();
            var articles = await dbContext.Set<StockArticleEntity>().AsNoTracking().OrderBy(a => a.Id)
                .Select(a => new { a.Id, a.ProfileId, a.MaterialId, a.TreatmentId, a.PaintingId, a.ProductId, a.PartId })
                .ToListAsync(cancellationToken);

            var idByKey = new Dictionary<string, int>();
            foreach (var article in articles)
            {
                var key = Jalvavel.Stock.StockArticles.StockArticle.GetKey(article.ProfileId, article.MaterialId, article.TreatmentId,
                    article.PaintingId, article.ProductId, article.PartId);
                if (keys.Contains(key))
                    idByKey.TryAdd(key, article.Id);
            }
            return idByKey;
        }

        /// <summary>
        /// The in-memory store holds no stock, movements or documents, so each article it holds is not used;
        /// ids it does not hold are left out.
        /// </summary>
        public async Task<IReadOnlyDictionary<int, StockArticleUsedTypeEntity>> GetIsUsed(IEnumerable<int> stockArticleIds, CancellationToken cancellationToken = default)
        {
            var articles = await GetByIds(stockArticleIds, cancellationToken);
            return articles.ToDictionary(a => a.Id, _ => StockArticleUsedTypeEntity.NotUsed);
        }

        public async Task<IReadOnlyList<StockArticleResults.ForStorageThreshold>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default)
        {
            var thresholds = dbContext.Set<StorageThresholdEntity>().AsQueryable();
            if (filters?.CompanyId > 0)
                thresholds = thresholds.Where(t => t.CompanyId == filters.Value.CompanyId);
            if (filters?.StockArticleId > 0)
                thresholds = thresholds.Where(t => t.StockArticleId == filters.Value.StockArticleId);
            if (filters?.StorageId > 0)
                thresholds = thresholds.Where(t => t.StorageId == filters.Value.StorageId);
            if (filters?.LocationId > 0)
                thresholds = thresholds.Where(t => t.LocationId == filters.Value.LocationId);

            return await thresholds
                .Join(dbContext.Set<StockArticleEntity>(), t => t.StockArticleId, a => a.Id,
                    (t, a) => new StockArticleResults.ForStorageThreshold(t.Id, a.Name, a.ProfileId))
                .ToListAsync(cancellationToken);
        }
    }
}
