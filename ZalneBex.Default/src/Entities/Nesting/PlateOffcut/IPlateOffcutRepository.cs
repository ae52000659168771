/*
 * Adds to the PlateOffcutEntity repository one call that maps a single int id to a sequence of
 * ids.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Nesting.PlateOffcut;

public interface IPlateOffcutRepository : IIdRepository<PlateOffcutEntity>
{
  Task<IEnumerable<int>> GetPlateOffcuts(int id, CancellationToken cancellationToken = default (CancellationToken));
}
