/*
 * A queue manager whose Send does no sending: every call throws NotSupportedException instead of
 * returning a task.
 */
using System;
using System.Threading.Tasks;
using ObvaTec.Process;

namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// WorkUnitQueueManager
/// </summary>
public class WorkUnitQueueManager : IWorkUnitQueueManager
{

    /// <inheritdoc/>
    public Task Send(WorkUnitInfo workUnitInfo)
    {
        throw new NotSupportedException();
    }
}
