// ValvoNia.Base.TaskQueue's job state, named by 093's web API (GetState) and held by no part; written with the members its
// callers use.
namespace ValvoNia.Base.TaskQueue
{
    /// <summary>
    /// The state of one queued job when it was asked for: where it stands and the result its action set.
    /// </summary>
    public class WorkerState
    {
        public WorkerStatus Status { get; set; }

        public object Result { get; set; }
    }
}
