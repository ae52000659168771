// Stand-in for DevComponents.DotNetBar.WizardPageCollection of the DevComponents DotNetBar control library
// (not served by any registry): the pages of a wizard in their order; a page added is hosted by the wizard.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly Wizard _owner;

        internal WizardPageCollection(Wizard owner)
        {
            _owner = owner;
        }

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            _owner.OnPageAdded(item);
        }
    }
}
