// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace devDept.Eyeshot
{
    /// <summary>A job that the workspace runs.</summary>
    public abstract class WorkUnit
    {
        private readonly Stopwatch _watch = new Stopwatch();

        /// <summary>
        /// Does the job in the calling thread: the worker form of the job, then its outcome callback.
        /// The stand-in's own jobs (readers, writers) override this and do their work here.
        /// </summary>
        public virtual void DoWork()
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            var args = new DoWorkEventArgs(null);
            _watch.Restart();
            try
            {
                DoWork(worker, args);
            }
            catch (Exception)
            {
                EndedShort = true;
                WorkFailed(this);
                return;
            }
            EndedShort = args.Cancel;
            if (args.Cancel) WorkCancelled(this); else WorkCompleted(this);
        }

        /// <summary>Does the job on a worker; the jobs of the project override it.</summary>
        public virtual void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
        }

        /// <summary>Called when the job ended normally.</summary>
        public virtual void WorkCompleted(object sender)
        {
            _watch.Stop();
        }

        /// <summary>Called when the job was cancelled.</summary>
        public virtual void WorkCancelled(object sender)
        {
            _watch.Stop();
        }

        /// <summary>Called when the job threw.</summary>
        public virtual void WorkFailed(object sender)
        {
            _watch.Stop();
        }

        /// <summary>True when the last run failed or was cancelled; the workspace then reports no completion.</summary>
        internal bool EndedShort { get; set; }

        /// <summary>Milliseconds spent since the job started.</summary>
        public long ExecutionTime => _watch.ElapsedMilliseconds;

        /// <summary>True when the worker was asked to stop; marks the job cancelled.</summary>
        protected bool Cancelled(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            if (worker != null && worker.CancellationPending)
            {
                doWorkEventArgs.Cancel = true;
                return true;
            }
            return false;
        }

        /// <summary>Reports progress; returns false when the worker was asked to stop.</summary>
        protected bool UpdateProgressAndCheckCancelled(int current, int total, string text, BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs, bool logarithmic = false)
        {
            if (worker != null && worker.WorkerReportsProgress && total > 0)
                worker.ReportProgress((int)Math.Min(100L, 100L * current / total), text);
            return !Cancelled(worker, doWorkEventArgs);
        }
    }
}
