using System;
using System.Threading;

namespace ObvaTec.Process;

/// <summary>
/// Represents a class that can be used to report progress of a work unit.
/// Progress is raised on the synchronization context the reporter was created on.
/// </summary>
/// <param name="onProgress">Callback on progress update.</param>
/// <param name="onLog">Callback on log messages.</param>
/// <exception cref="System.ArgumentNullException">Thrown when a callback is null.</exception>
public partial class ProgressReporter(
     Action<ProgressStatus> onProgress,
     Action<string, WorkUnitLogLevel> onLog) : IProgress<ProgressStatus>
{
    /// <summary>
    /// Captured when the reporter is constructed, not when progress is reported, so a reporter
    /// built on a worker thread with no context has this set to null.
    /// </summary>
    private readonly SynchronizationContext? _context = SynchronizationContext.Current;
    private readonly Action<ProgressStatus> _onProgress = onProgress ?? throw new ArgumentNullException(nameof(onProgress));
    private readonly Action<string, WorkUnitLogLevel> _onLog = onLog ?? throw new ArgumentNullException(nameof(onLog));
}
