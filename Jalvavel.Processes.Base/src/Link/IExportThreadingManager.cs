/*
 * Defines the contract an export runs against. It exposes cancellation, logging and progress state
 * and an optional Control. It accepts log messages and exceptions, progress percentages and an
 * export name, and can show the log with optional auto-close.
 */
using ElnoRa;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using System;
using System.Windows.Forms;

namespace Jalvavel.Processes.Base.Link;

public interface IExportThreadingManager : IMethodInvoker
{
    bool CancellationPending { get; }

    bool CanLog { get; }

    Control? Control { get; }

    bool LogEnabled { get; set; }

    public bool WorkerReportsProgress { get; }

    void AddLogMessage(string message);

    void AddLogMessage(Exception exception);

    void ReportProgress(int percentProgress);

    void SetExportName(string exportName, bool reportProgress);

    void ShowLog(bool autoclose);
}
