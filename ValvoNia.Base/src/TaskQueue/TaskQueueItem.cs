// ValvoNia.Base.TaskQueue is named by Jalvavel.RabbitMQ (151) and the interface services (023, 093) and held by
// no part; written here with the members that its callers use.
using System;

namespace ValvoNia.Base.TaskQueue
{
    /// <summary>
    /// One job of the task queue: the action to run and the object handed to it.
    /// </summary>
    public class TaskQueueItem
    {
        internal TaskQueueItem(Action<TaskQueueItem> action, object param, int cpyId)
        {
            Id = Guid.NewGuid();
            Action = action;
            Param = param;
            CpyId = cpyId;
        }

        public Guid Id { get; }

        /// <summary>The object given to AddToQueue, for the action to read.</summary>
        public object Param { get; }

        /// <summary>The company the job runs for; -1 when none is given.</summary>
        public int CpyId { get; }

        internal Action<TaskQueueItem> Action { get; }

        /// <summary>What the action hands back to whoever asks for the job's state (GetState).</summary>
        public object Result { get; set; }

        internal WorkerStatus Status { get; set; } = WorkerStatus.Waiting;
    }
}
