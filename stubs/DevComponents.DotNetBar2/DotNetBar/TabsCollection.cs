// Stand-in for DevComponents.DotNetBar.TabsCollection of the DevComponents DotNetBar control library
// (not served by any registry): the tabs of a TabStrip, in order.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class TabsCollection : Collection<TabItem>
    {
        private readonly TabStrip _owner;

        public TabsCollection(TabStrip owner)
        {
            _owner = owner;
        }

        /// <summary>The tab of that name, or null.</summary>
        public TabItem this[string name]
        {
            get
            {
                foreach (TabItem tab in this)
                    if (tab.Name == name)
                        return tab;
                return null;
            }
        }

        protected override void InsertItem(int index, TabItem item)
        {
            base.InsertItem(index, item);
            _owner.OnTabAdded(item);
        }
    }
}
