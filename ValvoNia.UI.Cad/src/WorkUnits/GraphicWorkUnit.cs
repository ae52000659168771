/*
 * Base class for a unit of graphics work that an Eyeshot viewport runs either on a background
 * worker or synchronously. Work accepts new data only when nothing is running and the data changed
 * or force is set; it then clears the viewport, stores the data and hands the unit to the
 * viewport. DoWork runs the overridable RunLoading and RunModelling steps, checking for
 * cancellation between them and reporting progress through the inherited progress call.
 * WorkCompleted, WorkCancelled and WorkFailed clear isRunning and raise the matching event. An
 * exception caught in DoWork is kept, and WorkCompleted then reports it as a failure.
 */
using ValvoNia.Base;
using ValvoNia.Base.Threading;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
// the job names the running system thread (ValvoNia.Base.Threading.Thread has no CurrentThread)
using Thread = System.Threading.Thread;

namespace ValvoNia.UI.Cad.WorkUnits
{
    // ValvoNia.UI (052) holds a Traduction and a Variables of its own that would hide the ones this file calls.
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;

    public abstract class GraphicWorkUnit : devDept.Eyeshot.WorkUnit, IGraphicWorkUnit, IDisposable
    {
        protected ViewportEyeshot viewport;
        protected GraphicsData data;
        protected GraphicsModel model;
        /// <summary>
        /// Set by Work and checked by DoWork, so DoWork does nothing unless Work prepared the unit
        /// first; Clear resets it.
        /// </summary>
        protected bool work;
        /// <summary>
        /// Set by Abort and reset by IsCanceled or WorkCompleted, whichever reads it first.
        /// </summary>
        protected bool isAborting;
        /// <summary>
        /// Set when DoWork starts the steps and cleared by Clear and each completion callback;
        /// while true, Work refuses new data.
        /// </summary>
        protected bool isRunning;
        /// <summary>
        /// Name given to the running thread if it has none; it stays empty unless a subclass
        /// assigns it.
        /// </summary>
        protected string processName;
        protected BackgroundWorker worker;
        /// <summary>
        /// Kept with worker so IsCanceled and RefreshProgressBar can pass both to the base class's
        /// cancellation and progress calls.
        /// </summary>
        protected DoWorkEventArgs doWorkEventArgs;
        protected MultiThreading multiThreading;
        protected Exception exception;
        /// <summary>
        /// Progress state: pgbCurrent counts steps done out of pgbTotal, and pgbText is the label
        /// sent with each refresh.
        /// </summary>
        protected int pgbCurrent;
        protected int pgbTotal;
        protected string pgbText;

        public Exception Exception
        {
            get
            {
                return exception;
            }
        }

        public Viewports.IGraphicEyeshotModeler Modeler
        {
            get
            {
                // Returns null once Dispose has cleared the viewport.
                if (viewport != null)
                {
                    return viewport;
                }
                return null;
            }
        }

        public ViewportEyeshot Viewport
        {
            get
            {
                return viewport;
            }
        }

        public GraphicsData Data
        {
            get
            {
                return data;
            }
        }

        public GraphicsModel Model
        {
            get
            {
                return model;
            }
        }

        public ViewportOptions Options
        {
            get
            {
                // Looks up this viewport's options by its Name, so it needs a live viewport.
                return viewport.Manager.ControlOptions[viewport.Name];
            }
        }

        public GraphicsOptions GraphicsOptions
        {
            get
            {
                return viewport.Manager.GraphicsOptions;
            }
        }

        public event EventHandler WorkUnitStarted;
        public event EventHandler WorkUnitLoaded;
        public event EventHandler WorkUnitCompleted;
        public event EventHandler WorkUnitCancelled;
        public event EventHandler WorkUnitFailed;
        public event EventHandler WorkUnitAborted;

        public event EventHandler WorkUnitUpdated;

        public GraphicWorkUnit(ViewportEyeshot viewport)
        {
            this.viewport = viewport;
            worker = null;
            doWorkEventArgs = null;
            work = false;
            isRunning = false;
            isAborting = false;
            multiThreading = new MultiThreading(viewport);
            data = null;
            model = null;
            exception = null;
            processName = string.Empty;
            pgbCurrent = 0;
            pgbTotal = 0;
            pgbText = string.Empty;
        }

        /// <summary>
        /// Only drops references and does not unsubscribe events; because viewport becomes null,
        /// Work and the viewport-based properties can't be used afterwards.
        /// </summary>
        public void Dispose()
        {
            viewport = null;
            data = null;
            model = null;
            exception = null;
            worker = null;
            processName = null;
            multiThreading = null;
            doWorkEventArgs = null;
        }

        public virtual bool WorkAsync(GraphicsData data, bool force = false)
        {
            return Work(data, true, force);
        }

        public virtual bool WorkSync(GraphicsData data, bool force = false)
        {
            return Work(data, false, force);
        }

        public virtual bool Work(GraphicsData data, bool isAsync = false, bool force = false)
        {
            // Example: with isRunning false and a different data instance, HasDataChanged is true,
            // so the work starts; passing the stored instance again without force returns false
            // and nothing runs.
            if ((!isRunning) && (data != null) && (force | HasDataChanged(data)))
            {
                OnStarted();
                if (force == false)
                {
                    viewport.ClearViewport(true);
                }
                else
                {
                    viewport.ClearViewport(true);
                }
                this.data = data;
                // Drops the previous model so it is not read as the result of the new data.
                model = null;
                work = true;
                // isAsync picks the viewport's StartWork; otherwise it calls the viewport's
                // DoWork.
                if (isAsync == true)
                {
                    viewport.StartWork(this);
                }
                else
                {
                    viewport.DoWork(this);
                }
                return true;
            }
            return false;
        }

        public virtual bool IsCanceled()
        {
            // Consumes an abort request: the flag is reset here, so a later check returns false
            // unless Abort is called again.
            if ((base.Cancelled(worker, doWorkEventArgs)) || (isAborting))
            {
                isAborting = false;
                return true;
            }
            return false;
        }

        public virtual bool HasDataChanged(GraphicsData data)
        {
            // Example: stored null and new non-null gives true; both null falls through to the
            // comparison and gives false; otherwise the two are compared with the != operator.
            if (this.data == null || data == null)
            {
                if ((this.data != null) || (data != null))
                {
                    return true;
                }
            }
            return this.data != data;
        }

        /// <summary>
        /// Hook for subclasses; DoWork calls it first and raises WorkUnitLoaded only if no
        /// cancellation is seen afterwards.
        /// </summary>
        public virtual void RunLoading()
        {

        }

        /// <summary>
        /// Hook for subclasses, called after WorkUnitLoaded; long loops can call UpdateProgressBar
        /// and stop when it returns false.
        /// </summary>
        public virtual void RunModelling()
        {

        }

        public virtual void UpdateViewport()
        {
            OnUpdated();
        }

        /// <summary>
        /// Resets progress and the worker references and creates a fresh MultiThreading. With
        /// clearData false, the stored data survives, so calling Work again with that same instance
        /// does nothing unless forced.
        /// </summary>
        public virtual void Clear(bool clearData = false)
        {
            isAborting = false;
            pgbCurrent = 0;
            pgbTotal = 0;
            pgbText = string.Empty;
            worker = null;
            doWorkEventArgs = null;
            multiThreading = new MultiThreading(viewport);
            if (clearData == true)
            {
                data = null;
                model = null;
                exception = null;
            }
            work = false;
            isRunning = false;
        }

        /// <summary>
        /// Only raises the flag; running work stops at its next IsCanceled check, either between
        /// steps or during a progress refresh.
        /// </summary>
        public virtual void Abort()
        {
            isAborting = true;
        }

        public virtual void OnStarted()
        {
            if (WorkUnitStarted != null)
            {
                WorkUnitStarted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called from DoWork, so handlers run on the thread executing the work, not necessarily
        /// the UI thread.
        /// </summary>
        public virtual void OnLoaded()
        {
            if (WorkUnitLoaded != null)
            {
                WorkUnitLoaded(this, new EventArgs());
            }
        }

        public virtual void OnCompleted()
        {
            if (WorkUnitCompleted != null)
            {
                WorkUnitCompleted(this, new EventArgs());
            }
        }

        public virtual void OnAborted()
        {
            if (WorkUnitAborted != null)
            {
                WorkUnitAborted(this, new EventArgs());
            }
        }

        public virtual void OnCancelled()
        {
            if (WorkUnitCancelled != null)
            {
                WorkUnitCancelled(this, new EventArgs());
            }
        }

        public virtual void OnFailed()
        {
            if (WorkUnitFailed != null)
            {
                WorkUnitFailed(this, new EventArgs());
            }
        }

        public virtual void OnUpdated()
        {
            if (WorkUnitUpdated != null)
            {
                WorkUnitUpdated(this, new EventArgs());
            }
        }

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // Only an unnamed thread is named and registered, because a thread's Name can be
                // set just once; any failure here is swallowed so the work still runs.
                if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
                {
                    Thread.CurrentThread.Name = processName;
                    Base.Threading.ThreadPool.AddThread(Thread.CurrentThread, Base.Enums.ThreadType.Thread);
                }
            }
            catch
            {

            }
            try
            {
                if (work == true)
                {
                    isRunning = true;
                    // Makes formatting and parsing on this thread follow the application's
                    // culture.
                    System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
                    exception = null;
                    this.doWorkEventArgs = doWorkEventArgs;
                    this.worker = worker;
                    InitializeProgressBar();
                    SetProgressBarText(Traduction.TradWord("Début du traitement"));
                    RefreshProgressBar();
                    // Cancellation checkpoints: returning early skips the remaining steps and the
                    // closing progress text.
                    if (IsCanceled() == true)
                    {
                        return;
                    }
                    RunLoading();
                    if (IsCanceled() == true)
                    {
                        return;
                    }
                    OnLoaded();
                    RunModelling();
                    if (IsCanceled() == true)
                    {
                        return;
                    }
                    SetProgressBarText(Traduction.TradWord("Fin du traitement"));
                    RefreshProgressBar();
                }
                return;
            }
            catch (Exception exc)
            {
                // The exception is kept, not rethrown; WorkCompleted then raises WorkUnitFailed.
                exception = exc;
            }
            finally
            {
                // Unregisters the thread only if it carries this unit's name, matching the
                // registration above.
                if (Thread.CurrentThread.Name == processName)
                {
                    Base.Threading.ThreadPool.RemoveThread(Thread.CurrentThread);
                }
            }
        }

        public override void WorkCompleted(object sender)
        {
            base.WorkCompleted(sender);
            isRunning = false;
            // Abort takes priority over failure: with isAborting set and an exception stored, only
            // WorkUnitAborted is raised.
            if ((isAborting == false) && (exception == null))
            {
                OnCompleted();
            }
            else
            {
                if (isAborting == true)
                {
                    isAborting = false;
                    OnAborted();
                }
                else
                {
                    OnFailed();
                }
            }
            return;
        }

        public override void WorkCancelled(object sender)
        {
            base.WorkCancelled(sender);
            isRunning = false;
            OnCancelled();
        }

        public override void WorkFailed(object sender)
        {
            base.WorkFailed(sender);
            isRunning = false;
            OnFailed();
        }

        protected void InitializeProgressBar()
        {
            pgbCurrent = 0;
            pgbTotal = 0;
            SetProgressBarText(string.Empty);
        }

        /// <summary>
        /// Keeps pgbCurrent, so a new total continues counting from the current step.
        /// </summary>
        protected void InitializeProgressBar(int total)
        {
            pgbTotal = total;
            SetProgressBarText(string.Empty);
        }

        protected void InitializeProgressBar(int total, string text)
        {
            InitializeProgressBar(total);
            SetProgressBarText(text);
        }

        protected void SetProgressBarText(string text)
        {
            pgbText = text;
        }

        /// <summary>
        /// Counts one step and refreshes; false means the caller should stop.
        /// </summary>
        protected bool UpdateProgressBar()
        {
            pgbCurrent++;
            return RefreshProgressBar();
        }

        protected bool RefreshProgressBar()
        {
            try
            {
                if ((worker != null) && (viewport != null))
                {
                    // Example: total 10 and current 0 sends nothing until the first
                    // UpdateProgressBar; total 0 and current 0 sends the text alone; total 0 with
                    // current 3 is not sent.
                    if (((pgbTotal > 0) && (pgbCurrent > 0)) || ((pgbTotal == 0) && (pgbCurrent == 0)))
                    {
                        if (!base.UpdateProgressAndCheckCancelled(pgbCurrent, pgbTotal, pgbText, worker, doWorkEventArgs, false))
                        {
                            return false;
                        }
                        // Even if the base call does not ask to stop, an Abort request still
                        // returns false.
                        return !IsCanceled();
                    }
                }
            }
            catch
            {

            }
            // Reached when no report was sent or the report threw; the result still reflects a
            // pending cancellation or abort.
            return !IsCanceled();
        }

        /// <summary>
        /// Exposes the base class's measured execution time only through the interface.
        /// </summary>
        long IGraphicWorkUnit.ExecutionTime
        {
            get
            {
                return base.ExecutionTime;
            }
        }
    }
}
