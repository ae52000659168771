/*
 * Keeps a registry of wrapper thread objects keyed by an integer id, capped by a maximum count,
 * with a background watcher that prunes entries whose threads are no longer alive. Initialize must
 * run first: it creates the dictionary, sets the cap to 5 and starts the watcher. Until then, and
 * after Clear, lookups return null or false, removal and abort do nothing, and AddThread throws.
 * AddThread registers under the id from Thread.GetCurrentThreadId and prunes dead entries before
 * checking the cap, while removal and abort find entries by id. A shared lock object guards adding
 * and pruning.
 */
namespace ValvoNia.Base.Threading;

using System;
using System.Collections.Generic;
using System.Threading;


public static class @ThreadPool
{
    /// <summary>
    /// Keyed by the integer id taken from Thread.GetCurrentThreadId or Thread.Id; it is null before
    /// Initialize and after Clear, and every member checks for that first.
    /// </summary>
    private static Dictionary<int, Thread> threadList;
    /// <summary>
    /// Locked by AddThread and RemoveDeadThread; each lock statement covers the whole try block
    /// that follows it.
    /// </summary>
    private static readonly object syncRoot = new object();
    private static int maxNbThreads;
    /// <summary>
    /// The watcher loop reads this on each pass, so after Clear sets it false the loop ends within
    /// one sleep interval.
    /// </summary>
    private static bool runThread;
    /// <summary>
    /// Set true by Initialize and set back to false by the watcher only when its loop ends.
    /// </summary>
    private static bool started;

    public static bool Started
    {
        get
        {
            return started;
        }
    }

    /// <summary>
    /// Returns the live dictionary itself, so callers can read and change entries without taking
    /// the lock.
    /// </summary>
    public static Dictionary<int, Thread> ThreadList
    {
        get
        {
            return threadList;
        }
    }

    public static int NbThreads
    {
        get
        {
            // Reports 0 rather than failing when the pool is not initialized.
            return (threadList == null) ? 0 : threadList.Count;
        }
    }

    public static int MaxNbThreads
    {
        get
        {
            return maxNbThreads;
        }

        // When the pool exists, the new value is taken only if the current cap is at least the
        // current count. For example, with cap 5 and 3 entries a set to 2 is accepted, but while
        // the cap is 2 and 3 entries remain, later sets are ignored.
        set
        {
            if (threadList != null)
            {
                int num = threadList.Count;
                if (maxNbThreads >= num)
                {
                    maxNbThreads = value;
                }
            }
            else
            {
                maxNbThreads = value;
            }
        }
    }

    /// <summary>
    /// Each call replaces the dictionary, dropping any earlier entries, and starts one more watcher
    /// thread.
    /// </summary>
    public static void Initialize()
    {
        threadList = new Dictionary<int, Thread>();
        maxNbThreads = 5;
        runThread = true;
        // The watcher runs as a background thread at below-normal priority, so it does not keep
        // the process alive.
        new System.Threading.Thread(new ThreadStart(ThreadWatcher))
        {
            Name = 8690.ToString(),
            IsBackground = true,
            Priority = ThreadPriority.BelowNormal
        }.Start();
        started = true;
    }

    /// <summary>
    /// Does not wait for the watcher: started stays true until the watcher wakes, sees runThread
    /// false and exits.
    /// </summary>
    public static void Clear()
    {
        runThread = false;
        threadList = null;
        maxNbThreads = 0;
    }

    /// <summary>
    /// Scans the values in order and returns the first match on Name, or null when nothing matches
    /// or the pool is not initialized.
    /// </summary>
    public static Thread GetThreadByName(string threadName)
    {
        Thread result = null;

        if (threadList != null)
        {

            foreach (Thread current in threadList.Values)
            {
                if (current.Name == threadName)
                {
                    result = current;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Compares each wrapper's Id property rather than using the dictionary key, scanning all
    /// values.
    /// </summary>
    public static Thread GetThreadById(int threadId)
    {
        Thread result = null;

        if (threadList != null)
        {
            foreach (Thread current in threadList.Values)
            {
                if (current.Id == threadId)
                {
                    result = current;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns null both when the pool is not initialized and when no entry has the given type,
    /// never an empty list.
    /// </summary>
    public static List<Thread> GetThreadsByType(ValvoNia.Base.Enums.ThreadType type)
    {
        List<Thread> list = new List<Thread>();

        if (threadList == null)
        {
            return null;
        }
        foreach (Thread current in threadList.Values)
        {
            if (current.Type == type)
            {
                list.Add(current);
            }
        }
        if (list.Count > 0)
        {

            return list;
        }
        return null;
    }

    public static void AddThread(System.Threading.Thread thread)
    {
        AddThread(thread, ValvoNia.Base.Enums.ThreadType.Default);
    }

    /// <summary>
    /// The entry is keyed on the calling thread's id from Thread.GetCurrentThreadId, not on the
    /// passed thread. A new key is added only if NbThreads is still below MaxNbThreads after
    /// pruning, and an existing key just has Aborted cleared. Any other outcome leaves flag false
    /// and throws ThreadPoolException with the id, or -1 if the id was never read. That includes a
    /// null thread, no pool, a non-positive id or an exception swallowed by the catch.
    /// </summary>
    public static void AddThread(System.Threading.Thread thread, ValvoNia.Base.Enums.ThreadType type)
    {

        bool flag = false;
        int num = -1;

        if (thread != null)
        {

            if (threadList != null)
            {
                lock (syncRoot)
                try
                {
                    num = Thread.GetCurrentThreadId();
                    if (num > 0)
                    {

                        if (!threadList.ContainsKey(num))
                        {

                            // Pruning first frees slots held by finished threads before the cap
                            // check. RemoveDeadThread takes the same lock again, which Monitor
                            // allows on the thread already holding it.
                            RemoveDeadThread();
                            if (NbThreads < MaxNbThreads)
                            {
                                Thread thread2 = new Thread(thread, type);
                                threadList.Add(num, thread2);
                                flag = true;
                            }
                        }
                        else
                        {
                            threadList[num].Aborted = false;
                            flag = true;
                        }
                    }
                }
                catch
                {
                }
            }
        }
        if (!flag)
        {

            throw new ThreadPoolException(num);
        }
    }

    /// <summary>
    /// Removes the entry keyed by the calling thread's id; entries of type Main are not removed,
    /// and the caller is not told either way.
    /// </summary>
    public static void RemoveThread(System.Threading.Thread thread)
    {
        if (thread != null)
        {

            if (threadList != null)
            {
                try
                {
                    int currentThreadId = Thread.GetCurrentThreadId();
                    if (currentThreadId > 0)
                    {
                        if (threadList.ContainsKey(currentThreadId))
                        {

                            if (threadList[currentThreadId].Type == ValvoNia.Base.Enums.ThreadType.Main)
                            {
                                throw new ThreadPoolException(currentThreadId);
                            }
                            threadList.Remove(currentThreadId);
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Looks up by the wrapper's Id; entries of type Main are kept, and nothing is reported to the
    /// caller.
    /// </summary>
    public static void RemoveThread(Thread thread)
    {
        if (thread != null)
        {

            if (threadList != null)
            {
                try
                {
                    int threadId = thread.Id;
                    if (threadId > 0)
                    {
                        if (threadList.ContainsKey(threadId))
                        {

                            if (threadList[threadId].Type == ValvoNia.Base.Enums.ThreadType.Main)
                            {
                                throw new ThreadPoolException(threadId);
                            }
                            threadList.Remove(threadId);
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Resolves the id through GetThreadById, whose null result for an unknown id makes the
    /// overload below do nothing.
    /// </summary>
    public static void RemoveThread(int threadId)
    {
        if (threadId > 0)
        {

            if (threadList != null)
            {
                RemoveThread(GetThreadById(threadId));
            }
        }
    }

    /// <summary>
    /// Checks whether the calling thread's id is a key; the argument only has to be non-null.
    /// </summary>
    public static bool IsThreadPoolThread(System.Threading.Thread thread)
    {
        if (thread != null)
        {

            if (threadList != null)
            {
                try
                {
                    int currentThreadId = Thread.GetCurrentThreadId();
                    if (currentThreadId > 0 && threadList.ContainsKey(currentThreadId))
                    {

                        return true;
                    }
                }
                catch
                {
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Calls Abort on the native thread only when the entry exists and the wrapper reports it is
    /// alive. Aborted is set true in the finally block even if Abort throws, and the entry stays in
    /// the dictionary.
    /// </summary>
    public static void Abort(Thread thread)
    {
        if (thread != null)
        {
            if (threadList != null)
            {
                try
                {
                    int num = thread.Id;
                    if (num > 0 && threadList.ContainsKey(num))
                    {
                        System.Threading.Thread nativThread = threadList[num].NativThread;
                        if (nativThread != null)
                        {
                            if (thread.IsAlive)
                            {
                                try
                                {
                                    try
                                    {
                                        nativThread.Abort();
                                    }
                                    catch
                                    {
                                    }
                                }
                                finally
                                {
                                    thread.Aborted = true;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Copies the keys into an array first, so entries can be removed while the array is walked
    /// backwards without changing a collection being enumerated.
    /// </summary>
    private static void RemoveDeadThread()
    {
        int[] array = null;

        int num;
        lock (syncRoot)
        try
        {
            if (threadList != null)
            {
                Dictionary<int, Thread>.KeyCollection keys = threadList.Keys;
                int length = keys.Count;
                array = new int[length];
                keys.CopyTo(array, 0);
                num = keys.Count - 1;
                while (num >= 0)
                {
                    int key = array[num];

                    if (!threadList[key].IsAlive)
                    {

                        // Goes through RemoveThread(int), so dead entries of type Main stay in the
                        // dictionary.
                        RemoveThread(key);
                    }
                    num--;
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Prunes every 10 seconds until runThread turns false; started is reset only when the loop
    /// exits normally.
    /// </summary>
    private static void ThreadWatcher()
    {
        try
        {
            while (runThread)
            {
                RemoveDeadThread();
                System.Threading.Thread.Sleep(10000);
            }

            started = false;
        }
        catch
        {
        }
    }
}
