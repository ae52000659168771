using ObvaTec.Enums;

namespace ObvaTec.Process;

public sealed partial class WorkUnitQueue
{
    private sealed partial class TempState
    {
        public TempState(WorkUnitInfo info)
        {
            _info = info ?? throw new ArgumentNullException(nameof(info));
            _logs = new();
            _timestamps.Add(WorkUnitStatus.Pending, DateTime.Now);
        }

        /// <summary>
        /// Called when a worker takes the item: it gets its own token source, linked to the
        /// worker's token, and starts running.
        /// </summary>
        public void SetPending(CancellationToken cancellationToken)
        {
            lock (_statusLock)
            {
                _tokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                _timestamps[WorkUnitStatus.Running] = DateTime.Now;
                _status = WorkUnitStatus.Running;
            }
        }

        public bool SetCompleted(IWorkUnitResult? result) => SetFinished(WorkUnitStatus.Completed, result);

        public bool SetFailed(IWorkUnitResult result) => SetFinished(WorkUnitStatus.Failed, result);

        /// <summary>
        /// Returns false when the item is already finished (an item canceled while queued too).
        /// </summary>
        public bool SetCanceled()
        {
            lock (_statusLock)
            {
                if (_status is not (WorkUnitStatus.Pending or WorkUnitStatus.Running))
                {
                    return false;
                }

                _timestamps[WorkUnitStatus.Canceled] = DateTime.Now;
                _status = WorkUnitStatus.Canceled;

                return true;
            }
        }

        private bool SetFinished(WorkUnitStatus status, IWorkUnitResult? result)
        {
            lock (_statusLock)
            {
                if (_status != WorkUnitStatus.Running)
                {
                    return false;
                }

                _result = result;
                _timestamps[status] = DateTime.Now;
                _status = status;

                return true;
            }
        }

        /// <summary>
        /// Numbers the entries reported so far in arrival order, then returns those at or above
        /// the level from the given index on.
        /// </summary>
        public IReadOnlyList<WorkUnitLogEntry> GetLogs(WorkUnitLogLevel minimumLogLevel, int minimumLogIndex)
        {
            lock (_progressLock)
            {
                while (_logQueue.TryDequeue(out var entry))
                {
                    _logs.Add(new WorkUnitLogEntry(_logs.Count, entry));
                }

                return _logs
                    .Where(l => l.Index >= minimumLogIndex && l.Level >= minimumLogLevel)
                    .ToList()
                    .AsReadOnly();
            }
        }
    }
}
