/*
 * Runs a delegate on the control's UI thread, directly when already on it and otherwise through a
 * blocking Invoke.
 */
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public static class InvokeExtensions
    {
        public static void InvokeMethod(this Control control, MethodInvoker methodInvoker)
        {
            if (control.InvokeRequired)
            {
                // From another thread, the call is silently dropped when the control is disposed
                // or has no handle yet, since Invoke needs a live handle.
                if (!control.IsDisposed && control.IsHandleCreated)
                {
                    control.Invoke(methodInvoker);
                }
            }
            else
            {
                methodInvoker();
            }
        }
    }
}
