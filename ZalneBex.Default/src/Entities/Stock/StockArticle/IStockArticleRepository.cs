/*
 * Extends the Core id repository for stock articles with bulk lookups keyed by article key strings
 * and by article ids, plus a list for storage thresholds.
 */
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Enums;
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Stock.StockArticle;

public interface IStockArticleRepository : IIdRepository<StockArticleEntity>
{
    public Task<IReadOnlyDictionary<string, int>> GetByKeys(IEnumerable<string> stockArticleKeys, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a StockArticleUsedTypeEntity per int key, the same enum whose Unknown member is
    /// marked as used only for objects.
    /// </summary>
    public Task<IReadOnlyDictionary<int, StockArticleUsedTypeEntity>> GetIsUsed(IEnumerable<int> stockArticleIds, CancellationToken cancellationToken = default);
    /// <summary>
    /// The filter is optional and defaults to null.
    /// </summary>
    public Task<IReadOnlyList<StockArticleResults.ForStorageThreshold>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default);
}
