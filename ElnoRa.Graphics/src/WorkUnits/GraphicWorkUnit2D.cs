using System;
using System.ComponentModel;
using ValvoNia.UI;
using ElnoRa.Graphics.Viewports;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Basis work unit for Viewport 2D.
    /// </summary>
    public abstract class GraphicWorkUnit2D: devDept.Eyeshot.WorkUnit, IGraphicWorkUnit, IDisposable
    {
        /// <summary>
        /// Mother Viewport.
        /// </summary>
        protected ViewportEyeshot viewport;
        /// <summary>
        /// Working graphics.
        /// </summary>
        protected GraphicsObject graphics;
        /// <summary>
        /// True when work have to be done.
        /// </summary>
        protected bool work;
        /// <summary>
        /// True when it is necessary to abort work.
        /// </summary>
        protected bool isAborting;
        /// <summary>
        /// True if running.
        /// </summary>
        protected bool isRunning;
        /// <summary>
        /// The .NET core document component for a multi-threaded operation.
        /// </summary>
        protected BackgroundWorker worker;
        /// <summary>
        /// Conatins data to be passed to the asynchronous operation performed by background worker.
        /// </summary>
        protected DoWorkEventArgs doWorkEventArgs;
        /// <summary>
        /// The multi-threading.
        /// </summary>
        protected MultiThreading multiThreading;
        /// <summary>
        /// Working exception if present.
        /// </summary>
        protected Exception exception;
        /// <summary>
        /// Current value of progress bar.
        /// </summary>
        protected int pgbCurrent;
        /// <summary>
        /// Maximum value of progress bar.
        /// </summary>
        protected int pgbTotal;
        /// <summary>
        /// Description progress bar text.
        /// </summary>
        protected string pgbText;
        /// <summary>
        /// Viewport.
        /// </summary>
        internal ViewportEyeshot Viewport
        {
            get
            {
                return viewport;
            }
        }
        /// <summary>
        /// Working graphics.
        /// </summary>
        internal GraphicsObject Graphics
        {
            get
            {
                return graphics;
            }
        }
        /// <summary>
        /// Working exception if present.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return exception;
            }
        }
        /// <summary>
        /// True if running.
        /// </summary>
        internal bool IsRunning
        {
            get
            {
                return isRunning;
            }
        }
        /// <summary>
        /// Occurs when work unit has started.
        /// </summary>
        public event EventHandler WorkUnitStarted;
        /// <summary>
        /// Occurs when work unit has completed.
        /// </summary>
        public event EventHandler WorkUnitCompleted;
        /// <summary>
        /// Occurs when work unit has cancelled.
        /// </summary>
        public event EventHandler WorkUnitCancelled;
        /// <summary>
        /// Occurs when work unit has falied.
        /// </summary>
        public event EventHandler WorkUnitFailed;
        /// <summary>
        /// Occurs when work unit has been aborted.
        /// </summary>
        public event EventHandler WorkUnitAborted;
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="viewport">The mother viewport.</param>
        public GraphicWorkUnit2D(ViewportEyeshot viewport)
        {
            this.viewport = viewport;
            isAborting = false;
            isRunning = false;
            work = false;
            graphics = null;
            worker = null;
            doWorkEventArgs = null;
            exception = null;
            pgbCurrent = 0;
            pgbTotal = 0;
            pgbText = string.Empty;
            multiThreading = new MultiThreading(viewport);
        }
        /// <summary>
        /// Frees memory (dispose).
        /// </summary>
        public void Dispose()
        {
            // Only references are released here. The events keep their subscribers and
            // multiThreading is kept, and the unit cannot run again because Work reads viewport.
            viewport = null;
            graphics = null;
            worker = null;
            doWorkEventArgs = null;
        }
        /// <summary>
        /// Work asynchronously.
        /// </summary>
        /// <param name="graphics">The graphics to work.</param>
        /// <param name="force">True to force work.</param>
        /// <returns>True if work is done.</returns>
        public bool WorkAsync(GraphicsObject graphics, bool force=false)
        {
            return Work(true, graphics, force);
        }
        /// <summary>
        /// Work synchronously.
        /// </summary>
        /// <param name="graphics">The graphics to work.</param>
        /// <param name="force">True to force work.</param>
        /// <returns>True if work is done.</returns>
        public bool WorkSync(GraphicsObject graphics, bool force=false)
        {
            return Work(false, graphics, force);
        }
        /// <summary>
        /// Clear work.
        /// </summary>
        /// <param name="clearModel">True to clear also model.</param>
        public void Clear(bool clearModel=false)
        {
            // A reset during a running job also clears isRunning and worker, so progress reports
            // stop and a new Work call is accepted.
            isAborting = false;
            isRunning = false;
            work = false;
            worker = null;
            doWorkEventArgs = null;
            pgbCurrent = 0;
            pgbTotal = 0;
            pgbText = string.Empty;
            // A fresh MultiThreading instance is built on the current viewport. After Dispose the
            // viewport is null, so Clear must not be called then.
            multiThreading = new MultiThreading(viewport);
            // Without clearModel, the last graphics and exception are kept and stay readable after
            // the reset.
            if(clearModel)
            {
                graphics = null;
                exception = null;
            }
        }
        /// <summary>
        /// Abort work.
        /// </summary>
        public virtual void Abort()
        {
            // This only sets a flag. The job stops at the next IsCanceled or progress refresh, and
            // Abort never interrupts the job directly.
            isAborting = true;
        }
        /// <summary>
        /// Gets the reverted transformation.
        /// </summary>
        /// <param name="face">The face.</param>
        /// <param name="includeEntityTransform">True to include entity transform.</param>
        /// <returns>The null transformation.</returns>
        public virtual devDept.Geometry.Transformation GetRevertedTransformation(ElementFace face, bool includeEntityTransform)
        {
            // The base unit applies no transformation and returns null, so callers must handle
            // null.
            return null;
        }
        /// <summary>
        /// Work this function is performed in a different thread from the main thread and must not change anything on the interface.
        /// Eyeshot is not thread safe and calls are all performed in the main thread. For this reason it is suggested not to perform
        /// long operations like database calls or file exchange in this function.
        /// </summary>
        /// <param name="worker">Refers to the component that performs the asynchronous task.</param>
        /// <param name="doWorkEventArgs">Contains data to be passed to the asynchronous operation performed by background worker.</param>
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            // Nothing is recorded unless Work armed the unit. A DoWork call that was not started
            // through Work leaves worker null, so progress is not reported.
            if (work)
            {
                isRunning = true;
                exception = null;
                this.worker = worker;
                // The return value is ignored. This call only clears an abort requested before the
                // job started, so it does not stop the new run at once.
                IsCanceled();
                // The worker thread takes the application culture, so number and text formatting
                // during the job matches the main thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
                this.doWorkEventArgs = doWorkEventArgs;
            }
        }
        /// <summary>
        /// Work completed event calls.
        /// </summary>
        /// <param name="sender">The sender.</param>
        public override void WorkCompleted(object sender)
        {
            // The base handler runs before isRunning is cleared and before the events fire, so
            // event handlers see the unit as no longer running.
            base.WorkCompleted(sender);
            isRunning = false;
            // A job counts as completed only if it was not aborted and no exception was stored. An
            // abort takes priority over a stored exception, and any other case raises
            // WorkUnitFailed.
            if (!isAborting && exception == null)
                OnWorkUnitCompleted();
            else if(isAborting)
                OnWorkUnitAborted();
            else
                OnWorkUnitFailed();
            // The abort flag is reset so the next run of this unit starts clean.
            isAborting = false;
        }
        /// <summary>
        /// Work cancelled event calls.
        /// </summary>
        /// <param name="sender">The sender.</param>
        public override void WorkCancelled(object sender)
        {
            base.WorkCancelled(sender);
            isRunning = false;
            OnWorkUnitCancelled();
        }
        /// <summary>
        /// Work failed event calls.
        /// </summary>
        /// <param name="sender">The sender.</param>
        public override void WorkFailed(object sender)
        {
            base.WorkFailed(sender);
            isRunning = false;
            OnWorkUnitFailed();
        }

        /// <summary>
        /// Throw event.
        /// </summary>
        void OnWorkUnitStarted()
        {
            if (WorkUnitStarted != null)
                WorkUnitStarted(this, new EventArgs());
        }
        /// <summary>
        /// Throw event.
        /// </summary>
        void OnWorkUnitCompleted()
        {
            if (WorkUnitCompleted != null)
                WorkUnitCompleted(this, new EventArgs());
        }
        /// <summary>
        /// Throw event.
        /// </summary>
        void OnWorkUnitAborted()
        {
            if (WorkUnitAborted != null)
                WorkUnitAborted(this, new EventArgs());
        }
        /// <summary>
        /// Throw event.
        /// </summary>
        void OnWorkUnitCancelled()
        {
            if (WorkUnitCancelled != null)
                WorkUnitCancelled(this, new EventArgs());
        }
        /// <summary>
        /// Throw event.
        /// </summary>
        void OnWorkUnitFailed()
        {
            if (WorkUnitFailed != null)
                WorkUnitFailed(this, new EventArgs());
        }
        /// <summary>
        /// Checks whether current work unit is cancelled or should be aborted.
        /// </summary>
        /// <returns>True if cancel or should be aborted.</returns>
        protected virtual bool IsCanceled()
        {
            // A pending abort is kept here, so every later check returns true as well.
            if (Cancelled(worker, doWorkEventArgs) || isAborting)
            {
                // WorkCompleted chooses between the aborted and completed events by isAborting and
                // clears the flag.
                return true;
            }
            return false;
        }
        /// <summary>
        /// Work/workspace.
        /// </summary>
        /// <param name="isASync">True to work async.</param>
        /// <param name="graphics">The graphics to work.</param>
        /// <param name="force">True to force work.</param>
        /// <returns>True if work is done.</returns>
        protected virtual bool Work(bool isASync, GraphicsObject graphics, bool force=false)
        {
            // A unit that is already running refuses a new request and returns false. isRunning is
            // set only inside DoWork, so two quick requests before DoWork runs can both pass this
            // check.
            if (!isRunning)
            {
                if (graphics != null)
                {
                    if (force || GraphicsChanged(graphics))
                    {
                        // WorkUnitStarted fires before the viewport is cleared and before the job
                        // is handed to the viewport. Handlers see the previous graphics still
                        // assigned.
                        OnWorkUnitStarted();
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.DoReset)
                        {
                            // Diagnostic content is drawn over what is already in the view, so the
                            // view is cleared only for other content types.
                            if (graphics != null && graphics.ContentType != GraphicContentType.Diagnostic)
                                viewport.ClearViewport();
                        }
                        // The new graphics are stored only after the viewport clear, so a clear
                        // never affects the new object.
                        this.graphics = graphics;
                        work = true;
                        if (isASync)
                            viewport.StartWork(this);
                        else
                            viewport.DoWork(this);
                        // True only means the job was handed to the viewport. Success or failure
                        // is reported later through the events.
                        return true;
                    }
                }
            }
            // Returned when the unit is running, when graphics is null, or when GraphicsChanged
            // says nothing changed and force is false.
            return false;
        }
        /// <summary>
        /// Initialize progress bar.
        /// </summary>
        /// <param name="total">Maximum value (Total).</param>
        protected void InitializeProgressBar(int total)
        {
            // Progress starts at zero, so nothing is reported until the first update when total is
            // positive.
            pgbCurrent = 0;
            SetProgressBarText(string.Empty);
            pgbTotal = total;
        }
        /// <summary>
        /// Set progress bar text.
        /// </summary>
        /// <param name="text">The text to display.</param>
        protected void SetProgressBarText(string text)
        {
            pgbText = text;
        }
        /// <summary>
        /// Initialize progress bar.
        /// </summary>
        /// <param name="total">Maximum value (Total).</param>
        /// <param name="text">Description progress bar text.</param>
        protected void InitializeProgressBar(int total, string text)
        {
            // The text is reset to empty first and then replaced, so the final text is always the
            // one given here.
            InitializeProgressBar(total);
            SetProgressBarText(text);
        }
        /// <summary>
        /// Update progress bar and returns true.
        /// </summary>
        /// <returns>True if update was performed.</returns>
        protected bool UpdateProgressBar()
        {
            // The counter is not limited by the total, so extra updates push current above
            // pgbTotal.
            pgbCurrent++;
            return RefreshProgressBar();
        }
        /// <summary>
        /// Refresh progress bar without updating progress.
        /// </summary>
        /// <returns>True if the operation was performed.</returns>
        protected bool RefreshProgressBar()
        {
            try
            {
                if (worker != null && viewport != null)
                {
                    // Progress is reported only when both counters are positive or both are zero.
                    // With a total of 10 and a current of 0, nothing is reported until the first
                    // UpdateProgressBar call brings current to 1; the zero/zero case covers work
                    // that never called InitializeProgressBar.
                    if ((pgbTotal > 0 && pgbCurrent > 0) || (pgbTotal == 0 && pgbCurrent == 0))
                        return UpdateProgressAndCheckCancelled(pgbCurrent, pgbTotal, pgbText, worker, doWorkEventArgs) && !IsCanceled();
                }
            }
            catch { }
            // This is reached when worker or viewport is null, when the counters are out of step,
            // or when reporting threw. The cancel check still runs, so a job can stop even when no
            // progress is shown.
            return !IsCanceled();
        }
        /// <summary>
        /// Check if graphics file is changed before work. This function have to be intended to be overriding from a child or extended classes. The default value is true.
        /// </summary>
        /// <param name="graphics">The working graphics.</param>
        /// <returns>True if working graphics is changed.</returns>
        protected internal virtual bool GraphicsChanged(GraphicsObject graphics)
        {
            // With the default of true, every non-null request is redrawn even without force.
            return true;
        }
        /// <summary>
        /// Initialize data data.
        /// </summary>
        protected internal virtual void InitializeData()
        {
            // Only the progress counters and the exception are reset. The running state, the abort
            // flag and the graphics are kept.
            pgbCurrent = 0;
            pgbTotal = 0;
            pgbText = string.Empty;
            exception = null;
        }
        /// <summary>
        /// Syncronous load of graphics data. This funcion has to be intended to be overriding in an extended child or extended classes.
        /// </summary>
        /// <returns>True if work is done.</returns>
        protected virtual bool LoadGraphicsData()
        {
            return false;
        }
        /// <summary>
        /// Checks the graphics data. This function has to be intended to be overriding in an extended child or extended classes.
        /// </summary>
        /// <returns>True if work id done.</returns>
        protected virtual bool CheckGraphicsData()
        {
            return false;
        }
        /// <summary>
        /// Run Eyeshot workload. This functin have to be intended to be overriding in an extended child or extended classes.
        /// </summary>
        protected virtual void RunModeling()
        {
        }
        /// <summary>
        /// Execution time.
        /// </summary>
        long IGraphicWorkUnit.ExecutionTime
        {
            get
            {
                return ExecutionTime;
            }
        }
    }
}
