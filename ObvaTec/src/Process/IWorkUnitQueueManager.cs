/*
 * Hands a work unit's WorkUnitInfo onward through a single asynchronous Send.
 */
using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IWorkUnitQueueManager
{
    public Task Send(WorkUnitInfo workUnitInfo);
}
