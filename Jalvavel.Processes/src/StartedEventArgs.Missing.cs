// Written piece (no part holds it), from its caller (053's send-to-production screen, which tests e.State == ProcessState.Started
// on a process's Started event): another build's state of the process an event reports.
namespace Jalvavel.Processes
{
    /// <summary>The state of a process that its events report; only the started state is named by a caller.</summary>
    public enum ProcessState
    {
        Started
    }

    public partial class StartedEventArgs
    {
        /// <summary>The process state: these arguments are raised only by the Started event (ApplicationProcess.OnStarted).</summary>
        public ProcessState State => ProcessState.Started;
    }
}
