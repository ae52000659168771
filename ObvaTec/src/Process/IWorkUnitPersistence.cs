using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IWorkUnitPersistence
{
    /// <summary>
    /// Returns the identifier under which every later call for this unit is recorded.
    /// </summary>
    public Task<Guid> GetNewWorkUnit(Guid typeGuid, string label, bool progression);

    /// <summary>
    /// Result and logs are optional and may be null on completion or failure.
    /// </summary>
    public Task SetCompleted(Guid guid, IWorkUnitResult? result = null, IReadOnlyList<WorkUnitLogEntry>? logs = null);

    public Task SetFailed(Guid guid, IWorkUnitResult? result = null, IReadOnlyList<WorkUnitLogEntry>? logs = null);

    /// <summary>
    /// Cancellation stores logs but no result.
    /// </summary>
    public Task SetCanceled(Guid guid, IReadOnlyList<WorkUnitLogEntry>? logs = null);

    /// <summary>
    /// Update the value and the message to indicate the progression of a worker.
    /// </summary>
    /// <param name="guid">Unique identifier of the worker.</param>
    /// <param name="value">Progression indicator, expressed in percentage.</param>
    public Task ReportProgress(Guid guid, int value);
}
