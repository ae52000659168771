// Stand-in for DevComponents.DotNetBar.WizardPageChangeEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): the page left and the page now shown.
using System;

namespace DevComponents.DotNetBar
{
    public class WizardPageChangeEventArgs : EventArgs
    {
        public WizardPageChangeEventArgs(WizardPage oldPage, WizardPage newPage)
        {
            OldPage = oldPage;
            NewPage = newPage;
        }

        public WizardPage OldPage { get; }

        public WizardPage NewPage { get; }
    }
}
