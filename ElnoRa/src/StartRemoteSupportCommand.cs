/*
 * Exposes remote support as a DotNetBar command. The constructor creates one RemoteSupportManager
 * and copies its caption and icon (as a bitmap) once. Each Execute call delegates the launch to
 * that same manager.
 */
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    [System.ComponentModel.DesignerCategory("")]
    public class StartRemoteSupportCommand : Command
    {
        private RemoteSupportManager _RemoteSupportManager;

        public StartRemoteSupportCommand()
        {
            _RemoteSupportManager = new RemoteSupportManager();
            this.Text = _RemoteSupportManager.Text;
            this.Image = _RemoteSupportManager.Icon.ToBitmap();
        }

        public override void Execute(ICommandSource commandSource)
        {
            _RemoteSupportManager.StartRemoteSupport();
        }
    }
}
