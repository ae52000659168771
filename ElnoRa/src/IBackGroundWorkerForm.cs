/*
 * A form for background work that exposes CancellationPending, its Control, a LogModeAutoClose
 * flag, and message or exception logging; ReportProgress takes an optional userState defaulting to
 * null, and InvokMethod comes from IMethodInvoker.
 */
using System.Windows.Forms;

namespace ElnoRa {
    public interface IBackGroundWorkerForm : IMethodInvoker {
        bool CancellationPending { get; }
        Control Control { get; }
        bool LogModeAutoClose { get; set; }

        void AddLogMessage(string message);
        void AddLogMessage(System.Exception exception);
        void ReportProgress(int percentProgress, object userState = null);
    }
}
