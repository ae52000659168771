/*
 * Tracks Guid-keyed work units on the plain Core repository: GetNewWorkUnit creates one from a
 * type Guid, a label and a progress mode and returns the Guid that the progress, close and result
 * calls take.
 */
using ZalneBex.Default.Enums;
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.WorkUnit;

public interface IWorkUnitRepository : IRepository<WorkUnitEntity>
{
    Task<WorkUnitEntity?> GetByGuid(Guid guid, CancellationToken cancellationToken = default);
    Task<Guid> GetNewWorkUnit(Guid typeGuid, string label, WorkUnitProgressMode progressMode);
    Task CloseWorkUnit(Guid guid, string result, string log);
    Task UpdateProgress(Guid guid, int value);
    Task<int> GetProgress(Guid guid);
    Task<string?> GetResult(Guid guid);
}
