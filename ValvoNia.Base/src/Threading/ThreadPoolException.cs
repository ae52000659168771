namespace ValvoNia.Base.Threading;

using System;

/// <summary>
/// Raised when the ThreadPool cannot register or remove a thread.
/// </summary>
public class ThreadPoolException : Exception
{
    public ThreadPoolException(int threadId)
        : base("Thread pool operation failed for thread " + threadId + ".")
    {
        ThreadId = threadId;
    }

    public int ThreadId { get; }
}
