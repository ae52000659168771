using Jalvavel.Processes.ProgramManager.Params;

namespace Jalvavel.Processes.ProgramManager
{
    /// <summary>
    /// How a launched program is shown: hidden, in a console, in a window, or in a minimized
    /// window.
    /// </summary>
    public enum DisplayMode { Hide, Console, Window, WindowMinimized,
        // Jalvavel.Run's (150) window that shows the run's log; chosen.
        Log,
        // Other-version member that the backup-to-steel screen (143) runs its process with; chosen.
        Music,
        // Other-version member the workstation screen (053 FormWorkstationManager) names; chosen.
        InsideApps }
}
