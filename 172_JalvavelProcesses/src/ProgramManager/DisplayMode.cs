using Jalvavel.Processes.ProgramManager.Params;

namespace Jalvavel.Processes.ProgramManager
{
    /// <summary>
    /// How a launched program is shown: hidden, in a console, in a window, or in a minimized
    /// window.
    /// </summary>
    public enum DisplayMode { Hide, Console, Window, WindowMinimized }
}
