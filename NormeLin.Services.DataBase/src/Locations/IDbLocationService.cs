/*
 * Location data service whose listing can be narrowed by company id and default flag, returning
 * links or entities. It also fetches locations for storage ids and builds results keyed by id for
 * storage thresholds under an optional filter. Location values are prepared into entities to add,
 * or to update against an entity that is already loaded.
 */
using GarteVia.Core.Messaging;
using NormeLin.Locations;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace NormeLin.Services.DataBase.Locations;

public interface IDbLocationService : IDbIdDomainService<LocationEntity, LocationLink>
{
    public Task<Result<IReadOnlyList<LocationLink>>> GetAll(int? companyId = null, bool? isDefault = null, CancellationToken cancellationToken = default);

    public Task<IReadOnlyList<LocationEntity>> GetAllAsEntityList(int? companyId = null, bool? isDefault = null, CancellationToken cancellationToken = default);

    public Task<IReadOnlyList<LocationEntity>> GetByStorageIds(IEnumerable<int> storageIds, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyDictionary<int, LocationResults.ForStorageThreshold>>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default);

    public Result<PreparedEntity<LocationEntity>> PrepareLocationEntityForAdd(Location locationToPrepare);
    public Result<PreparedEntity<LocationEntity>> PrepareLocationEntityForUpdate(Location locationToPrepare, LocationEntity existingLocation);
}
