using System.Diagnostics;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    /// <summary>
    /// The one member of the screen's manager (its pieces are out of the build) that the
    /// scheduling rows call. Same body as the manager's piece 13; drop this file when the
    /// manager comes in.
    /// </summary>
    public partial class FormProjectSchedulingManager
    {
        internal static bool IsDebugInfoRequired()
        {
            // True only while a debugger is attached and both the left Ctrl and left Shift keys
            // are held down at the moment of the call.
            return Debugger.IsAttached
                && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl)
                && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift);
        }
    }
}
