using System.Diagnostics;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    // The one member of the screen's manager (its other pieces are out of the build) that the
    // scheduling rows call, moved here from piece 13 so that it builds on its own.
    public partial class FormProjectSchedulingManager
    {
        internal static bool IsDebugInfoRequired()
        {
            // True only while a debugger is attached and both the left Ctrl and left Shift keys
            // are held down at the moment of the call. The right-hand keys do not count.
            return Debugger.IsAttached
                && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl)
                && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift);
        }
    }
}
