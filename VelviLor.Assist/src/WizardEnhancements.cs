/*
 * Lets a wizard event handler jump to a chosen page, cancelling the event it was given and
 * restoring the arrow cursor.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace VelviLor.Assist
{
    public static class WizardEnhancements
    {
        public static void GotoPage(this Wizard wizard, WizardPage page, System.ComponentModel.CancelEventArgs e)
        {
            wizard.SelectedPage = page;
            e.Cancel = true;
            wizard.FindForm().Cursor = Cursors.Arrow;
        }
    }
}
