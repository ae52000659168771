/*
 * An Eyeshot entity list that raises ListChanging before, and ListChanged after, each add, insert,
 * remove or clear done through its own methods. These methods hide the List<Entity> members with
 * new. Calls made through a List<Entity> or interface reference therefore reach the base methods
 * and raise no events. Each event carries a BindingEntityListSelectionChangedEventArgs with the
 * kind of change, the added and removed entities, and an index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using devDept.Eyeshot.Entities;

namespace ElnoRa.Graphics.Tools
{
    public class BindingEntityList : List<Entity>
    {
        /// <summary>
        /// Handlers of ListChanging see the list as it was before the change. Handlers of
        /// ListChanged see it after the change.
        /// </summary>
        public event BindingEntityListSelectionChangedEventHandler ListChanging;
        public event BindingEntityListSelectionChangedEventHandler ListChanged;

        public new void Add(Entity item)
        {
            // The count before the add is the index the new item takes. For example, with 3 items
            // the entity lands at index 3, and both events report 3.
            int count = Count;
            if (ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, new List<Entity> { item }, new List<Entity>(), count));
            base.Add(item);
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, new List<Entity> { item }, new List<Entity>(), count));
        }

        public new void AddRange(IEnumerable<Entity> items)
        {
            int count = Count;
            if (ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, items, new List<Entity>(), count));
            base.AddRange(items);
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, items, new List<Entity>(), count));
        }

        public new void Insert(int index, Entity item)
        {
            // For inserts the reported index is the insertion position, not the old count.
            if (ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, new List<Entity> { item }, new List<Entity>(), index));
            base.Insert(index, item);
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, new List<Entity> { item }, new List<Entity>(), index));
        }

        public new void InsertRange(int index, IEnumerable<Entity> items)
        {
            if (ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, items, new List<Entity>(), index));
            base.InsertRange(index, items);
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemAdded, items, new List<Entity>(), index));

        }

        public new void RemoveAt(int index)
        {
            // The item is read first so both events can name it. An out-of-range index throws
            // here, before any event is raised.
            Entity item = this[index];
            if(ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), new List<Entity> { item }, index));
            base.RemoveAt(index);
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), new List<Entity> { item }, -1));
        }

        public new void Remove(Entity item)
        {
            // IndexOf finds the first matching entry. If the entity is absent, the method returns
            // without raising any event.
            int index = IndexOf(item);
            if (index < 0)
                return;
            if (ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), new List<Entity> { item }, index));
            base.Remove(item);
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), new List<Entity> { item }, -1));
        }

        public new void RemoveRange(int index, int count)
        {
            List<Entity> removed = new List<Entity>();
            // This collects the entities about to go and stops at the end of the list. For
            // example, index 1 and count 2 on a 4-item list gather items 1 and 2.
            for (int i = index; i < index + count && i < Count; i++)
            {
                removed.Add(this[i]);
            }
            if (ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), removed, index));
            base.RemoveRange(index, count);
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), removed, -1));
        }

        public new void Clear()
        {
            // A snapshot is taken before clearing, so RemovedItems still holds the entities after
            // base.Clear empties the list.
            List<Entity> removed = new List<Entity>(this);
            if (ListChanging != null)
                ListChanging(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), removed, 0));
            base.Clear();
            if (ListChanged != null)
                ListChanged(this, new BindingEntityListSelectionChangedEventArgs(ListChangedType.ItemDeleted, new List<Entity>(), removed, -1));
        }
    }

    /// <summary>
    /// Event data for BindingEntityList. For adds, FirstNewIndex is the old count or the insertion
    /// index. For deletions, it is the removal position (0 for Clear) in ListChanging and -1 in
    /// ListChanged.
    /// </summary>
    public class BindingEntityListSelectionChangedEventArgs : EventArgs
    {
        #region Constructors (2)

        /// <summary>
        /// Leaves every property at its default, with both item sequences null and the index 0.
        /// </summary>
        public BindingEntityListSelectionChangedEventArgs()
        {
        }

        public BindingEntityListSelectionChangedEventArgs(ListChangedType changedType,
            IEnumerable<Entity> addedItems, IEnumerable<Entity> removedItems, int newIndex)
        {
            ListChangedType = changedType;
            AddedItems = addedItems;
            RemovedItems = removedItems;
            FirstNewIndex = newIndex;
        }

        #endregion Constructors

        #region Properties (4)

        public ListChangedType ListChangedType { get; private set; }

        public IEnumerable<Entity> AddedItems { get; private set; }

        public IEnumerable<Entity> RemovedItems { get; private set; }

        public int FirstNewIndex { get; private set; }

        #endregion Properties
    }
}
