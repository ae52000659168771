using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Processes.Base.Link;
using ValvoNia.UI;

namespace Jalvavel.Forms.Data.Link
{
  /// <summary>
  ///   Gestionnaire de thread pour les exports de manière asynchrones.
  /// </summary>
  public class ExportThreadingManager : IExportThreadingManager
  {
    /// <summary>
    /// Le background worker qui gère les communications.
    /// </summary>
    BackgroundWorker _backGroundWorker;
    /// <summary>
    /// Contrôle pour les invocations de threads.
    /// </summary>
    Control _control;
    /// <summary>
    ///   Le nom de l'export.
    /// </summary>
    string exportName;
    /// <summary>
    /// This constructor leaves the worker and control null, so ReportProgress does nothing here,
    /// while the progress, cancel and logging properties throw a NullReferenceException.
    /// </summary>
    public ExportThreadingManager()
    {
      _invoker = new MultiThreading();
    }
    /// <summary>
    ///   Gestionnaire de thread pour les exports de manière asynchrones.
    /// </summary>
    /// <param name="backGroundWorker"></param>
    /// <param name="control"></param>
    public ExportThreadingManager(BackgroundWorker backGroundWorker, Control control)
    {
      if(backGroundWorker == null || control == null)
        throw (new ArgumentNullException());
      this._backGroundWorker   = backGroundWorker;
      this._control           = control;
      // The invoker marshals calls onto this control's thread when the worker is not a
      // BackGroundWorkerForm.
      this._invoker = new MultiThreading(this._control);
    }
    public ExportThreadingManager(BackGroundWorkerForm backGroundWorker)
    {
        if (backGroundWorker == null)
            throw (new ArgumentNullException());
        this._backGroundWorker = backGroundWorker;
        // No invoker is created here, because InvokMethod sends these calls through the worker
        // form.
        this._control = backGroundWorker.Form;
    }
    #region IExportThreadingManager Membres
    public bool WorkerReportsProgress
    {
      get { return _backGroundWorker.WorkerReportsProgress; }
    }
    public bool CancellationPending
    {
      get { return _backGroundWorker.CancellationPending; }
    }

    public bool LogEnabled
    {
        // CanLog already requires LogEnabled to be true, so this getter returns the same value as
        // CanLog.
        get { return CanLog && ((BackGroundWorkerForm)_backGroundWorker).LogEnabled; }
        set
        {
            // Because CanLog needs logging to be on already, setting this while logging is off
            // always throws.
            if (CanLog)
                ((BackGroundWorkerForm)_backGroundWorker).LogEnabled = value;
            else
                throw new System.InvalidOperationException();
        }
    }
    public bool CanLog
    {
        get { return _backGroundWorker is BackGroundWorkerForm && ((BackGroundWorkerForm)_backGroundWorker).LogEnabled; }
    }
    #endregion
        /// <summary>
        /// A value of 0 makes progress start from zero, and -1 is passed when no progress should be
        /// shown; both carry the export name as user state.
        /// </summary>
        public void SetExportName(string exportName, bool reportProgress)
        {
            this.exportName = exportName;
            if (reportProgress)
                this.ReportProgress(0);
            else
                this.ReportProgress(-1);
        }
        public void ReportProgress(int percentProgress)
        {
          if (_backGroundWorker != null)
          {
            // Progress is sent only when the worker accepts it, because ReportProgress would
            // otherwise throw.
            if (_backGroundWorker.WorkerReportsProgress)
              _backGroundWorker.ReportProgress(percentProgress,
                new BackgroundWorkerUserState(this.exportName));
          }

        }

        /// <summary>
        /// The worker form comes first, then the control invoker, and as a last resort the delegate
        /// runs on the calling thread.
        /// </summary>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            if (_backGroundWorker is BackGroundWorkerForm)
            {
                ((BackGroundWorkerForm)_backGroundWorker).InvokMethod(methodInvoker);
            }
            else if(_invoker != null)
            {
                _invoker.InvokeMethod(methodInvoker);
            }
            else
            {
              methodInvoker.Invoke();
            }
        }
        MultiThreading _invoker;
    /// <summary>
    /// Retourne le contrôle du gestionnaire.
    /// </summary>
    public Control Control
    {
            get { return _control; }
    }
        #region Logging

        /// <summary>
        /// Ajoute un message dans le Log.
        /// </summary>
        /// <param name="message">Le message à ajouter dans le log</param>
        public void AddLogMessage(string message)
        {
            // CanLog already implies LogEnabled, so the inner check here repeats the same test.
            if(CanLog)
            {
                if(((BackGroundWorkerForm)_backGroundWorker).LogEnabled)
                    ((BackGroundWorkerForm)_backGroundWorker).AddLogMessage(message);
            }
        }
        /// <summary>
        /// Ajoute une exception dans le Log.
        /// </summary>
        /// <param name="exception">L'exception à ajouter dans le log</param>
        public void AddLogMessage(Exception exception)
        {
            if(CanLog)
            {
                if(((BackGroundWorkerForm)_backGroundWorker).LogEnabled)
                    ((BackGroundWorkerForm)_backGroundWorker).AddLogMessage(exception);
            }
        }
        /// <summary>
        /// Affiche le log.
        /// </summary>
        /// <param name="autoclose"></param>
        public void ShowLog(bool autoclose)
        {
            if(CanLog)
            {
                // This is only reached when logging is already on, so setting it again does not
                // throw.
                LogEnabled = true;
                ((BackGroundWorkerForm)_backGroundWorker).StartLogMode(autoclose);
            }
        }
        #endregion
    }
}
