// Stand-in for DevComponents.DotNetBar.SubItemsCollection of the DevComponents DotNetBar control
// library (not served by any registry): the items a container holds, in order, as a CollectionBase;
// it tells its owner when items come in.
using System;
using System.Collections;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : CollectionBase
    {
        private readonly Action<BaseItem> _added;

        public SubItemsCollection()
        {
        }

        public SubItemsCollection(Action<BaseItem> added)
        {
            _added = added;
        }

        public BaseItem this[int index]
        {
            get { return (BaseItem)List[index]; }
            set { List[index] = value; }
        }

        public int Add(BaseItem item)
        {
            return List.Add(item);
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

        public void Insert(int index, BaseItem item)
        {
            List.Insert(index, item);
        }

        public int IndexOf(BaseItem item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(BaseItem item)
        {
            return List.Contains(item);
        }

        /// <summary>Takes the item out and tells whether it was there; an item the collection does not hold is ignored.</summary>
        public bool Remove(BaseItem item)
        {
            int index = IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        /// <summary>Takes each of the items out; items the collection does not hold are ignored.</summary>
        public void RemoveRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Remove(item);
        }

        public void CopyTo(BaseItem[] array, int index)
        {
            List.CopyTo(array, index);
        }

        protected override void OnValidate(object value)
        {
            if (!(value is BaseItem))
                throw new ArgumentException("SubItemsCollection holds only BaseItem objects.", nameof(value));
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            _added?.Invoke((BaseItem)value);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            _added?.Invoke((BaseItem)newValue);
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
