// Stand-in for DevComponents.DotNetBar.SubItemsCollection of the DevComponents DotNetBar control
// library (not served by any registry): the items a container holds, in order; it tells its owner
// when items come in.
using System;
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Action<BaseItem> _added;

        public SubItemsCollection()
        {
        }

        public SubItemsCollection(Action<BaseItem> added)
        {
            _added = added;
        }

        public void Add(BaseItem item, int position)
        {
            Insert(position, item);
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            _added?.Invoke(item);
        }

        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem item in this)
                {
                    if (item.Name == name)
                        return item;
                }
                return null;
            }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public void Remove(string name)
        {
            BaseItem item = this[name];
            if (item != null)
                Remove(item);
        }
    }
}
