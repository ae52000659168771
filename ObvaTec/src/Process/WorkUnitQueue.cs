/*
 * Tracks work units in memory from submission until they reach a final status. Enqueue initializes
 * a builder and registers a TempState under the unit's Guid. It then either puts the unit straight
 * on the run queue or, when the builder has a queue manager, holds the builder back and sends its
 * info to that manager, so that a later Run call queues it. A consumer takes items with
 * TryDequeue, which also hands out the unit's cancellation token. Progress, logs and final
 * statuses come back through the builder: TempState is updated first, then the optional
 * persistence and notification managers are called and waited on synchronously.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;
using ObvaTec.Enums;

namespace ObvaTec.Process;

public sealed partial class WorkUnitQueue : IWorkUnitQueue
{
    /// <summary>
    /// Runnable items in first-in, first-out order, each paired with its unit Guid. Enqueue fills
    /// it for builders without a queue manager, and Run fills it for the rest.
    /// </summary>
    private readonly ConcurrentQueue<(Guid, IWorkUnitBuilder)> _queue = new();
    /// <summary>
    /// Per-unit state keyed by unit Guid. Every method here finds a unit through this map, and none
    /// of them removes entries, so units that have finished stay queryable.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, TempState> _update = new();
    /// <summary>
    /// Only builders that have a QueueManager are parked here. Run takes them out with TryRemove,
    /// so a second Run for the same Guid throws KeyNotFoundException.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, IWorkUnitBuilder> _builders = new();
    private readonly IServiceScopeFactory _scopeFactory;

    public WorkUnitQueue(IServiceScopeFactory scopeFactory)
    {
        if (scopeFactory is null)
        {
            throw new ArgumentNullException(nameof(scopeFactory));
        }

        _scopeFactory = scopeFactory;
    }

    /// <summary>
    /// The returned info comes from the snapshot taken before AskCancellation runs. An unknown Guid
    /// throws KeyNotFoundException instead of returning null.
    /// </summary>
    public WorkUnitInfo Cancel(Guid guid)
    {
        if (_update.TryGetValue(guid, out var temp))
        {
            var info = temp.Snapshot();

            if (info.Info is null)
            {
                throw new InvalidOperationException(nameof(info.Info));
            }

            temp.AskCancellation();

            return info.Info;
        }
        else
        {
            throw new KeyNotFoundException($"{guid}");
        }
    }

    /// <summary>
    /// Moves a parked unit onto the run queue. Units enqueued without a queue manager were never
    /// put in _builders, so Run on them throws KeyNotFoundException.
    /// </summary>
    public WorkUnitInfo Run(Guid guid)
    {
        if (_update.TryGetValue(guid, out var temp))
        {
            var info = temp.Snapshot();
            if (info.Info is not null)
            {
                if (_builders.TryRemove(guid, out var builder))
                {
                    if (builder.QueueManager is not null)
                    {
                        _queue.Enqueue((guid, builder));

                        return info.Info;
                    }

                    throw new InvalidOperationException("QueueManager is not null");
                }

                throw new KeyNotFoundException($"{guid}");
            }

            throw new InvalidOperationException(nameof(info.Info));
        }

        throw new KeyNotFoundException($"{guid}");
    }

    /// <summary>
    /// Both generic overloads build the typed builder and call the full overload with its defaults:
    /// persistence and notification null, disableProgression false, managedQueue true.
    /// </summary>
    public WorkUnitInfo Enqueue<TWorkUnit, TArgs>(Guid owner, TArgs args) where TWorkUnit : IWorkUnit<TArgs>
    {
        return Enqueue(new WorkUnitBuilder<TWorkUnit, TArgs>(args), owner);
    }

    public WorkUnitInfo Enqueue<TWorkUnit>(Guid owner) where TWorkUnit : IWorkUnit
    {
        return Enqueue(new WorkUnitBuilder<TWorkUnit>(), owner);
    }

    public WorkUnitInfo Enqueue(
        IWorkUnitBuilder builder,
        Guid owner,
        bool? persistence = null,
        bool? notification = null,
        bool disableProgression = false,
        bool managedQueue = true)
    {
        if (builder is null)
        {
            throw new ArgumentNullException(nameof(builder));
        }

        // Init supplies the info, including the Guid that becomes the key in both maps, so it has
        // to run before TempState is built around that info.
        var info = builder.Init(
            _scopeFactory,
            owner,
            persistence,
            notification,
            disableProgression,
            managedQueue);
        var temp = new TempState(info);

        // If the Guid is already tracked, TryAdd fails, nothing is queued and
        // InvalidOperationException is thrown.
        if (_update.TryAdd(info.Guid, temp))
        {
            // With a queue manager, the unit waits in _builders after its info is sent to the
            // manager. It reaches _queue only when Run is called with its Guid.
            if (builder.QueueManager is not null)
            {
                if (_builders.TryAdd(info.Guid, builder))
                {
                    builder.QueueManager.Send(info);
                }
                else
                {
                    throw new InvalidOperationException(nameof(_builders));
                }
            }
            else
            {
                // Without a queue manager, the unit can be dequeued at once.
                _queue.Enqueue((info.Guid, builder));
            }

            return info;
        }

        throw new InvalidOperationException(nameof(_update));
    }

    /// <summary>
    /// Removes one item per call. If the item's state is already canceled, or no state exists for
    /// it, the item is consumed and false is returned. This is the same result as an empty queue,
    /// so a caller cannot tell the two apart. The loop body always returns, so it runs at most
    /// once.
    /// </summary>
    public bool TryDequeue(CancellationToken cancellationToken, out (Guid, IWorkUnitBuilder, CancellationToken) workItem)
    {
        if (_queue.TryDequeue(out var item))
        {
            if (_update.TryGetValue(item.Item1, out var temp))
            {
                // A unit canceled while Pending yields a canceled token here: either its token
                // source was canceled, or the getter builds an already-canceled token. That makes
                // the loop skip it.
                var tempCancellationToken = temp.CancellationToken;

                while (!tempCancellationToken.IsCancellationRequested)
                {
                    // SetPending receives the consumer's token, and the notification call after it
                    // is waited on synchronously before the item is handed out.
                    temp.SetPending(cancellationToken);

                    if (item.Item2.NotificationManager is not null)
                    {
                        item.Item2.NotificationManager.SetPending(item.Item1).GetAwaiter().GetResult();
                    }

                    workItem = (item.Item1, item.Item2, temp.CancellationToken);

                    return true;
                }

                temp.SetCanceled();
            }
        }

        workItem = (Guid.Empty, default!, CancellationToken.None);

        return false;
    }

    /// <summary>
    /// Logs are included only when minimumLogLevel is something other than None. With the defaults,
    /// the snapshot carries no logs.
    /// </summary>
    public bool TryGetState(
        Guid guid,
        out WorkUnitStateSnapshot state,
        WorkUnitLogLevel minimumLogLevel = WorkUnitLogLevel.None,
        int minimumLogIndex = 0)
    {
        if (_update.TryGetValue(guid, out var temp))
        {
            state = temp.Snapshot(minimumLogLevel, minimumLogIndex);

            return true;
        }

        state = default!;

        return false;
    }

    /// <summary>
    /// If no state exists for the builder's Guid, this returns silently. If the state rejects the
    /// report because the unit isn't Running, it throws. Persistence is updated before
    /// notification, and each call blocks until done.
    /// </summary>
    public void ReportProgress(IWorkUnitBuilder builder, int percent, string message)
    {
        if (builder is null)
        {
            throw new ArgumentNullException(nameof(builder));
        }

        if (builder.Info is null)
        {
            throw new ArgumentNullException(nameof(builder.Info));
        }

        if (_update.TryGetValue(builder.Info.Guid, out var temp))
        {
            if (temp.ReportProgress(percent))
            {
                if (builder.PersistenceManager is not null)
                {
                    builder.PersistenceManager.ReportProgress(builder.Info.Guid, percent).GetAwaiter().GetResult();
                }

                if (builder.NotificationManager is not null)
                {
                    builder.NotificationManager.ReportProgress(builder.Info.Guid, percent, message).GetAwaiter().GetResult();
                }

                return;
            }

            throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// A log entry rejected because the unit isn't Running throws, while an unknown Guid is
    /// ignored. Logs are not forwarded here; SetCompleted and SetFailed hand them to persistence.
    /// </summary>
    public void ReportLog(IWorkUnitBuilder builder, string message, WorkUnitLogLevel level)
    {
        if (builder is null)
        {
            throw new ArgumentNullException(nameof(builder));
        }

        if (builder.Info is null)
        {
            throw new ArgumentNullException(nameof(builder.Info));
        }

        if (_update.TryGetValue(builder.Info.Guid, out var temp))
        {
            if (temp.ReportLog(message, level))
            {
                return;
            }

            throw new InvalidOperationException("Error when trying to update work unit");
        }
    }

    /// <summary>
    /// Unlike progress and log reports, an unknown Guid throws here. The logs passed to persistence
    /// are read from level Trace and index 0.
    /// </summary>
    public void SetCompleted(IWorkUnitBuilder builder, IWorkUnitResult result)
    {
        if (builder is null)
        {
            throw new ArgumentNullException(nameof(builder));
        }

        if (builder.Info is null)
        {
            throw new ArgumentNullException(nameof(builder.Info));
        }

        if (_update.TryGetValue(builder.Info.Guid, out var temp))
        {
            if (temp.SetCompleted(result))
            {
                if (builder.PersistenceManager is not null)
                {
                    builder.PersistenceManager
                        .SetCompleted(builder.Info.Guid, result, temp.GetLogs(WorkUnitLogLevel.Trace, 0)).GetAwaiter().GetResult();
                }

                if (builder.NotificationManager is not null)
                {
                    builder.NotificationManager.SetCompleted(builder.Info.Guid).GetAwaiter().GetResult();
                }

                return;
            }
        }

        throw new InvalidOperationException("Error when trying to update work unit");
    }

    /// <summary>
    /// Mirrors SetCompleted, except that the notification manager also receives the result.
    /// </summary>
    public void SetFailed(IWorkUnitBuilder builder, IWorkUnitResult result)
    {
        if (builder is null)
        {
            throw new ArgumentNullException(nameof(builder));
        }

        if (builder.Info is null)
        {
            throw new ArgumentNullException(nameof(builder.Info));
        }

        if (_update.TryGetValue(builder.Info.Guid, out var temp))
        {
            if (temp.SetFailed(result))
            {
                if (builder.PersistenceManager is not null)
                {
                    builder.PersistenceManager
                        .SetFailed(builder.Info.Guid, result, temp.GetLogs(WorkUnitLogLevel.Trace, 0)).GetAwaiter().GetResult();
                }

                if (builder.NotificationManager is not null)
                {
                    builder.NotificationManager.SetFailed(builder.Info.Guid, result).GetAwaiter().GetResult();
                }

                return;
            }
        }

        throw new InvalidOperationException("Error when trying to update work unit");
    }

    /// <summary>
    /// Persistence receives null in place of a result. A false return from TempState.SetCanceled
    /// throws, just like an unknown Guid.
    /// </summary>
    public void SetCanceled(IWorkUnitBuilder builder)
    {
        if (builder is null)
        {
            throw new ArgumentNullException(nameof(builder));
        }

        if (builder.Info is null)
        {
            throw new ArgumentNullException(nameof(builder.Info));
        }

        if (_update.TryGetValue(builder.Info.Guid, out var temp))
        {
            if (temp.SetCanceled())
            {
                if (builder.PersistenceManager is not null)
                {
                    builder.PersistenceManager.SetCanceled(builder.Info.Guid, null).GetAwaiter().GetResult();
                }

                if (builder.NotificationManager is not null)
                {
                    builder.NotificationManager.SetCanceled(builder.Info.Guid).GetAwaiter().GetResult();
                }

                return;
            }
        }

        throw new InvalidOperationException("Error when trying to update work unit");
    }

    private sealed partial class TempState
    {
        /// <summary>
        /// Guards status, progress, timestamps and the cancellation switch in ReportProgress,
        /// AskCancellation and Snapshot.
        /// </summary>
        private readonly object _statusLock = new();
        private readonly object _progressLock = new();

        /// <summary>
        /// A new state starts as Pending, which lets AskCancellation cancel the unit before it ever
        /// runs.
        /// </summary>
        private WorkUnitStatus _status = WorkUnitStatus.Pending;

        /// <summary>
        /// Stays null until the first report accepted while Running.
        /// </summary>
        private int? _progress;

        /// <summary>
        /// ReportLog adds entries here without taking _statusLock; it reads _status unlocked.
        /// </summary>
        private ConcurrentQueue<TempWorkUnitLogEntry> _logQueue = new();
        private IWorkUnitResult? _result;
        /// <summary>
        /// AskCancellation adds Canceled with Dictionary.Add, which throws on an existing key. The
        /// status leaves Pending at the same time, so that case is not hit again through
        /// AskCancellation.
        /// </summary>
        private Dictionary<WorkUnitStatus, DateTime> _timestamps = new();

        private WorkUnitInfo _info;
        private CancellationTokenSource? _tokenSource;

        private List<WorkUnitLogEntry> _logs;

        /// <summary>
        /// The getter falls back in two steps. With no token source, a Canceled unit gets a newly
        /// created, already-canceled token on every read. Any other status gets
        /// CancellationToken.None, which can never be canceled.
        /// </summary>
        public CancellationToken CancellationToken
        {
            get
            {
                if (_tokenSource is not null)
                {
                    return _tokenSource.Token;
                }

                if (_status == WorkUnitStatus.Canceled)
                {
                    var source = new CancellationTokenSource();

                    source.Cancel();

                    return source.Token;
                }

                return CancellationToken.None;
            }
        }

        /// <summary>
        /// The range check runs before the lock. For example, 101 throws
        /// ArgumentOutOfRangeException. A value of 50 while Running is stored and returns true,
        /// while 50 while Pending returns false, and the outer ReportProgress turns that into
        /// InvalidOperationException.
        /// </summary>
        public bool ReportProgress(int percent)
        {
            if (percent is < 0 or > 100)
            {
                throw new ArgumentOutOfRangeException(nameof(percent));
            }

            lock (_statusLock)
            {
                if (!_info.Progression)
                {
                    throw new InvalidOperationException();
                }

                if (_status == WorkUnitStatus.Running)
                {
                    _progress = percent;

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// An empty or whitespace message throws ArgumentNullException, not ArgumentException.
        /// </summary>
        public bool ReportLog(string message, WorkUnitLogLevel level)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ArgumentNullException(nameof(message));
            }

            if (_status == WorkUnitStatus.Running)
            {
                _logQueue.Enqueue(new TempWorkUnitLogEntry(message, level));

                return true;
            }

            return false;
        }

        /// <summary>
        /// A Running unit is only signaled, and only if its info allows cancellation; it stays
        /// Running until the worker reports SetCanceled. A Pending unit moves straight to Canceled,
        /// which makes TryDequeue skip it. Every other status is left unchanged.
        /// </summary>
        public void AskCancellation()
        {
            lock (_statusLock)
            {
                switch (_status)
                {
                    case WorkUnitStatus.Running when _info.SupportCancellation:
                        _tokenSource?.Cancel();

                        break;
                    case WorkUnitStatus.Pending:
                        _tokenSource?.Cancel();
                        _timestamps.Add(WorkUnitStatus.Canceled, DateTime.Now);
                        _status = WorkUnitStatus.Canceled;

                        break;
                }
            }
        }

        /// <summary>
        /// Logs are read before _statusLock is taken. Timestamps are copied under the lock, so
        /// callers never hold the live dictionary.
        /// </summary>
        public WorkUnitStateSnapshot Snapshot(
            WorkUnitLogLevel minimumLogLevel = WorkUnitLogLevel.None,
            int minimumLogIndex = 0)
        {
            IReadOnlyList<WorkUnitLogEntry>? logs = null;

            if (minimumLogLevel != WorkUnitLogLevel.None)
            {
                logs = GetLogs(minimumLogLevel, minimumLogIndex);
            }

            lock (_statusLock)
            {
                var timestamps = new Dictionary<WorkUnitStatus, DateTime>();

                foreach (var timestamp in _timestamps)
                {
                    timestamps.Add(timestamp.Key, timestamp.Value);
                }

                return new WorkUnitStateSnapshot(
                    _info,
                    _status,
                    timestamps,
                    _progress,
                    _result,
                    logs);
            }
        }
    }

    /// <summary>
    /// Reorders the arguments to match GetWorkUnitsInfoAsync, whose order is typeGuid, onlyActive,
    /// owner.
    /// </summary>
    public Task<IReadOnlyList<WorkUnitInfo>> GetAll(Guid? owner = null, Guid? typeGuid = null, bool onlyActive = true) => GetWorkUnitsInfoAsync(typeGuid, onlyActive, owner);

    /// <summary>
    /// Scans every state synchronously and returns an already-completed task. The filters run in
    /// this order: missing info, type, terminal status, then owner.
    /// </summary>
    public async Task<IReadOnlyList<WorkUnitInfo>> GetWorkUnitsInfoAsync(
        Guid? typeGuid,
        bool onlyActive,
        Guid? owner)
    {
        var list = new Dictionary<Guid, WorkUnitInfo>();

        foreach (var pair in _update)
        {
            var state = pair.Value.Snapshot();

            if (state.Info == null)
            {
                continue;
            }

            if (typeGuid.HasValue && state.Info.TypeGuid != typeGuid.Value)
            {
                continue;
            }

            // Completed, Failed and Canceled count as terminal. Because onlyActive defaults to
            // true, GetAll hides terminal units unless asked otherwise.
            var isTerminal = state.Status is WorkUnitStatus.Completed or WorkUnitStatus.Failed or WorkUnitStatus.Canceled;

            if (onlyActive && isTerminal)
            {
                continue;
            }

            if (owner.HasValue && state.Info.Owner != owner.Value)
            {
                continue;
            }

            list.Add(state.Info.Guid, state.Info);
        }

        return await Task.FromResult(list.Values.ToList().AsReadOnly());
    }
}
