/*
 * Extends the Core id repository for storage thresholds with bulk reads and deletes keyed by stock
 * article ids, a name lookup per article id, and a list of which articles have thresholds. Three
 * of the methods take a nullable company id, so a caller can pass no company.
 */
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Stock.StorageThreshold;

public interface IStorageThresholdRepository : IIdRepository<StorageThresholdEntity>
{
    Task<IReadOnlyList<StorageThresholdEntity>> GetByStockArticleIds(IEnumerable<int> stockArticleIds, int? companyId, CancellationToken cancellationToken = default, bool tracked = false);
    Task<int> DeleteByStockArticleIds(IEnumerable<int> stockArticleIds, int? companyId, CancellationToken cancellationToken = default);
    Task<IReadOnlyDictionary<int, string>> GetStockArticleNames(IEnumerable<int> stockArticleIds, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<StorageThresholdResults.HasThresholdsForStockArticle>> GetHasThresholdsForStockArticle(int? companyId, StockArticleFilter? stockArticleFilters = null, CancellationToken cancellationToken = default);
}
