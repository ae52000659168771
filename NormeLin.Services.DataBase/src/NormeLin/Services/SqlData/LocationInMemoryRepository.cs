using System.Linq.Expressions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ILocationRepository over the in-memory DataDbContext, through LINQ (035's LocationRepository is out). The store
/// holds no storages and no storage thresholds, so no location belongs to a company and none has a threshold.
/// </summary>
public class LocationInMemoryRepository(IDbContext dbContext) : SqlRepository<LocationEntity>(dbContext), ILocationRepository
{
    public async Task<LocationEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<LocationEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public async Task<IReadOnlyList<LocationEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<LocationEntity, T>>? keyFieldSelector = null, CancellationToken cancellationToken = default, bool tracked = false)
    {
        if (keyFieldSelector is null)
            return await GetByIds(ids, cancellationToken, tracked);

        var idList = ids.ToList();
        var key = keyFieldSelector.Compile();
        var all = await GetAll(tracked, null, null, null, cancellationToken);
        return all.Where(e => key(e) is int value && idList.Contains(value)).ToList();
    }

    public Task<IReadOnlyList<LocationEntity>> GetByStorageIds(IEnumerable<int> storageIds, CancellationToken cancellationToken, bool tracked = false)
    {
        var idList = storageIds.ToList();
        return GetAll(tracked, e => idList.Contains(e.StorageId), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<LocationEntity>> GetByCompanyId(int companyId, bool? isDefault, CancellationToken cancellationToken = default, bool tracked = false)
        => Task.FromResult<IReadOnlyList<LocationEntity>>([]);

    public Task<IReadOnlyList<LocationResults.ForStorageThreshold>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<LocationResults.ForStorageThreshold>>([]);
}
