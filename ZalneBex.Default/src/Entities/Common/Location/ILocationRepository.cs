/*
 * Extends the LocationEntity repository with batch lookups by location ids and by storage ids, a
 * company-scoped lookup, and a projection for storage thresholds.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Location;

public interface ILocationRepository : IIdRepository<LocationEntity>
{
  /// <summary>
  /// T is the type of the property picked by keyFieldSelector, and because the selector defaults to
  /// null, a caller that omits it must name T explicitly since it can't be inferred.
  /// </summary>
  Task<IReadOnlyList<LocationEntity>> GetByIds<T>(
    IEnumerable<int> ids,
    Expression<Func<LocationEntity, T>> keyFieldSelector = null,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);

  /// <summary>
  /// Here the token comes before tracked and has no default, so every call must pass it.
  /// </summary>
  Task<IReadOnlyList<LocationEntity>> GetByStorageIds(
    IEnumerable<int> storageIds,
    CancellationToken cancellationToken,
    bool tracked = false);

  /// <summary>
  /// isDefault is a nullable bool, so null is a third value callers can pass alongside true and
  /// false.
  /// </summary>
  Task<IReadOnlyList<LocationEntity>> GetByCompanyId(
    int companyId,
    bool? isDefault,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);

  Task<IReadOnlyList<LocationResults.ForStorageThreshold>> GetForStorageThreshold(
    StorageThresholdFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
