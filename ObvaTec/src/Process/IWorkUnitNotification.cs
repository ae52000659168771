/*
 * Pushes work unit state by Guid: a progress value with an optional message, and state changes.
 * Only SetFailed also carries the result.
 */
using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IWorkUnitNotification
{
    public Task ReportProgress(Guid guid, int value, string? message);

    public Task SetWaiting(Guid guid);
    public Task SetPending(Guid guid);
    public Task SetCompleted(Guid guid);
    public Task SetFailed(Guid guid, IWorkUnitResult result);
    public Task SetCanceled(Guid guid);
}
