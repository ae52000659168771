using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IStorageRepository over the in-memory DataDbContext, through LINQ (035's StorageRepository reads its thresholds
/// through SQL). The storage thresholds live in the Stock API's store, not in this one, so none is listed.
/// </summary>
public class StorageInMemoryRepository(IDbContext dbContext) : SqlRepository<StorageEntity>(dbContext), IStorageRepository
{
    public async Task<StorageEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<StorageEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<StorageResults.ForStorageThreshold>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<StorageResults.ForStorageThreshold>>([]);
}
