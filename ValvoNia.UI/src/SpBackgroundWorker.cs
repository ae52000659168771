using ValvoNia.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Threading;

namespace ValvoNia.UI
{
    /// <summary>
    /// Runs DoWork on a dedicated background thread and raises RunWorkerCompleted either posted to
    /// the context captured at start, or directly on the thread calling Join or CancelAsync.
    /// </summary>
    [ToolboxBitmap(typeof(SpBackgroundWorker), "SpBackgroundWorker.bmp")]
    [Description("Exécute une opération sur un thread séparé.")]
    [DefaultEvent("DoWork")]
    [HostProtection(SecurityAction.LinkDemand, SharedState = true)]
    public class SpBackgroundWorker : Component
    {
        //Attributes
        private Thread WorkerThread = null;
        private object WorkerArgument = null;
        private DoWorkEventArgs EventArgs = null;
        private bool m_IsBusy = false;
        private bool m_WorkerSupportsCancellation = false;
        private bool m_Join = false;
        private readonly object SyncJoin = new object();
        private RunWorkerCompletedEventArgs m_ComplitEventArgs = null;

        private AsyncOperation Asyncop = null;
        private readonly SendOrPostCallback CompletedCallBack = null;



        private delegate void AutoSetBusy(Boolean Val);
        private delegate void PostComplited(RunWorkerCompletedEventArgs e);

        #region Properties
        // Résume :
        //     Obtient une valeur qui indique si ValvoNia.UI.SpBackgroundWorker exécute une
        //     opération asynchrone.
        //
        // Retoure :
        //     true si l'opération est en cours d'exécution; sinon, false.
        //      False par défaut.
        [Browsable(false)]
        [Description("Obtient une valeur qui indique si ValvoNia.UI.SpBackgroundWorker exécute une opération asynchrone.")]
        public bool IsBusy
        {
            get { return this.m_IsBusy; }
        }
        // Résume :
        //     Obtient une valeur qui indique si l'application à demandé l'annulation d'une
        //     opération d'arrière-plan.
        //
        // Retoure :
        //     true si une demande d'annulation est en attente; sinon, false. Par défaut,
        //     la valeur est false.
        [Browsable(false)]
        [Description("Obtient une valeur qui indique si l'application à demandé l'annulation d'une opération d'arrière-plan.")]
        public bool CancellationPending
        {
            // Reads false before the first DoWork arguments exist. Afterwards it reflects the
            // Cancel flag shared with the handler.
            get { return this.EventArgs == null ? false : this.EventArgs.Cancel; }
        }
        public bool WorkerSupportsCancellation
        {
            get { return this.m_WorkerSupportsCancellation; }
            set { this.m_WorkerSupportsCancellation = value; }
        }
        #endregion

        #region Local Events

        // Résume :
        //     Se produit quand ValvoNia.UI.SpBackgroundWorker.RunWorkerAsync() est appelée.
        public event DoWorkEventHandler DoWork;

        /// <summary>
        /// Se produit quand l'opération d'arrière-plan est terminée, a été annulée ou à déclenché
        ///     une exception.
        /// </summary>
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        #endregion

        #region Constructeurs
        public SpBackgroundWorker() : this(null)
        { }
        //
        // Résume :
        //     Initialise une nouvelle instance de ValvoNia.UI.SpBackgroundWorker.
        //
        // Paramètres :
        //   container:
        //     Un élément de ValvoNia.UI.SpBackgroundWorker dans l'emplacement de l'utilisateur.
        public SpBackgroundWorker(IContainer container) : base()
        {
            // The callback is created once and reused by every posted completion.
            this.CompletedCallBack = new SendOrPostCallback(AutoPostCompleted);

            if (container != null)
                container.Add(this);
        }
        #endregion

        /// <summary>
        /// Déclenche l'événement DoWork.
        /// </summary>
        protected virtual void OnDoWork()
        {
            Exception Erreur = null;
            // The id is captured on entry so the finally block can tell whether it runs on the
            // worker thread.
            int Thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
            if (this.DoWork != null)
            {
                try
                {
                    this.EventArgs = new DoWorkEventArgs(this.WorkerArgument);
                    DoWork(this, EventArgs);
                    // When cancellation is not supported, a Cancel set by the handler is cleared,
                    // so the completed arguments report Cancelled as false.
                    if ((!this.WorkerSupportsCancellation) && (EventArgs.Cancel)) EventArgs.Cancel = false;
                    return;
                }
                catch (Exception e)
                {
                    Erreur = e;
                    return;
                }
                finally
                {
                    if (this.IsBusy)
                    {
                        if (this.WorkerThread != null)
                        {
                            // Only the worker thread's own run reports completion. CancelAsync
                            // clears m_IsBusy before aborting, so the check above skips this block
                            // after a cancel and completion is never raised twice.
                            if (Thread == this.WorkerThread.ManagedThreadId)
                            {
                                // Erreur is still null on success, and set by the catch before
                                // this finally runs, so Error reflects the DoWork outcome.
                                // While Join is waiting, nothing is posted. Join raises the event
                                // itself from m_ComplitEventArgs once the thread has ended.
                                RaiseCompleted(new RunWorkerCompletedEventArgs(this.EventArgs.Result, Erreur, EventArgs.Cancel));
                            }
                        }
                    }
                }
            }
            else if (this.IsBusy)
            {
                // Without a handler the run ends at once and reports an empty result.
                RaiseCompleted(new RunWorkerCompletedEventArgs(null, null, false));
            }
        }
        //
        // Résume :
        //     Déclenche l'événement RunWorkerCompleted.
        //
        // Paramètres :
        //   e:
        //     System.ComponentModel.RunWorkerCompletedEventArgs qui contient des données relatives
        //     à l'événement.
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (this.RunWorkerCompleted != null) RunWorkerCompleted(this, e);
        }

        //
        // Résume :
        //     Libère l'espace-mémoire occupé par ValvoNia.UI.SpBackgroundWorker.
        //
        // Paramètres :
        //   disposing:
        //     true pour libérer les ressources managées et non managées; false pour libérer
        //     uniquement les ressources non managées.
        protected override void Dispose(bool disposing)
        {
            // This goes through CancelAsync(true) only when WorkerSupportsCancellation is true;
            // otherwise the running task is left to end on its own.
            if (this.IsBusy && this.WorkerSupportsCancellation) this.CancelAsync();
            base.Dispose(disposing);
        }
        // Résume :
        //     Démarre l'exécution d'une opération d'arrière-plan.
        public void RunWorkerAsync()
        {
            RunWorkerAsync(null);
        }
        //
        // Résume :
        //     Démarre l'exécution d'une opération d'arrière-plan.
        //
        // Paramètres :
        //   argument:
        //     Paramètre pouvant être utilisé par l'opération d'arrière-plan.
        public void RunWorkerAsync(object argument)
        {
            // A call while a task is running is ignored, with no exception.
            if (!this.IsBusy)
            {
                // Reset so CancellationPending reads false until the new run creates its
                // arguments.
                this.EventArgs = null;
                // The AsyncOperation captures the current SynchronizationContext. A start from the
                // UI thread therefore makes the posted completion run back on that thread.
                this.Asyncop = AsyncOperationManager.CreateOperation(null);
                WorkerThread = new Thread(new ThreadStart(OnDoWork));
                // A background thread does not keep the process alive when the forms close.
                WorkerThread.IsBackground = true;
                WorkerThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
                this.m_IsBusy = true;
                this.WorkerArgument = argument;
                try
                {
                    // A failure to start is swallowed, and IsBusy then stays true.
                    WorkerThread.Start();
                }
                catch { }
            }
        }


        //
        // Résume :
        //     Demande l'annulation d'une opération d'arrière-plan.
        public void CancelAsync()
        {
            CancelAsync(true);
        }
        //
        // Résume :
        //     Demande l'annulation d'une opération d'arrière-plan.
        //
        // Paramètres :
        //   Abord:
        //     true pour interrompre le thread de travail et attendre sa fin.
        public void CancelAsync(bool Abord)
        {
            // Both checks run before the busy test, so they throw even when nothing is running.
            if (!this.WorkerSupportsCancellation) throw new Exception(Properties.Resources.s467);
            if (this.m_Join) throw new Exception("Cancel : Action rejetée, impossible d'annuler une opération en cours d'attente...");
            if (this.IsBusy)
            {
                // The handler sees CancellationPending become true, which matters when Abord is
                // false and the thread keeps running.
                this.AutoSetWorkerEventArgs(true);
                m_IsBusy = false;
                if (Abord)
                {
                    // Abort raises ThreadAbortException in the worker, and Join waits until the
                    // thread has ended. This makes the thread reference safe to drop afterwards.
                    try { this.WorkerThread.Abort(); } catch { } finally { this.WorkerThread.Join(); this.WorkerThread = null; }
                }
                // The cancelled completion is raised synchronously on the caller's thread, with no
                // result and no error.
                this.OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(null, null, true));
            }
        }
        public void Join()
        {
            if (this.IsBusy)
            {
                // The flag is set before blocking. This stops the worker from posting and makes
                // CancelAsync throw during the wait.
                lock (this.SyncJoin) { this.m_Join = this.IsBusy; }
                if (!this.m_Join) return;
                this.WorkerThread.Join();
                this.OnRunWorkerCompleted(m_ComplitEventArgs);
                this.m_Join = false;
            }
        }
        void AutoPostCompleted(object e)
        {
            OnRunWorkerCompleted((RunWorkerCompletedEventArgs)e);
        }

        void AutoSetWorkerEventArgs(bool e)
        {
            if (this.EventArgs != null) this.EventArgs.Cancel = e;
        }
        void SetBusy(bool e)
        {
            this.m_IsBusy = e;
        }
        private void RaiseCompleted(RunWorkerCompletedEventArgs e)
        {
            AsyncOperation op = this.Asyncop;
            bool post;
            lock (this.SyncJoin)
            {
                m_ComplitEventArgs = e;
                post = !this.m_Join;
                new AutoSetBusy(SetBusy).Invoke(false);
            }
            if (post) op.PostOperationCompleted(CompletedCallBack, e);
        }



    }
}
