using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Processes.Plm.RensarenEvent
{
    public class ExportThreadingManager : IExportThreadingManager, IMethodInvoker
    {
        #region Public methods
        public void ReportProgress(int percentProgress)
        {
            
        }


        public void ShowLog(bool autoclose)
        {
            
        }


        public void AddLogMessage(string message)
        {
            Log.WriteLog(LogEventType.LE_DEBUG, abc.lch(23545) + message, "", "");
        }


        public void AddLogMessage(Exception exception)
        {
            Log.WriteLog(exception, "", "", false);
        }

        public void SetExportName(string exportName, bool reportProgress)
        {
            
        }


        #endregion




        #region IMethodInvoker members

        public bool CancellationPending
        {
            // Always false, so callers that poll it never stop early.
            get { return false; } 
        }


        public bool CanLog
        {
            get { throw new NotSupportedException(); }
        }


        public Control Control
        {
            get { return null; }
        }


        public bool LogEnabled
        {
            // Always reports true; the setter discards any assigned value.
            get { return true; }
            set { }
        }


        public bool WorkerReportsProgress
        {
            get { return false; }
        }
        

        /// <summary>
        /// Runs the delegate synchronously on the calling thread, since there is no control to
        /// marshal it to.
        /// </summary>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            methodInvoker();
        }


        #endregion
    }
}
