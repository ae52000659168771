// Members of BackGroundWorkerForm that no piece holds, written from their caller (053's nesting stock update clears the window, then shows the message of the nesting it computes) and their siblings (SetProgressInvoke, StatusText).
using DevComponents.DotNetBar;

namespace Jalvavel.Forms
{
    public partial class BackGroundWorkerForm
    {
        /// <summary>
        /// Puts the window's progress back to its start: a standard bar at 0 with no status text.
        /// </summary>
        public void Clear()
        {
            formBackGroundWorker.SetProgressInvoke(eProgressItemType.Standard, 0, string.Empty);
        }

        /// <summary>
        /// Shows the message of the transfer under way as the window's status text, on the window's thread.
        /// </summary>
        public void UpdateTransfertMessage(string message)
        {
            formInvoker.InvokeMethod(() => formBackGroundWorker.StatusText = message);
        }
    }
}
