namespace ValvoNia.Base.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// An custom implementation of the BindingList class that supports sorting / facilitates better interoperability with BindingSource.
    /// </summary>
    /// <typeparam name="T">The type of entity to store in the list.</typeparam>
    [Serializable]
    public class SortableBindingList<T>
        : BindingList<T>, ISortableBindingList, IMovableItemList
    {
        #region Constants

        // The Dictionary is used for quick lookup of previously discovered PropertyComparers.
        private readonly Dictionary<Type, PropertyComparer<T>> comparers;
        protected bool isSorted;
        protected ListSortDirection listSortDirection;
        protected PropertyDescriptor propertyDescriptor;

        protected SortType sortType;
        #endregion

        #region Private Variables

        private T removedItem;
        private T addedItem;
        private bool isProcessing;
        private ListSortDescriptionCollection sorts;

        #endregion


        #region Events

        public event EventHandler ProcessStarting;
        public event EventHandler ProcessEnding;
        public event EventHandler ProcessEnded;

        public event FormattedValueRequiredEventHandler FormattedValueRequired;
        public event FormattedValuesSortingEventHandler FormattedValueSorting;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the entity removed from the data list.
        /// </summary>
        public T RemovedItem
        {
            get { return removedItem; }
        }

        /// <summary>
        ///  Gets the entity added to the data list.
        /// </summary>
        public T AddedItem
        {
            get { return addedItem; }
        }

        /// <summary>
        /// Gets whether the ApplySort method is running.
        /// </summary>
        public bool IsProcessing
        {
            get { return isProcessing; }
        }

        #endregion

        #region Overrides

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return propertyDescriptor; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return listSortDirection; }
        }

        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

        #endregion

        public virtual string Filter
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                // The list never filters: clearing the filter (what Mono's BindingSource does with
                // every list view it is handed) leaves it as it is; a filter is refused.
                if (!string.IsNullOrEmpty(value))
                    throw new NotSupportedException();
            }
        }

        public virtual ListSortDescriptionCollection SortDescriptions
        {
            get
            {
                return sorts;
            }
        }

        public virtual bool SupportsAdvancedSorting
        {
            get
            {
                return true;
            }
        }

        public virtual bool SupportsFiltering
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This defaults to true, matching the flag that GetPropertyComparer passes to new
        /// comparers.
        /// </summary>
        private bool stringAlphaNumeric = true;

        public bool StringAlphaNumeric
        //whether to treat strings as alphanumerics if they can be parsed
        {
            get { return stringAlphaNumeric; }
            set
            {
                if (stringAlphaNumeric != value)
                {
                    stringAlphaNumeric = value;
                    // sort is reapplied, otherwise there is no action 
                    if (isSorted && (sortType == SortType.Single))
                    {
                        ApplySortCore(propertyDescriptor, listSortDirection);
                    }
                }
            }
        }

        #region Constructors

        public SortableBindingList()
        : base(new List<T>())
        {
            this.comparers = new Dictionary<Type, PropertyComparer<T>>();
        }

        public SortableBindingList(IEnumerable<T> enumeration)
        : base(new List<T>(enumeration))
        {
            this.comparers = new Dictionary<Type, PropertyComparer<T>>();
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Performs the sort operation based on the given Sort Descriptions.
        /// </summary>
        /// <param name="sorts">The properties / directions to sort the list by.</param>
        public virtual void ApplySort(ListSortDescriptionCollection sorts)
        {
            this.sorts = sorts;
            bool isSortGroup = typeof(ISortGroup).IsAssignableFrom(typeof(T));
            // Get list to sort
            this.BeginProcess();
            // The list passed to the base constructor is always a List<T>, so this cast cannot
            // fail for instances built through these constructors.
            List<T> items = (List<T>)this.Items;
            // Apply and set the sort, if items to sort
            PropertiesComparer<T> comparer = new PropertiesComparer<T>(sorts);
            // A new comparer is built on every call, so this subscription is made once per
            // comparer instance.
            comparer.FormattedValue += this.RequireFormattedValue;
            items.Sort(comparer);


            if (isSortGroup)
            {
                int sortGroup = -1;
                T previousItem = default(T);
                // Items arrive in sorted order, so each one is compared with the first item of the
                // current run. A zero result keeps the current group number; any other result
                // starts the next group. Example: values A, A, B, B, C give groups 0, 0, 1, 1, 2.
                // The first item is compared against default(T), so the first group number is 0
                // unless that comparison returns zero.
                foreach (T item in items)
                {
                    if (comparer.Compare(item, previousItem) == 0)
                        ((ISortGroup)item).SortGroup = sortGroup;
                    else
                    {
                        ((ISortGroup)item).SortGroup = ++sortGroup;
                        previousItem = item;
                    }
                }
            }

            // A multi-property sort has no single sort property. The direction reported for it is
            // Ascending, and the actual directions are kept in sorts.
            this.propertyDescriptor = null;
            this.listSortDirection = ListSortDirection.Ascending;
            this.isSorted = true;
            this.sortType = SortType.Multi;
            this.CompleteProcess();
        }

        /// <summary>
        /// Removes any sort applied, and sets the list back to its original order.
        /// </summary>
        public virtual void RemoveFilter()
        {
            this.isSorted = false;
            this.sortType = SortType.None;
            this.sorts = null;
            // These reset to the values the base BindingList reports when no sort is set.
            this.propertyDescriptor = base.SortPropertyCore;
            this.listSortDirection = base.SortDirectionCore;
            this.OnListChanged( new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public void Sort(PropertyDescriptor property, ListSortDirection direction)
        {
            this.ApplySortCore(property, direction);
        }


        public new IEnumerator<T> GetEnumerator()
        {
            return new SortableBindingListEnumerator<T>(this);
        }

        /// <summary>
        /// Begins an apply sort process.
        /// </summary>
        public void BeginProcess()
        {
            // This call has no effect while a process is already running, so nested Begin calls
            // (for example from OnListChanged during a sort) raise ProcessStarting only once.
            if (!this.isProcessing)
            {
                this.isProcessing = true;
                this.RaiseListChangedEvents = false;
                this.OnProcessStarting();
            }
        }

        /// <summary>
        /// Ends an apply sort process.
        /// </summary>
        public void EndProcess()
        {
            // A sorted list is sorted again in the same way it was last sorted. That sort ends the
            // process through its own CompleteProcess call, which is why this method returns early
            // here.
            if (this.isSorted)
            {
                if (this.sorts != null && this.sorts.Count > 0)
                    this.ApplySort(this.sorts);
                else
                    this.Sort(this.propertyDescriptor, this.listSortDirection);
                return;
            }

            this.CompleteProcess();
        }

        #endregion

        #region Protected Methods

        private void CompleteProcess()
        {
            if (this.isProcessing)
            {
                // isProcessing is cleared only after ProcessEnded, so handlers of both ending
                // events still see IsProcessing as true.
                this.OnProcessEnding();
                this.RaiseListChangedEvents = true;
                // base.OnListChanged is called here instead of this.OnListChanged, so the Reset
                // override does not start a new Begin/Complete pair.
                base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                this.OnProcessEnded();
                this.isProcessing = false;
            }
        }

        private void RequireFormattedValue(object sender, FormattedValueRequiredEventArgs e)
        {
            if (this.FormattedValueRequired != null)
                this.FormattedValueRequired(this, e);
        }


        /// <summary>
        /// Looks up the index of the item given the property and key.
        /// </summary>
        /// <param name="property">The Property / Member use to identify the item.</param>
        /// <param name="key">The key to search the list for.</param>
        /// <returns>The index within the list to the matched item, or if no match found -1.</returns>
        protected override int FindCore(PropertyDescriptor property, object key)
        {
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                T item = this[i];
                // A property value of null is skipped. Matching uses the value's Equals method,
                // so the key must be of a type that compares equal to it.
                object value = property.GetValue(item);
                if (value != null && value.Equals(key))
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            sorts = null;
            bool isSortGroup = typeof(ISortGroup).IsAssignableFrom(typeof(T));
            this.BeginProcess();

            // Get list to sort
            List<T> items = (List<T>)this.Items;

            // Apply and set the sort, if items to sort
            Type propertyType = property.PropertyType;
            PropertyComparer<T> comparer;

            // One comparer is shared by all properties of the same PropertyType.
            // SetPropertyAndDirection then retargets it to the current property and direction.
            if (!this.comparers.TryGetValue(propertyType, out comparer))
            {
                comparer = this.GetPropertyComparer(property, direction);
                this.comparers.Add(propertyType, comparer);
            }

            comparer.SetPropertyAndDirection(property, direction, this.stringAlphaNumeric);
            // Comparers are cached by property type and reused, so any earlier subscription is
            // removed before it is added again.
            comparer.FormattedValue -= this.RequireFormattedValue;
            comparer.FormattedValue += this.RequireFormattedValue;
            items.Sort(comparer);

            if (isSortGroup)
            {
                int sortGroup = -1;
                object previousItem = null;
                foreach (T item in items)
                {
                    object itemValue = property.GetValue(item);
                    if (comparer.CompareProperties(itemValue, previousItem) == 0)
                        ((ISortGroup)item).SortGroup = sortGroup;
                    else
                    {
                        ((ISortGroup)item).SortGroup = ++sortGroup;
                        previousItem = itemValue;
                    }
                }
            }

            this.propertyDescriptor = property;
            this.listSortDirection = direction;
            this.isSorted = true;
            this.sortType = SortType.Single;
            this.CompleteProcess();
        }

        /// <summary>
        /// Requires a FormattedValueSorting event
        /// </summary>
        /// <param name="columnName">The name of the column required</param>
        /// <returns>Whether sorting by formatted values is enabled for the column</returns>
        protected bool GetFormattedValueSorting(string columnName)
        {
            if (this.FormattedValueSorting != null)
            {
                FormattedValuesSortingEventArgs args = new FormattedValuesSortingEventArgs(columnName);
                this.FormattedValueSorting(this, args);
                return args.Enabled;
            }
            return false;
        }


        protected override void RemoveSortCore()
        {
            this.isSorted = false;
            this.sortType = SortType.None;
            this.propertyDescriptor = base.SortPropertyCore;
            this.listSortDirection = base.SortDirectionCore;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        #endregion

        #region overrides, add track

        protected override void RemoveItem(int index)
        {
            // The item is recorded before removal, so RemovedItem holds the most recently removed
            // entity even if the removal throws.
            this.removedItem = this[index];
            base.RemoveItem(index);
        }

        protected override void InsertItem(int index, T item)
        {
            this.addedItem = item;
            base.InsertItem(index, item);
        }


        public virtual void MoveItem(int index, T item)
        {
            if (!this.Contains(item))
                throw new InvalidOperationException();

            // Change notifications are suppressed during the remove and insert steps, so listeners
            // receive only the ItemMoved event. The previous setting is restored even if a step
            // throws.
            bool changedEventRaises = this.RaiseListChangedEvents;
            try
            {
                this.RaiseListChangedEvents = false;
                // The index is taken before removal. For a duplicate item, IndexOf and Remove both
                // act on the first occurrence.
                int oldIndex = this.IndexOf(item);
                this.Remove(item);
                // The index given is a position in the list after the item has been removed.
                this.InsertItem(index, item);

                // RaiseListChangedEvents is false at this point. Whether the base class still
                // raises this event depends on that flag.
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, index, oldIndex));
            }
            finally
            {
                this.RaiseListChangedEvents = changedEventRaises;
            }


        }
        #endregion

        #region Protected Methods

        protected virtual PropertyComparer<T>  GetPropertyComparer(PropertyDescriptor property , ListSortDirection direction)
        {
            return new PropertyComparer<T>(property, direction, true);
        }
        #endregion

        #region Protected virtual evetns Methodos




        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // Every Reset event is wrapped in a process, so listeners get the Starting, Ending and
            // Ended events around it. When a process is already running, BeginProcess does
            // nothing, and CompleteProcess then ends that outer process.
            if (e.ListChangedType == ListChangedType.Reset)
                this.BeginProcess();
            base.OnListChanged(e);
            if (e.ListChangedType == ListChangedType.Reset)
                this.CompleteProcess();

        }

        protected virtual void OnProcessStarting()
        {
            if (this.ProcessStarting != null)
                this.ProcessStarting(this, new EventArgs());

        }

        protected virtual void OnProcessEnding()
        {
            if (this.ProcessEnding != null)
                this.ProcessEnding(this, new EventArgs());
        }

        protected virtual void OnProcessEnded()
        {
            if (this.ProcessEnded != null)
                this.ProcessEnded(this, new EventArgs());
        }
        #endregion


        #region IMovableItemList



        object ISortableBindingList.AddedItem
        {
            get
            {
                return this.AddedItem;
            }
        }

        object ISortableBindingList.RemovedItem
        {
            get
            {
                return this.RemovedItem;
            }
        }

        public virtual bool AllowMove
        {
            get
            {
                return false;
            }
        }

        bool IMovableItemList.AllowMove
        {
            get
            {
                return this.AllowMove;
            }
        }

        /// <summary>
        /// position is a relative offset from i. A zero offset, or a target outside 0..Count-1,
        /// does nothing and returns false. Example: with i = 2, position = -1 and Count = 5, the
        /// item moves to index 1.
        /// </summary>
        bool IMovableItemList.Move(int i, int position)
        {
            if (position == 0)
                return false;

            if (i + position >= 0)
            {
                if (i + position < this.Count)
                {
                    T item;
                    item = this[i];
                    this.MoveItem(i + position, item);
                    return true;
                }
            }
            return false;
        }

        #endregion


        protected enum SortType { None, Single, Multi };



    }

}
