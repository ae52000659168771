using ObvaTec.Process;

namespace ObvaTec.Process;

/// <summary>
/// Provides methods for enqueuing, managing, and executing work units and their builders in a queue-based workflow system.
/// </summary>
/// <remarks>Use this interface to manage the lifecycle of a work unit, including enqueueing new work, running or
/// cancelling work units, and reporting progress or state changes. Work units enqueued via these methods are typically
/// processed asynchronously. Thread safety is not guaranteed unless specified by the implementation. All methods are
/// intended to be called from a single logical workflow controller or equivalent.</remarks>
public interface IWorkUnitQueue
{
    /// <summary>
    /// Work units that take arguments receive them here and get them back in Run.
    /// </summary>
    WorkUnitInfo Enqueue<TWorkUnit, TArgs>(Guid owner, TArgs args) where TWorkUnit : IWorkUnit<TArgs>;

    WorkUnitInfo Enqueue<TWorkUnit>(Guid owner) where TWorkUnit : IWorkUnit;

    /// <summary>
    /// The flags have the same meaning as in the builder's Init.
    /// </summary>
    WorkUnitInfo Enqueue(IWorkUnitBuilder builder, Guid owner, bool? persistence = null, bool? notification = null, bool disableProgression = false, bool managedQueue = true);

    /// <summary>
    /// With no filters, this returns the active units of every owner and type.
    /// </summary>
    Task<IReadOnlyList<WorkUnitInfo>> GetAll(Guid? owner = null, Guid? typeGuid = null, bool onlyActive = true);

    WorkUnitInfo Cancel(Guid guid);

    WorkUnitInfo Run(Guid guid);

    /// <summary>
    /// Returns false when nothing can be taken. The tuple carries the unit's own token so that it
    /// can be canceled individually.
    /// </summary>
    bool TryDequeue(CancellationToken cancellationToken, out (Guid Guid, IWorkUnitBuilder Builder, CancellationToken CancellationToken) workItem);

    /// <summary>
    /// The level and index filters let a caller fetch only the log entries it has not yet seen, at
    /// or above the given level.
    /// </summary>
    bool TryGetState(Guid guid, out WorkUnitStateSnapshot? state, WorkUnitLogLevel minimumLogLevel = WorkUnitLogLevel.None, int minimumLogIndex = 0);

    void ReportProgress(IWorkUnitBuilder builder, int percent, string message);

    void ReportLog(IWorkUnitBuilder builder, string message, WorkUnitLogLevel level);

    /// <summary>
    /// Exactly one of these terminal calls should end each unit. Only a failure requires a result.
    /// </summary>
    void SetCompleted(IWorkUnitBuilder builder, IWorkUnitResult? result);
    void SetFailed(IWorkUnitBuilder builder, IWorkUnitResult result);
    void SetCanceled(IWorkUnitBuilder builder);
}
