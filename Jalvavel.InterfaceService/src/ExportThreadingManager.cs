/*
 * Satisfies the export threading and method-invoker contracts with fixed answers, never signalling
 * cancellation or progress reporting and exposing no control, while string log messages are
 * written to the log as notify events.
 */
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Processes.Base.Link;
using System;
using System.Windows.Forms;

public class ExportThreadingManager : IExportThreadingManager, IMethodInvoker
{
    public bool CancellationPending => false;
    public bool CanLog => true;

    public Control Control => null;

    /// <summary>
    /// Assignments are discarded, so logging reads as enabled whatever a caller sets.
    /// </summary>
    public bool LogEnabled { get => true; set { } }
    public bool WorkerReportsProgress => false;

    public void AddLogMessage(string message)
    {
        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Notify, l.br(7211) +message, "", "");
    }

    public void AddLogMessage(Exception exception)
    {
        
    }

    public void InvokMethod(MethodInvoker methodInvoker)
    {
        
    }

    public void ReportProgress(int percentProgress)
    {
        
    }

    public void SetExportName(string exportName, bool reportProgress)
    {
        
    }

    public void ShowLog(bool autoclose)
    {
        
    }
}
