/*
 * Adds a PartEntity lookup whose ids parameter is one int, not a sequence, and which returns a
 * plain IEnumerable.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.ProjectManager.Part;

public interface IPartRepository : IIdRepository<PartEntity>
{
  Task<IEnumerable<PartEntity>> GetForProductionEntityIds(
    int ids,
    CancellationToken cancellationToken = default (CancellationToken));
}
