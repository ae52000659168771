// Stand-in for DevComponents.DotNetBar.WizardCancelPageChangeEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): the page left, the page shown, and Cancel to stay.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class WizardCancelPageChangeEventArgs : CancelEventArgs
    {
        public WizardCancelPageChangeEventArgs(WizardPage oldPage, WizardPage newPage)
        {
            OldPage = oldPage;
            NewPage = newPage;
        }

        public WizardPage OldPage { get; }

        public WizardPage NewPage { get; set; }
    }
}
