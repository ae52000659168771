// ValvoNia.Base.TaskQueue's job status, named by 093's web API and held by no part; Completed and Error are the callers', Waiting
// and Running the queue's own while the job has not ended.
namespace ValvoNia.Base.TaskQueue
{
    public enum WorkerStatus
    {
        Waiting,
        Running,
        Completed,
        Error
    }
}
