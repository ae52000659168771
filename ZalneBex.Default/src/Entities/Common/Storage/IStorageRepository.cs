/*
 * Adds to the StorageEntity repository one projection query yielding
 * StorageResults.ForStorageThreshold rows, with an optional StorageThresholdFilter that defaults
 * to null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Storage;

public interface IStorageRepository : IIdRepository<StorageEntity>
{
  Task<IReadOnlyList<StorageResults.ForStorageThreshold>> GetForStorageThreshold(
    StorageThresholdFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
