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

        /// <summary>
        /// The page to show first, then the page left, and what asked for the change (which the stand-in does not keep).
        /// </summary>
        public WizardCancelPageChangeEventArgs(WizardPage newPage, WizardPage oldPage, eWizardPageChangeSource pageChangeSource)
        {
            NewPage = newPage;
            OldPage = oldPage;
        }

        public WizardPage OldPage { get; }

        public WizardPage NewPage { get; set; }
    }
}
