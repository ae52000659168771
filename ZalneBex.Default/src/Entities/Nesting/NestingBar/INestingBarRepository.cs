/*
 * Extends the NestingBarEntity repository with a write call that sets one ComputeStateEntity value
 * for a batch of bar ids and requires a token, plus an id lookup by profile id.
 */
using ZalneBex.Core;
using ZalneBex.Default.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Nesting.NestingBar;

public interface INestingBarRepository : IIdRepository<NestingBarEntity>
{
  Task SetComputeState(
    ComputeStateEntity value,
    IEnumerable<int> barIdList,
    CancellationToken cancellationToken);

  Task<IEnumerable<int>> GetIdsForProfile(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));
}
