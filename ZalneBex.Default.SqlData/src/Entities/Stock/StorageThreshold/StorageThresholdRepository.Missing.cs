using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;

/// <summary>
/// IStorageThresholdRepository's names joined to the repository's own methods (written against another version of
/// the interface: other names and argument order), and the stock article names, which no piece held.
/// </summary>
internal partial class StorageThresholdRepository
{
    public async Task<StorageThresholdEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await GetById(id, tracked, cancellationToken);

    public Task<IReadOnlyList<StorageThresholdEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => GetByIds(ids, tracked, cancellationToken);

    public Task<IReadOnlyList<StorageThresholdEntity>> GetByStockArticleIds(IEnumerable<int> stockArticleIds, int? companyId,
        CancellationToken cancellationToken = default, bool tracked = false)
        => GetByStockArticles(companyId, stockArticleIds, tracked);

    public Task<int> DeleteByStockArticleIds(IEnumerable<int> stockArticleIds, int? companyId, CancellationToken cancellationToken = default)
        => RemoveByStockArticles(companyId, stockArticleIds);

    /// <summary>
    /// The name of each of the given stock articles, by id; the ids go in as one id-table parameter (its ID column).
    /// </summary>
    public async Task<IReadOnlyDictionary<int, string>> GetStockArticleNames(IEnumerable<int> stockArticleIds, CancellationToken cancellationToken = default)
    {
        string query =
            $"""
             SELECT {StockArticleConfiguration.Id}, {StockArticleConfiguration.TableName}.Name
             FROM {StockArticleConfiguration.TableName}
             WHERE {StockArticleConfiguration.Id} IN (SELECT ID FROM @ids)
             """;

        var rows = await GetQueryResult<(int Id, string Name)>(query, [stockArticleIds.GetDbParameterAsIdx("@ids")], cancellationToken);

        return rows.ToDictionary(row => row.Id, row => row.Name);
    }
}
