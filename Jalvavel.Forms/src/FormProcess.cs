/*
 * Shows a progress dialog for one IApplicationProcess and runs it on the form's background worker.
 * The constructor copies the process settings onto the form and subscribes to all its events. The
 * process's initializing, starting, progress, completion, cancel and abort events are turned into
 * ReportProgress calls and button state changes, and its log events are turned into log lines. The
 * form's Cancel button asks the process to stop. Dispose unsubscribes the same handlers and
 * disposes the process when the form owns it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Threading;
using Jalvavel.Processes;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using Core = ValvoNia;
using Thread = System.Threading.Thread;

namespace Jalvavel.Forms
{
    public class FormProcess : BackGroundWorkerForm
    {
        private IApplicationProcess ApplicationProcess;
        private Boolean DisposeProcess = true;
        /// <summary>
        /// Last percent forwarded to ReportProgress, so repeated progress events with the same
        /// value can be dropped.
        /// </summary>
        private int lastPercet;

        #region C-D'tors

        public FormProcess(IApplicationProcess process, bool logMode = false, Boolean disposeProcess = true, bool isMainForm = false, bool isMinimize = false)
            : base(logMode, isMainForm, isMinimize)
        {
            if (process == null) throw new ArgumentNullException("process");

            ApplicationProcess = process;

            // The Cancel button only takes effect when the process declares it can be cancelled.
            WorkerSupportsCancellation = ApplicationProcess.CanCancel;
            this.DisposeProcess = disposeProcess;

            this.Text = ApplicationProcess.Text;

            // A process that closes the form itself at the end needs no OK button.
            Form.btnOk.Visible = !ApplicationProcess.CloseOnEnd;

            WorkerReportsProgress = true;
            WaitingTime = 0;

            TradStatusText = ApplicationProcess.TradStatus;
            // The handlers are attached before LogEnabled is copied, so log events already go
            // through OnLogged.
            RegisterProcessEvents();
            LogEnabled = ApplicationProcess.LogEnabled;
        }

        #endregion

        #region M'thodes prives

        private void OnStarted(object sender, StartedEventArgs e)
        {
            ReportProgress(-1, e.StatusText);
            // Resetting to 0 keeps a new run from dropping its first progress value. Without it, a
            // previous run that stopped at 50 would swallow the next 50.
            this.lastPercet = 0;

            if (!ApplicationProcess.CloseOnEnd)
            {
                Form.btnCancel.Enabled = true;
                Form.btnOk.Enabled = false;
            }
        }

        private void OnCompleted(object sender, CompletedEventArgs e)
        {
            ReportProgress(100, e.StatusText);
        }

        private void OnCancelled(object sender, CancelledEventArgs e)
        {
            // Records the cancellation as the form's last exception, which OnRunWorkerCompleted
            // then checks.
            this.lastException = new UserCanceledOperationException();
            try
            {
                // Failures from the thread registry are ignored so they can't hide the cancel
                // status report that follows.
                ThreadPool.RemoveThread(Thread.CurrentThread);
            }
            catch
            {
            }
            // The status is shown with the Paused bar colour rather than as a percent.
            ReportProgress(-1, new BackgroundWorkerUserState(e.StatusText, false, DevComponents.DotNetBar.eProgressBarItemColor.Paused));
        }

        private void OnAborted(object sender, AbortedEventArgs e)
        {
            this.lastException = e.Exception;
            try
            {
                ThreadPool.RemoveThread(Thread.CurrentThread);
            }
            catch
            {
            }
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only changed percents pass unless ForceUpdate is set. With lastPercet 40, a second
            // 40 is dropped, while 41, or 40 with ForceUpdate, is reported.
            if (e.Percent != this.lastPercet || e.ForceUpdate)
            {
                this.lastPercet = e.Percent;
                ReportProgress(lastPercet, e.StatusText);
            }
        }

        private void OnInitializing(object sender, InitializingEventArgs e)
        {
            ReportProgress(-1, e.StatusText);
        }

        private void OnInitialized(object sender, InitializedEventArgs e)
        {
            ReportProgress(0, e.StatusText);
        }

        private void OnLogged(object sender, LogEventArgs e)
        {
            // Error, Warning and Success entries use the first non-empty source: Value, then
            // Message, then the exception message. For example, Warning with Message "x" and Value
            // "y" gives "WARNING: x, Value: y". If all three are empty nothing is logged. Debug
            // entries log the raw message, and other types are ignored.
            switch (e.Type)
            {
                case LogEventType.Error:
                case LogEventType.Warning:
                case LogEventType.Success:
                    {
                        if (!string.IsNullOrEmpty(e.Value))
                        {
                            this.AddLogMessage(e.Type.ToString().ToUpperInvariant() + ": " + e.Message + ", Value: " + e.Value + "");
                            return;
                        }
                        else if (!string.IsNullOrEmpty(e.Message))
                        {
                            this.AddLogMessage(e.Type.ToString().ToUpperInvariant() + ": " + e.Message);
                            return;
                        }
                        else if (e.Exception != null)
                        {
                            this.AddLogMessage(e.Type.ToString().ToUpperInvariant() + ": " + e.Exception.Message);
                            return;
                        }
                    }
                    break;
                case LogEventType.Debug:
                    this.AddLogMessage(e.Message);
                    break;
            }
        }

        private void OnWorking(object sender, WorkingEventArgs e)
        {
            ReportProgress(ApplicationProcess.Percent, e.StatusText);
        }

        private void OnInvokeMethod(object sender, InvokeMethodEventArgs e)
        {
            // Hands the process's delegate to the form's InvokMethod helper instead of calling it
            // on the worker thread.
            this.InvokMethod(() =>
                {
                    e.MethodInvoker.Invoke();
                });
        }

        private void OnDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                try
                {
                    // Registers the worker thread as a background thread for the length of the
                    // run. Registry errors are swallowed so they never stop the process from
                    // running.
                    ThreadPool.AddThread(Thread.CurrentThread, Core.Base.Enums.ThreadType.Background);
                }
                catch
                {
                }

                if (e.Argument == null)
                {
                    // Whatever Run returns becomes the worker's result, which reaches
                    // OnRunWorkerCompleted.
                    e.Result = ApplicationProcess.Run(null);
                }
                else
                {
                    e.Result = ApplicationProcess.Run(e.Argument);
                }
            }
            finally
            {
                try
                {
                    // Unregistering sits in finally so the thread is removed even when Run throws.
                    ThreadPool.RemoveThread(Thread.CurrentThread);
                }
                catch
                {
                }
            }
        }

        private void OnCancelPendingRequested(object e, EventArgs m)
        {
            // Blocks until the process reports it is no longer busy. DoEvents keeps the form
            // pumping messages meanwhile, so UI updates from the process can still be handled.
            ApplicationProcess.CancelProcess();

            while (ApplicationProcess != null && ApplicationProcess.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void RegisterProcessEvents()
        {
            DoWork += new System.ComponentModel.DoWorkEventHandler(OnDoWork);

            ApplicationProcess.Initializing += new InitializingEventHandler(OnInitializing);
            ApplicationProcess.Started += new StartedEventHandler(OnStarted);
            ApplicationProcess.Working += new WorkingEventHandler(OnWorking);
            ApplicationProcess.Initialized += new InitializedEventHandler(OnInitialized);
            ApplicationProcess.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
            ApplicationProcess.Cancelled += new CancelledEventHandler(OnCancelled);
            ApplicationProcess.Completed += new CompletedEventHandler(OnCompleted);
            ApplicationProcess.Aborted += new AbortedEventHandler(OnAborted);
            ApplicationProcess.Log += new LogEventHandler(OnLogged);
            ApplicationProcess.InvokeMethod += new InvokeMethodEventHandler(OnInvokeMethod);

            // CanceledAction comes from the base form. It links the Cancel button to the process's
            // own cancel.
            this.CanceledAction += new EventHandler(this.OnCancelPendingRequested);
        }

        private void UnRegisterProcessEvents()
        {
            // Removes exactly the handlers that RegisterProcessEvents attached, so the process no
            // longer calls into a disposed form.
            DoWork -= new System.ComponentModel.DoWorkEventHandler(OnDoWork);

            ApplicationProcess.Started -= new StartedEventHandler(OnStarted);
            ApplicationProcess.Aborted -= new AbortedEventHandler(OnAborted);
            ApplicationProcess.Working -= new WorkingEventHandler(OnWorking);
            ApplicationProcess.InvokeMethod -= new InvokeMethodEventHandler(OnInvokeMethod);

            ApplicationProcess.Initializing -= new InitializingEventHandler(OnInitializing);
            ApplicationProcess.Log -= new LogEventHandler(OnLogged);
            ApplicationProcess.Initialized -= new InitializedEventHandler(OnInitialized);
            ApplicationProcess.Cancelled -= new CancelledEventHandler(OnCancelled);
            ApplicationProcess.Completed -= new CompletedEventHandler(OnCompleted);
            ApplicationProcess.ProgressChanged -= new ProgressChangedEventHandler(OnProgressChanged);

            this.CanceledAction -= new EventHandler(this.OnCancelPendingRequested);
        }

        #endregion

        #region IFormBackGroundWorker-mplementierung

        protected override void OnRunWorkerCompleted(System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The form stays open only when it is not set to close at the end and no exception or
            // cancel was recorded. In every other case the base handler takes over.
            if (ApplicationProcess.CloseOnEnd == false && lastException == null)
            {
                this.Form.btnCancel.Enabled = false;
            }
            else
            {
                base.OnRunWorkerCompleted(e);
                return;
            }

            this.Form.barStatus.Refresh();
            this.Form.SetProgressFinished();
            this.Form.btnOk.Enabled = true;
            this.Form.btnCancel.Visible = false;

            // The log button is offered only when some log text was collected.
            this.Form.btnLog.Visible = !string.IsNullOrEmpty(Form.LogText);

            if (formBackGroundWorker != null && (e.Error != null || e.Cancelled))
            {
                // After an error or a cancel, the worker's error replaces the stored exception. A
                // cancel without an error stores null.
                this.lastException = e.Error;
            }
        }

        protected override void FormBackGroundWorkerValidatedAction(object sender, EventArgs e)
        {
            Close(DialogResult.OK);
        }

        protected override void FormBackGroundWorkerShowLogAction(object sender, EventArgs e)
        {
            this.Form.SetShowLog(true);
        }

        protected override void FormBackGroundWorkerCanceledAction(Object sender, EventArgs e)
        {
            this.OnCancelled();

            // Disabling the button before CancelAsync keeps a second click from asking again while
            // cancelling is in progress.
            this.formBackGroundWorker.btnCancel.Enabled = false;

            this.CancelAsync();
        }


        #endregion

        protected override void Dispose(Boolean disposing)
        {
            this.UnRegisterProcessEvents();

            // The process is disposed only when the caller handed over ownership through
            // disposeProcess.
            if (DisposeProcess && ApplicationProcess != null)
            {
                ApplicationProcess.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
