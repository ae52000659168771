using System.Linq.Expressions;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace ZalneBex.Default.SqlData.Entities.Common.Location;

/// <summary>
/// ILocationRepository's names joined to the repository's own methods (written against another version of the
/// interface: the ...Async names and their argument order).
/// </summary>
internal partial class LocationRepository
{
    public async Task<LocationEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await GetByIdAsync(id, tracked, cancellationToken);

    public Task<IReadOnlyList<LocationEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => GetByIdsAsync(ids, tracked, cancellationToken);

    public Task<IReadOnlyList<LocationEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<LocationEntity, T>> keyFieldSelector = null,
        CancellationToken cancellationToken = default, bool tracked = false)
        => GetByKeyFieldIdsAsync(ids, tracked, keyFieldSelector, cancellationToken);

    public Task<IReadOnlyList<LocationEntity>> GetByStorageIds(IEnumerable<int> storageIds, CancellationToken cancellationToken, bool tracked = false)
        => GetByIdsAsync(storageIds, tracked);

    public Task<IReadOnlyList<LocationEntity>> GetByCompanyId(int companyId, bool? isDefault,
        CancellationToken cancellationToken = default, bool tracked = false)
        => GetAllAsync(companyId, isDefault, tracked);

    public Task<IReadOnlyList<LocationResults.ForStorageThreshold>> GetForStorageThreshold(StorageThresholdFilter? filters = null,
        CancellationToken cancellationToken = default)
        => GetForStorageThresholdAsync(filters, cancellationToken);
}
