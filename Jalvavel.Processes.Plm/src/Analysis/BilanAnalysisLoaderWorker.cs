/*
 * Runs a loader of type TLoader on a background task and reports the outcome through events. Start
 * builds an inner task that creates and runs the loader, and an outer task that starts it and
 * waits on a ManualResetEvent until the loader completes, a cancel arrives or the timeout elapses.
 * Two chained continuations then tell the loader to stop if the outer task was cancelled, detach
 * the handlers and raise ResultAvailable on the caller's synchronization context. The
 * CancellationTokenSource and the reset event are shared by Start, Cancel and the loader's event
 * handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class BilanAnalysisLoaderWorker<TLoader> : IDisposable, IBilanAnalysisLoaderWorker where TLoader : BilanAnalysisLoader, new()
    {
        public event CompletedEventHandler Completed;//Appelé dès que le traitement est terminé, que ce soit par l'utilisateur ou par la fin du programme
        public event EventHandler<BilanAnalysisLoaderResult> ResultAvailable;//permet d'indiquer s'il existe un résult après avoir appelé Completed

        /// <summary>
        /// Created by Start when absent and cleared after each run or by Dispose; while null,
        /// Cancel only writes a message.
        /// </summary>
        private CancellationTokenSource cst;
        private ManualResetEvent mres;
        private BilanAnalysisLoader worker;
        private bool enabled;

        public bool IsCancellationRequested
        {
            get { return (cst != null) && cst.Token.IsCancellationRequested; }
        }
        public string Name
        {
            get { return typeof(TLoader).Name; }
        }
        public BilanAnalysisLoader LoaderProcess
        {
            get { return this.worker; }
        }

        public bool IsBusy
        {
            get { return (worker != null) && worker.IsBusy; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Upper bound on the outer task's wait; with the default of 3, WaitOne gives up after 180
        /// seconds if nothing signalled the event.
        /// </summary>
        private int timeOutInMinutes = 3;
        public BilanAnalysisLoaderWorker(int timeOutInMinutes = 3)
        {
            Enabled = true;
            this.timeOutInMinutes = timeOutInMinutes;
        }
        public void Cancel()
        {
            // Takes the same path as a console cancel: the token is cancelled, the wait is
            // released and Completed is raised with null arguments.
            Console_CancelKeyPress(this, null);
        }
        /// <summary>
        /// Must be called where a synchronization context is current, because
        /// TaskScheduler.FromCurrentSynchronizationContext throws otherwise.
        /// </summary>
        public Task Start(BilanAnalysisLoaderArgs args)
        {
            if (cst == null)
                cst = new CancellationTokenSource();

            // A fresh, unsignalled event per run keeps a signal from an earlier run from releasing
            // the new wait.
            if (mres != null)
                mres.Close();
            mres = new ManualResetEvent(false);

            Task<BilanAnalysisLoaderResult> taskLoader = new Task<BilanAnalysisLoaderResult>(() =>
            {
                worker = new TLoader();
                // When disabled, the loader is created but never run; setting the event releases
                // the outer wait at once and the published result is null.
                if (Enabled == false)
                {
                    if (mres != null)
                        mres.Set();
                    return null;
                }
                worker.Log += Worker_Log;
                worker.Aborted += Worker_Aborted;
                worker.Completed += Worker_Completed;
                worker.ProgressChanged += Worker_ProgressChanged;
                var res = worker.Run(args);
                return res;
            });
            Task task = new Task(() =>
            {
                taskLoader.Start();
                // Example: a loader needing 5 minutes with a timeout of 3 leaves signaled false,
                // so the outer task ends without waiting for it.
                bool signaled = mres.WaitOne(TimeSpan.FromMinutes(this.timeOutInMinutes));
                // After Cancel, this makes the outer task end as cancelled, which the first
                // continuation checks.
                if (cst != null)
                    cst.Token.ThrowIfCancellationRequested();
                // Once the loader has signalled completion, its task is awaited here so the
                // continuation can read the result without blocking.
                if (signaled)
                    ((IAsyncResult)taskLoader).AsyncWaitHandle.WaitOne();

            }, cst.Token);

            task.ContinueWith((t) =>
            {
                // This continuation runs in every case; only a cancelled outer task makes it ask
                // the loader to stop.
                if (t.IsCanceled)
                {
                    if (worker != null)
                    {
                        Console.WriteLine(worker.Name + " : Cancel detected.");
                        worker.CancelProcess();
                    }

                }
            }).ContinueWith((t) =>
            {
                BilanAnalysisLoaderResult res = null;
                if (worker != null)
                {
                    // Detaching keeps a loader from an earlier run from signalling the event or
                    // raising Completed during a later run.
                    worker.Log -= Worker_Log;
                    worker.Aborted -= Worker_Aborted;
                    worker.Completed -= Worker_Completed;
                    worker.ProgressChanged -= Worker_ProgressChanged;

                    // A cancelled loader yields a null result, and Result is not read in that
                    // case; a loader still running after the timeout also yields a null result.
                    if (!worker.Cancel && taskLoader.IsCompleted)
                        res = taskLoader.Result;
                    if (ResultAvailable != null)
                        ResultAvailable(this, res);
                }

                // The next Start then creates a new source, and IsCancellationRequested reads
                // false.
                cst = null;
                // The reference is kept; the loader is disposed by Dispose, so a caller
                // may still hold it through LoaderProcess.
                //Ne Pas Dispose ici !!!!!!
            }, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start();
            return task;
        }

        public void Dispose()
        {
            if (worker != null)
            {
                // Only the loader of the most recent run is held, so only that one is disposed
                // here.
                worker.Dispose();
                worker = null;
            }
            cst = null;
            if (mres != null)
            {
                mres.Close();
                mres = null;
            }
        }

        private void Worker_Aborted(object sender, AbortedEventArgs e)
        {
            Cancel();
        }
        void Worker_Completed(object sender, CompletedEventArgs e)
        {
            // Setting the event releases the outer task's wait, so the result is published as soon
            // as the loader reports completion.
            if (mres != null)
                mres.Set();
            if (Completed != null)
                Completed(this, e);
        }

        private void Worker_Log(object sender, LogEventArgs e)
        {
            Console.WriteLine(e.Message);
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Console.WriteLine(e.StatusText);
        }
        private void Console_CancelKeyPress(object sender, CompletedEventArgs e)
        {
            if (cst != null)
            {
                cst.Cancel();
                if (mres != null)
                    mres.Set();
                Console.WriteLine("Ctrl+C tapped.");
            }

            else
            {
                Console.WriteLine("Worker null...");
            }
            // Raised even when no run was active.
            if (Completed != null)
                Completed(this, new CompletedEventArgs(null));
        }

    }


}
