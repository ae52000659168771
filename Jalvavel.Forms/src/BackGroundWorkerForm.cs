/*
 * Wraps a BackgroundWorker so that each run is shown in a FormBackGroundWorker window that this
 * class creates, configures and closes. RunWorkerAsync(object) blocks the caller in one of two
 * ways. It can show the window first and start the worker from the window's Shown handler. Or it
 * can start the worker, wait up to WaitingTime ms, and only then open the window modally if work
 * remains. Progress reports drive the window's bar and status text, while completion stores the
 * result and the exception in shared fields and closes the window. RunWorkerAsync then rethrows
 * the stored exception or returns the result, and an optional log mode keeps the window open until
 * the user validates.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms
{
    /// <inheritdoc cref="IBackGroundWorkerForm" />
    /// <inheritdoc cref="BackgroundWorker" />
    /// <inheritdoc cref="IMethodInvoker" />
    public partial class BackGroundWorkerForm: BackgroundWorker, IBackGroundWorkerForm, IMethodInvoker
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor. It decides whether the window runs as the application's
        /// message loop through Application.Run and is closed with Close, or is shown modally and
        /// closed by setting DialogResult.
        /// </summary>
        private bool isMainForm;
        /// <summary>
        /// Every display property delegates to this window. Dispose sets it to null, so members
        /// that dereference it without a null check throw NullReferenceException after disposal.
        /// </summary>
        protected FormBackGroundWorker formBackGroundWorker;
        /// <summary>
        /// Cleared at the start of each run. Completion sets it from e.Error, and Cancel sets it to
        /// a UserCanceledOperationException. RunWorkerAsync rethrows it unless it is that cancel
        /// type.
        /// </summary>
        protected Exception lastException;
        /// <summary>
        /// Exposed through Invoker and used by InvokMethod. It is bound to the window only when the
        /// window is the main form; otherwise it is created without a control.
        /// </summary>
        protected MultiThreading parentInvoker;
        /// <summary>
        /// Always bound to the window, unlike parentInvoker.
        /// </summary>
        protected MultiThreading formInvoker;
        /// <summary>
        /// Opened by the show-log action. EndLogMode passes the window a flag saying whether this
        /// path is non-empty.
        /// </summary>
        protected string logFilePath;
        /// <summary>
        /// Kept from RunWorkerAsync so that FormBackGroundWorkerShown can start the worker later
        /// with the same argument.
        /// </summary>
        protected object argument;
        /// <summary>
        /// Result of the last run, or null when that run was cancelled or failed.
        /// </summary>
        private object result;
        /// <summary>
        /// Milliseconds that RunWorkerAsync lets the worker run before it opens the window. Zero or
        /// less shows the window first instead.
        /// </summary>
        protected int waitingTime = 50;
        /// <summary>
        /// When false, completion leaves the window open in its end-of-log state, and closing
        /// happens only from FormBackGroundWorkerValidatedAction.
        /// </summary>
        protected bool logModeAutoClose = true;

        #endregion

        #region CustomEvent

        /// <inheritdoc cref="IBackGroundWorkerForm.ButtonCustomClick" />
        public event EventHandler ButtonCustomClick;

        /// <inheritdoc cref="IBackGroundWorkerForm.CanceledAction" />
        public event EventHandler CanceledAction;

        /// <inheritdoc cref="IBackGroundWorkerForm.ValidatedAction" />
        public event EventHandler ValidatedAction;

        #endregion

        #region CustomProperty

        /// <inheritdoc cref="IBackGroundWorkerForm.ButtomCustomVisible" />
        [Browsable(true)]
        [Category("Quillon-Works")]
        [Description("Permet de rendre visible ou non le bouton personnalisable.")]
        [DefaultValue(false)]
        public bool ButtomCustomVisible
        {
            get => formBackGroundWorker.ButtomCustomVisible;
            set => formBackGroundWorker.ButtomCustomVisible = value;
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.ButtomCustomText" />
        [Browsable(true)]
        [Category("Quillon-Works")]
        [Description("Texte du bouton personnalisable.")]
        [DefaultValue("")]
        public string ButtomCustomText
        {
            get => formBackGroundWorker.ButtomCustomText;
            set => formBackGroundWorker.ButtomCustomText = value;
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.ButtomCustomIcon" />
        [Browsable(true)]
        [Category("Quillon-Works")]
        [Description("Icone du bouton personnalisable.")]
        [DefaultValue(null)]
        public System.Drawing.Icon ButtomCustomIcon
        {
            get => formBackGroundWorker.ButtomCustomIcon;
            set => formBackGroundWorker.ButtomCustomIcon = value;
        }

        #endregion

        #region Properties

        /// <inheritdoc cref="IBackGroundWorkerForm.Control" />
        public Control Control
        {
            get { return Form; }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.Form" />
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormBackGroundWorker Form
        {
            get { return formBackGroundWorker; }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.Text" />
        public string Text
        {
            get => formBackGroundWorker.TitleText;
            set => formBackGroundWorker.TitleText = value;
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.TradStatusText" />
        public bool TradStatusText
        {
            get => formBackGroundWorker.TradStatusText;
            set => formBackGroundWorker.TradStatusText = value;
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.TradText" />
        public bool TradText
        {
            get => formBackGroundWorker.TradText;
            set => formBackGroundWorker.TradText = value;
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.LogEnabled" />
        public bool LogEnabled
        {
            get => formBackGroundWorker.LogEnabled;
            set => formBackGroundWorker.LogEnabled = value;
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.LogModeAutoClose" />
        public bool LogModeAutoClose
        {
            get { return logModeAutoClose; }
            set { logModeAutoClose = value; }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.LogFilePath" />
        public string LogFilePath
        {
            get { return logFilePath; }
            set { logFilePath = value; }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.WaitingTime" />
        [Category("Quillon-Works")]
        [Description("Temps d'attente entre le lancement du traitement et l'ouverture du formulaire.")]
        [Browsable(true)]
        [DefaultValue(500)]
        public int WaitingTime
        {
            get { return waitingTime; }
            // A negative value throws ArgumentOutOfRangeException. Assigning the current value
            // returns without any check.
            set
            {
                if (waitingTime != value)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException();
                    waitingTime = value;
                }
            }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.LastException" />
        public Exception LastException
        {
            get { return lastException; }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.IsMainForm" />
        public bool IsMainForm
        {
            get { return isMainForm; }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.Invoker" />
        public MultiThreading Invoker
        {
            get { return parentInvoker; }
        }

        #endregion

        #region Contructors

        /// <inheritdoc cref="ActionWorker(bool, bool)" />
        /// <param name="logMode">
        /// <para><inheritdoc cref="ValvoNia.UI.ActionWorker.LogMode" path="/summary"/></para>
        /// <para><inheritdoc cref="ValvoNia.UI.ActionWorker.LogMode" path="/value"/></para>
        /// </param>
        /// <param name="isMainForm">
        /// <para><inheritdoc cref="ValvoNia.UI.ActionWorker.IsMainForm" path="/summary"/></para>
        /// <para><inheritdoc cref="ValvoNia.UI.ActionWorker.IsMainForm" path="/value"/></para>
        /// </param>
        /// <param name="isMinimize">
        /// <para><inheritdoc cref="ValvoNia.UI.ActionWorker.IsMinimize" path="/summary"/></para>
        /// <para><inheritdoc cref="ValvoNia.UI.ActionWorker.IsMinimize" path="/value"/></para>
        /// </param>
        public BackGroundWorkerForm(bool logMode = false, bool isMainForm = false, bool isMinimize = false)
        {
            Log.WriteLog( LogEventType.Information, "Async.ConstructorLoading");

            this.isMainForm = isMainForm;
            formBackGroundWorker = new FormBackGroundWorker( isMainForm );
            // Enabled here, so RunWorkerAsync picks the standard bar rather than the marquee
            // unless a caller turns progress reporting off before the run.
            WorkerReportsProgress = true;
            // Only the main-form window appears in the taskbar.
            formBackGroundWorker.ShowInTaskbar = isMainForm;

            if (isMinimize)
                formBackGroundWorker.WindowState = FormWindowState.Minimized;

            // The parent invoker marshals to the window only when that window owns the message
            // loop.
            if (isMainForm)
                parentInvoker = new MultiThreading(Form);
            else
                parentInvoker = new MultiThreading();

            formInvoker = new MultiThreading(Form);

            // Auto-close is disabled only for an unminimized main form. For example, isMainForm
            // true and isMinimize false gives autoClose false, which forces WaitingTime to 0, so
            // the window is shown before the worker starts.
            if (logMode)
                StartLogMode(!isMainForm || isMinimize);

            // Routes the window's cancel, show-log, custom-button and validate events to this
            // worker, which re-raises them or reacts to them.
            formBackGroundWorker.CanceledAction += FormBackGroundWorkerCanceledAction;
            formBackGroundWorker.ShowLogAction += FormBackGroundWorkerShowLogAction;
            formBackGroundWorker.ButtonCustomClick += (a, b) => OnButtonCustomClick();
            formBackGroundWorker.ValidatedAction += FormBackGroundWorkerValidatedAction;
        }

        /// <inheritdoc cref="BackGroundWorkerForm()" />
        /// <param name="container">Conteneur du composant</param>
        public BackGroundWorkerForm(IContainer container)
            : this()
        {
            // Registering with the container means that disposing the container disposes this
            // worker and, through Dispose, its window.
            container.Add(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Permet de produire l'évennement <see cref="ButtonCustomClick"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S4275:Getters and setters should access the expected fields", Justification = "<En attente>")]
        protected virtual void OnButtonCustomClick()
        {
            if (ButtonCustomClick != null)
                ButtonCustomClick(this, new EventArgs());
        }

        /// <inheritdoc />
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Runs on the worker thread, so the culture set here applies to the DoWork handlers
            // that base.OnDoWork raises.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            base.OnDoWork(e);
        }

        /// <inheritdoc />
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            // A cancelled or failed run yields null instead of reading e.Result.
            if (e.Cancelled || e.Error != null)
                result = null;
            else
                result = e.Result;

            if (formBackGroundWorker != null)
            {
                // An error from the worker always replaces the stored exception; otherwise an
                // earlier one is kept. For example, Cancel sets lastException and the worker then
                // ends cleanly: e.Error is null and lastException is not, so it stays, and the
                // window closes with Cancel.
                if (e.Error != null || lastException == null)
                    lastException = e.Error;

                // RunWorkerCompleted handlers run before the window is closed, so they can still
                // use it.
                base.OnRunWorkerCompleted(e);

                // The window stays open after EndLogMode, and the result is decided later when the
                // user validates.
                if (!logModeAutoClose)
                {
                    EndLogMode();
                    return;
                }

                // DialogResult.OK requires all three: no worker error, no cancellation, and no
                // stored exception.
                if (e.Error == null && !e.Cancelled && lastException == null)
                {
                    Close(DialogResult.OK);
                    return;
                }

                Close(DialogResult.Cancel);
            }
            else
                base.OnRunWorkerCompleted(e);
        }

        /// <inheritdoc />
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            base.OnProgressChanged(e);

            // Once cancellation has been requested, every report shows a marquee with the
            // cancel-in-progress status, and its percentage and user state are ignored.
            if (CancellationPending)
            {
                formBackGroundWorker.ProgressType = eProgressItemType.Marquee;
                // TradStatusText true passes the raw key "Async.CancelInProgress" to the window;
                // false passes the result of Traduction.TradWord for that key.
                formBackGroundWorker.StatusText = TradStatusText ? "Async.CancelInProgress" : Traduction.TradWord("Async.CancelInProgress");

                return;
            }

            // Negative percentages switch to the marquee. For example, ReportProgress(-1), sent by
            // the cancel and validate handlers, shows an indeterminate bar.
            if (e.ProgressPercentage < 0)
                formBackGroundWorker.ProgressType = eProgressItemType.Marquee;
            else
            {
                formBackGroundWorker.ProgressType = eProgressItemType.Standard;
                formBackGroundWorker.PercentageValue = e.ProgressPercentage;
            }

            // A string becomes the status text, and a BackgroundWorkerUserState is handed whole to
            // the window. Any other user state, including null, leaves the status unchanged.
            if (e.UserState is string)
                formBackGroundWorker.StatusText = e.UserState.ToString();
            else if (e.UserState is BackgroundWorkerUserState)
            {
                BackgroundWorkerUserState es = (BackgroundWorkerUserState)e.UserState;
                formBackGroundWorker.StatusObject = es;
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // The null check skips the window on a second Dispose. Setting the field to null is
            // what sends OnRunWorkerCompleted, StartLogMode and EndLogMode down their no-window
            // paths.
            if (formBackGroundWorker != null)
            {
                formBackGroundWorker.CanceledAction -= FormBackGroundWorkerCanceledAction;
                formBackGroundWorker.Dispose();
                formBackGroundWorker.ShowLogAction -= FormBackGroundWorkerShowLogAction;
                formBackGroundWorker.ValidatedAction -= FormBackGroundWorkerValidatedAction;
                formBackGroundWorker = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Permet de produire l'évennement <see cref="CanceledAction"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S4275:Getters and setters should access the expected fields", Justification = "<En attente>")]
        protected virtual void FormBackGroundWorkerCanceledAction(object sender, EventArgs e)
        {
            // Raises CanceledAction before requesting cancellation, then disables the cancel
            // button so it cannot be used twice.
            OnCancelled();

            CancelAsync();
            formBackGroundWorker.btnCancel.Enabled = false;

            // While the worker runs, ReportProgress(-1) reaches OnProgressChanged, which sees
            // CancellationPending and shows the cancelling status; the window closes later from
            // completion. If the worker has already finished, the window closes now.
            // ReportProgress throws InvalidOperationException if WorkerReportsProgress has been
            // turned off.
            if (IsBusy)
                ReportProgress(-1);
            else
                Close(DialogResult.Cancel);
        }

        /// <summary>
        /// Permet de produire l'évennement <see cref="CanceledAction"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S4275:Getters and setters should access the expected fields", Justification = "<En attente>")]
        protected void OnCancelled()
        {
            if (CanceledAction != null)
                CanceledAction(this, new EventArgs());
        }

        /// <summary>
        /// Permet de produire l'évennement <see cref="ValidatedAction"/>.
        /// </summary>
        // ReSharper disable once RedundantNameQualifier
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S4275:Getters and setters should access the expected fields", Justification = "<En attente>")]
        protected virtual void FormBackGroundWorkerValidatedAction(object sender, EventArgs e)
        {
            // With auto-close off, validation closes the window with OK or Cancel depending on
            // whether an exception was stored. With auto-close on, the bar switches to marquee and
            // ValidatedAction is raised without closing the window here.
            if (!logModeAutoClose)
            {
                if (lastException == null)
                    Close(DialogResult.OK);
                else
                    Close(DialogResult.Cancel);
            }
            else
            {
                ReportProgress(-1);

                if (ValidatedAction != null)
                    ValidatedAction(this, new EventArgs());
            }
        }

        /// <summary>
        /// Permet de produire que l'affichage des logs.
        /// </summary>
        protected virtual void FormBackGroundWorkerShowLogAction(object sender, EventArgs e)
        {
            // An empty path or a file that does not exist on disk does nothing; otherwise a
            // process is started on the log file path.
            if (!string.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath))
            {
                ProcessStartInfo ps = new ProcessStartInfo();
                ps.FileName = logFilePath;
                Process.Start(ps);
            }
        }

        /// <summary>
        /// Permet de produire l'évennement <see cref="Form.Shown"/>.
        /// </summary>
        protected virtual void FormBackGroundWorkerShown(object sender, EventArgs e)
        {
            Log.WriteLog( LogEventType.Information, $"Délai avant le décompte du décompte avant l'affichage de la fenetre d'avancement = { WaitingTime} ms");
            
            // For a main form, or with no delay, the worker is only started once the form has been
            // shown, so progress and log calls from the worker find a created window.
            if (isMainForm || WaitingTime == 0)
            {
                Log.WriteLog( LogEventType.Information, "Async.StartingWorker");

                // base is called explicitly because this class's own RunWorkerAsync(object) hides
                // the base method, and calling it here would re-enter the blocking path and show
                // the window again.
                base.RunWorkerAsync(argument);

                Log.WriteLog( LogEventType.Information, "Async.WorkerStarted");
            }
        }

        /// <summary>
        /// Permet de fermer le formulaire.
        /// </summary>
        /// <param name="dialogResult"></param>
        protected void Close(DialogResult dialogResult)
        {
            // For the main form, Close ends Application.Run. For a modal form, setting
            // DialogResult closes it and lets ShowDialog return.
            if (isMainForm)
            {
                formBackGroundWorker.Close();
            }
            else
                formBackGroundWorker.DialogResult = dialogResult;
        }

        #endregion

        #region Methods

        /// <inheritdoc cref="IBackGroundWorkerForm.RunWorkerAsync()" />
        public object RunWorkerAsync()
        {
            Log.WriteLog( LogEventType.Information, "Async.StartNewWorker");

            // Delegates to the blocking overload with a null argument.
            return RunWorkerAsync(null);
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.RunWorkerAsync(object)" />
        // ReSharper disable once RedundantNameQualifier
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S3267:Loops should be simplified with \"LINQ\" expressions", Justification = "<En attente>")]
        public object RunWorkerAsync(object argument)
        {
            // Reset for each run so an exception from a previous run is not rethrown by this one.
            lastException = null;
            this.argument = argument;

            if (WorkerReportsProgress)
                formBackGroundWorker.ProgressType = eProgressItemType.Standard;
            else
                formBackGroundWorker.ProgressType = eProgressItemType.Marquee;

            // Cancel support in the window follows WorkerSupportsCancellation as it stands at each
            // call.
            formBackGroundWorker.SupportsCancellation = WorkerSupportsCancellation;
            formBackGroundWorker.PercentageValue = 0;
            formBackGroundWorker.StatusText = string.Empty;

            // Show-first path, used for a main form or a delay of zero or less. The worker starts
            // from the Shown handler, once the window exists.
            if (isMainForm || waitingTime <= 0)
            {
                Log.WriteLog( LogEventType.Information, "Async.StartingProgressForm");

                // Subscribed only for this run and removed once the window loop returns, so a
                // later run does not start the worker from a stale handler.
                formBackGroundWorker.Shown += FormBackGroundWorkerShown;

                // Application.Run blocks until the window is closed; ShowDialog blocks until
                // DialogResult is set or the window is closed.
                if (isMainForm)
                    System.Windows.Forms.Application.Run(formBackGroundWorker);
                else
                {
                    Log.WriteLog( LogEventType.Information, "Async.ShowDialog");
                    formBackGroundWorker.ShowDialog();
                    Log.WriteLog( LogEventType.Information, "Async.CloseFormFromConstruct");
                }

                formBackGroundWorker.Shown -= FormBackGroundWorkerShown;
            }
            else
            {
                // Wait-first path: the worker starts at once, and the window appears only if the
                // worker outlasts waitingTime.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                base.RunWorkerAsync(argument);
                Log.WriteLog( LogEventType.Information, "Async.BeforeWaitingTime");

                // Pumps messages about every 100 ms while the worker is busy, for at most
                // waitingTime ms. For example, with the field's initial 50 ms the loop runs once,
                // sleeps 100 ms and exits, so a job that finishes quickly never shows a window.
                while (IsBusy && stopwatch.ElapsedMilliseconds < waitingTime)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }

                stopwatch.Stop();

                Log.WriteLog( LogEventType.Information, "Async.AfterWaitingTime");

                // The window is shown only if the worker is still busy after the wait; completion
                // then closes it through DialogResult.
                if (IsBusy)
                {
                    Log.WriteLog( LogEventType.Information, "Async.ShowDialog");

                    // The window's monitor is held for as long as the modal dialog is open.
                    lock (formBackGroundWorker)
                    {
                        formBackGroundWorker.ShowDialog();
                    }

                    Log.WriteLog( LogEventType.Information, "Async.CloseFormFromConstruct");
                }
            }

            if (formBackGroundWorker != null)
            {
                // After the window closes, text collected in log mode is shown once more in a
                // warning message box, provided the OK button is visible.
                if (formBackGroundWorker.LogEnabled)
                    if (formBackGroundWorker.btnOk.Visible)
                        if (!string.IsNullOrEmpty(formBackGroundWorker.LogText))
                            ElnoRa.MessageBox.Show(Traduction.TradWord("Async.LogStr"), "Async.LogTitle", SP_Message_Image.Warning, formBackGroundWorker.LogText);
            }

            // The stored exception is rethrown on the caller's thread. A
            // UserCanceledOperationException, as set by Cancel, is not thrown, and result is
            // returned as completion left it.
            if (lastException != null)
                if (!(lastException is UserCanceledOperationException))
                    throw lastException;

            return result;
        }

        /// <inheritdoc cref="ILogMethods.AddLogMessage(string)" />
        public void AddLogMessage(string message)
        {
            formBackGroundWorker.AppendLogText(message);
        }

        /// <inheritdoc cref="ILogMethods.AddLogMessage(Exception)" />
        public void AddLogMessage(Exception exception)
        {
            // Each exception adds one line: the translated "Error" word, a separator character,
            // then the message. The exception is also written to the application log, and inner
            // exceptions follow recursively, so a chain of three adds three lines, outermost
            // first.
            formBackGroundWorker.AppendLogText(Traduction.TradWord("Error") + Convert.ToChar(8797) + exception.Message);

            Log.WriteLog(exception);

            if (exception.InnerException != null)
                AddLogMessage(exception.InnerException);
        }

        /// <inheritdoc cref="ILogMethods.GetLogText" />
        public string GetLogText()
        {
            // Read through the window's invoke helper rather than from the control directly;
            // ClearLogText below clears the log the same way.
            return formBackGroundWorker.InvokeGetLogText();
        }

        /// <inheritdoc cref="ILogMethods.ClearLogText" />
        public void ClearLogText()
        {
            formBackGroundWorker.InvokeClearLogText();
        }

        /// <inheritdoc />
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            // Runs through the parent invoker, which targets the window only for a main form.
            parentInvoker.InvokeMethod(methodInvoker);
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.StartLogMode(bool)" />
        public void StartLogMode(bool autoClose = true)
        {
            // The auto-close flag is stored even when the window has been disposed; the window
            // changes below happen only while it exists.
            logModeAutoClose = autoClose;

            if (formBackGroundWorker != null)
            {
                LogEnabled = true;

                // Log layout: OK visible but disabled, log shown, show-log checkbox and label
                // hidden, window set to its maximum size.
                formBackGroundWorker.btnOk.Visible = true;
                formBackGroundWorker.btnOk.Enabled = false;
                formBackGroundWorker.SetShowLog(true);
                formBackGroundWorker.chbShowLog.Visible = false;
                formBackGroundWorker.lblShowLog.Visible = false;
                formBackGroundWorker.SetSizeInvoke(formBackGroundWorker.MaximumSize);

                // Without auto-close the window must be up before the worker starts, so the delay
                // is forced to 0. This only has effect if StartLogMode is called before
                // RunWorkerAsync.
                if (!logModeAutoClose)
                    WaitingTime = 0;
            }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.EndLogMode()" />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S2589:Boolean expressions should not be gratuitous", Justification = "<En attente>")]
        public void EndLogMode()
        {
            bool logFileExist = false;

            if (formBackGroundWorker != null)
            {
                // Only a non-empty path is required here; whether the file exists is checked
                // later, when the log is shown.
                logFileExist = !string.IsNullOrEmpty(logFilePath);
                formBackGroundWorker.EndLogMode(logFileExist);

                // Without auto-close, the bar is filled to 100 with a "Finish" status: the raw key
                // when TradStatusText is true, otherwise its translation.
                if (!logModeAutoClose)
                {
                    string value = null;

                    if (TradStatusText)
                        value = "Finish";
                    else
                        value = Traduction.TradWord("Finish");

                    formBackGroundWorker.SetProgressInvoke(eProgressItemType.Standard, 100, value);
                }
            }
        }

        /// <inheritdoc cref="IBackGroundWorkerForm.Cancel()" />
        public void Cancel()
        {
            // Marks the run as cancelled by the user without stopping the worker, and reports 100
            // to fill the bar. On completion the stored exception survives, the window closes with
            // Cancel, and RunWorkerAsync returns without throwing.
            lastException = new UserCanceledOperationException();
            ReportProgress(100);
        }

        /// <summary>
        /// Explicit interface members expose the base worker's CancellationPending and
        /// ReportProgress to callers that hold only IBackGroundWorkerForm.
        /// </summary>
        bool IBackGroundWorkerForm.CancellationPending => CancellationPending;

        void IBackGroundWorkerForm.ReportProgress(int percentProgress, object userState)
        {
            ReportProgress(percentProgress, userState);
        }

        #endregion
    }
}
