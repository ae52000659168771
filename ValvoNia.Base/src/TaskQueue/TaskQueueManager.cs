// ValvoNia.Base.TaskQueue is named by Jalvavel.RabbitMQ (151) and the interface services (023, 093) and held by
// no part; written here with the members that its callers use (GetState, for 093's web API).
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace ValvoNia.Base.TaskQueue
{
    /// <summary>
    /// The shared task queue: jobs run one at a time, in the order they were added, on a background
    /// thread, so the caller returns before its job has run.
    /// </summary>
    public class TaskQueueManager
    {
        private readonly BlockingCollection<TaskQueueItem> items = new BlockingCollection<TaskQueueItem>();
        private readonly ConcurrentDictionary<Guid, TaskQueueItem> byId = new ConcurrentDictionary<Guid, TaskQueueItem>();
        private readonly object workerLock = new object();
        private Thread worker;

        public static TaskQueueManager Queue { get; } = new TaskQueueManager();

        /// <summary>
        /// Adds a job to the end of the queue and returns its id.
        /// </summary>
        public Guid AddToQueue(Action<TaskQueueItem> action, object param, int cpyId = -1)
        {
            TaskQueueItem item = new TaskQueueItem(action, param, cpyId);
            lock (workerLock)
            {
                if (worker == null)
                {
                    worker = new Thread(Run) { IsBackground = true, Name = "TaskQueueManager" };
                    worker.Start();
                }
            }
            byId[item.Id] = item;
            items.Add(item);
            return item.Id;
        }

        /// <summary>
        /// The state of a job added to the queue (its status and the result its action set), or null for an unknown id.
        /// </summary>
        public WorkerState GetState(Guid id)
        {
            TaskQueueItem item;
            if (!byId.TryGetValue(id, out item))
            {
                return null;
            }
            return new WorkerState { Status = item.Status, Result = item.Result };
        }

        private void Run()
        {
            foreach (TaskQueueItem item in items.GetConsumingEnumerable())
            {
                try
                {
                    item.Status = WorkerStatus.Running;
                    item.Action?.Invoke(item);
                    item.Status = WorkerStatus.Completed;
                }
                catch (Exception ex)
                {
                    // A failing job is logged and the queue goes on with the next one.
                    item.Status = WorkerStatus.Error;
                    Log.WriteLog(ex, "TaskQueueManager", "", false);
                }
            }
        }
    }
}
