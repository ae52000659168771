/*
 * Exposes a dialog as a command: the constructor builds one manager and copies its caption and
 * icon onto the command, and each execution opens the dialog through that manager.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI;
using VelviLor;
using System.ComponentModel;

namespace Jalvavel.Forms
{
    [DesignerCategory("")]
    public class BeltaZoInfoCommand : Command
    {
        private BeltaZoInfoManager Manager;

        public BeltaZoInfoCommand()
        {
            Manager = new BeltaZoInfoManager();
            this.Text = Manager.Text;
            this.Image = Manager.Icon.ToBitmap();
        }


        public override void Execute(ICommandSource commandSource)
        {
            // The dialog is modal, so this returns only after it closes.
            Manager.ShowDialog();
        }
    }
}
