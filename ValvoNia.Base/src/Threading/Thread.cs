namespace ValvoNia.Base.Threading;

using ValvoNia.Base.Enums;

/// <summary>
/// A thread registered in the ThreadPool: the native thread with its kind. Ids are managed thread
/// ids, the same as GetCurrentThreadId gives, since the pool keys its entries by that id.
/// </summary>
public class Thread
{
    private readonly System.Threading.Thread nativThread;
    private readonly ThreadType type;

    public Thread(System.Threading.Thread nativThread, ThreadType type)
    {
        this.nativThread = nativThread;
        this.type = type;
    }

    public System.Threading.Thread NativThread => nativThread;

    public ThreadType Type => type;

    public int Id => nativThread.ManagedThreadId;

    public string Name => nativThread.Name;

    public bool IsAlive => nativThread.IsAlive;

    /// <summary>
    /// Set once ThreadPool.Abort has aborted the native thread, cleared when it registers again.
    /// </summary>
    public bool Aborted { get; set; }

    public static int GetCurrentThreadId()
    {
        return System.Threading.Thread.CurrentThread.ManagedThreadId;
    }
}
