/*
 * Connects RemotingFormBase to the static RemotingManager, which supplies the remote process whose
 * windows are tracked and refreshed, and shows or hides the remote main form around each dialog.
 */
using System.Diagnostics;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;

namespace ValvoNia.UI.Remoting
{
    public class RemotingForm : RemotingFormBase
    {
        public RemotingForm()
        { }

        protected override void SetRemoteFormVisible(bool visible)
        {
            RemotingManager.SetRemoteMainFormVisible(visible);
        }

        protected override void RefreshRemoteProcess()
        {
            RemotingProcess.Refresh();
        }

        protected override Process RemotingProcess
        {
            get { return RemotingManager.RemotingProcess; }
        }
    }
}
