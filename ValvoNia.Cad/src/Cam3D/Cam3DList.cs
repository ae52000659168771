/*
 * Keeps an ordered, bindable list of Cam3D items that is itself an item, with its own Id, Key,
 * type and parent, so lists can nest inside other items. Every insert, replace, remove or clear
 * goes through the overridden base hooks. These hooks give unnumbered items an Id, track the Ids
 * in a set to refuse duplicates on insert, point items back at the list as parent, and raise
 * ItemChanged. Setting the list's own Id raises ItemIdChanged, which the constructor wires to a
 * handler that rebuilds the key from type and Id unless the key is fixed.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// The debugger shows the list's id, type and item count instead of its elements.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}]")]
    public class Cam3DList<T> : SortableBindingList<T>, ICam3DItem, ICloneable, IDisposable where T : ICam3DItem
    {
        /// <summary>
        /// Type, id, key and parent let the list take part in a parent chain like any other
        /// ICam3DItem.
        /// </summary>
        protected ItemType itemType;
        protected int id;
        protected string key;
        /// <summary>
        /// When true, the key is fixed and no longer follows Id changes.
        /// </summary>
        protected bool isKeyDefined;
        protected ICam3DItem itemParent;
        /// <summary>
        /// Set only while the list-taking constructor copies items in, so InsertItem leaves those
        /// items' parents untouched.
        /// </summary>
        private bool fromList = false;
        protected GraphicsMetadata cam3DMetadata;
        /// <summary>
        /// Ids of the items currently held; InsertItem uses it to refuse an item whose Id is
        /// already present.
        /// </summary>
        private HashSet<int> hashSetCam3DId = new HashSet<int>();
        private ListSortDirection sortDirection = ListSortDirection.Ascending;
        private PropertyDescriptor sortProperty = null;
        [field: NonSerialized] public event ItemEventHandler ItemIdChanged;
        [field: NonSerialized] public event ItemEventHandler ItemChanged;

        #region Properties

        [XmlAttribute("id")]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                // Assigning the field directly, as the constructors do, skips the event and so
                // leaves the key as it was.
                id = value;
                OnItemIdChanged(new ItemEventArgs());
            }
        }

        [XmlAttribute("key")]
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        [XmlIgnore]
        public bool IsKeyDefined
        {
            get
            {
                return isKeyDefined;
            }
            set
            {
                isKeyDefined = value;
            }
        }

        [XmlAttribute("type")]
        public ItemType ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                itemType = value;
            }
        }

        [XmlIgnore]
        public ICam3DItem ItemParent
        {
            get
            {
                return itemParent;
            }
            set
            {
                itemParent = value;
            }
        }

        [XmlIgnore]
        public ICam3DItem ItemObjectParent
        {
            get
            {
                // Walks up the chain past ancestors of this list's own ItemType and returns the
                // first ancestor of a different type, or null when the chain ends first.
                if (itemParent != null)
                {
                    if (itemParent.ItemType != this.itemType)
                    {
                        return itemParent;
                    }
                    else
                    {
                        return itemParent.ItemObjectParent;
                    }
                }
                return null;
            }
        }

        [XmlIgnore]
        public Cam3D ItemCam3D
        {
            get
            {
                // Recurses up the parent chain to the nearest Cam3D ancestor; null if none is
                // reached.
                if (itemParent != null)
                {
                    if (itemParent is Cam3D)
                    {
                        return (Cam3D)itemParent;
                    }
                    else
                    {
                        return itemParent.ItemCam3D;
                    }
                }
                return null;
            }
        }

        public GraphicsMetadata Cam3DMetadata
        {
            get
            {
                // Metadata is refreshed on every read, so it reflects the current type and Id.
                this.UpdateMetadata();
                return cam3DMetadata;
            }
        }

        /// <summary>
        /// For iteration purpose in derived class becase the derived class define a new collection Items and define an Items for antoher type of item form another class
        /// </summary>
        public virtual List<T> Items
        {
            get
            {
                // A copy of the current contents; adding to or removing from it does not change
                // this list.
                return new List<T>(this);
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// A fresh empty list is handed to the base constructor. The list then subscribes its own
        /// handlers, so Id changes reach ItemIdChangedHandler.
        /// </summary>
        public Cam3DList() : base(new SortableBindingList<T>())
        {
            id = -1;
            itemType = ItemType.Undefined;
            itemParent = null;
            key = string.Empty;
            isKeyDefined = false;
            cam3DMetadata = new GraphicsMetadata();
            sortDirection = ListSortDirection.Ascending;

            this.ItemIdChanged += this.ItemIdChangedHandler;
            this.ItemChanged += this.ItemChangedHandler;
        }

        public Cam3DList(ItemType itemType) : this()
        {
            this.itemType = itemType;
            // Only a list typed on the interface itself gets a key that follows its Id. With type
            // Undefined and Id still -1 the key is "Undefined-1", and after Id = 3 the handler
            // makes it "Undefined3". Typed lists keep the bare type name for good.
            if(typeof(T) == typeof(ICam3DItem))
            {
                this.key = Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
            }
            else
            {
                this.isKeyDefined = true;
                this.key = Enum.GetName(typeof(ItemType), this.itemType);
            }
        }

        public Cam3DList(ItemType itemType, List<T> list, ICam3DItem itemParent = null) : this(itemType)
        {
            // The flag must be reset afterwards, or later inserts would also leave the items'
            // parents unchanged.
            this.fromList = true;
            this.AddRange(list);
            this.fromList = false;
            if(itemParent != null)
            {
                ItemParent = itemParent;
            }
        }

        /// <summary>
        /// Copies only type, key, key flag and metadata; the clone holds no items and starts
        /// unnumbered.
        /// </summary>
        public Cam3DList(Cam3DList<T> clone) : this()
        {
            this.itemType = clone.ItemType;
            this.id = -1;
            this.key = (string)clone.Key.Clone();
            this.isKeyDefined = clone.IsKeyDefined;

            this.cam3DMetadata.Add(clone.cam3DMetadata, false);
        }


        #endregion Constructors

        #region Lists

        public virtual void Dispose()
        {
            // Handlers are detached first so disposing does not trigger key rebuilds. The items
            // are disposed but stay in the list.
            this.ItemIdChanged -= this.ItemIdChangedHandler;
            this.ItemChanged -= this.ItemChangedHandler;
            this.hashSetCam3DId.Clear();

            if (this != null)
            {
                if (this.Count > 0)
                {
                    foreach (T item in this)
                    {
                        item.Dispose();
                    }
                }
            }            
        }

        public virtual void AddRange(List<T> list)
        {
            if (list != null)
            {
                if (list.Count > 0)
                {
                    foreach (T item in list)
                    {
                        // Each Add goes through InsertItem, so numbering, duplicate checks and
                        // ItemChanged apply per item.
                        this.Add(item);
                    }
                }
            }            
        }

        #endregion Lists

        #region Overrides

        public override string ToString()
        {
            return this.key;
        }

        #region Base List Overrides

        // *** INSERT ***

        protected override void InsertItem(int index, T item)
        {
            // An unnumbered item gets one more than the highest Id held, or 0 in an empty list.
            // With Ids 0, 1 and 4 present, a new item with Id -1 becomes 5.
            int maxId = 0;
            if(this.Count > 0)
            {
                maxId = this.Max(e => e.Id);
                maxId++;
            }

            ItemIdValidate(item, maxId);

            if (item != null)
            {
                // An item whose Id is already held is dropped without error, yet ItemChanged is
                // still raised below.
                if (hashSetCam3DId.Contains(item.Id) == false)
                {
                    // Items added while a list is built from an existing List<T> keep their parent
                    // as it was, so they stay linked to their original owner.
                    if (fromList == false)
                    {
                        item.ItemParent = this;
                    }

                    base.InsertItem(index, item);
                    hashSetCam3DId.Add(item.Id);
                }
            }
            else
            {
                // Inserting a null item empties the whole list and its Id set instead of adding
                // anything.
                hashSetCam3DId.Clear();
                base.ClearItems();
            }
            
            OnItemChanged(new ItemEventArgs(this));            
        }

        // *** REMOVE ***

        protected override void RemoveItem(int index)
        {
            // The Id is taken out of the set before the base removal, while the item can still be
            // read at that index.
            this.hashSetCam3DId.Remove(this[index].Id);

            base.RemoveItem(index);

            OnItemChanged(new ItemEventArgs(this));            
        }

        protected override void ClearItems()
        {
            // A new set replaces the old one, so no Id stays reserved after clearing.
            this.hashSetCam3DId = new HashSet<int>();

            base.ClearItems();

            OnItemChanged(new ItemEventArgs(this));            
        }

        // *** SET ***

        protected override void SetItem(int index, T item)
        {
            // Here the position, not the next free number, becomes the Id of an unnumbered item.
            ItemIdValidate(item, index);

            // Unlike insert, this does not check for duplicates. Setting an unnumbered item at
            // index 2 gives it Id 2 even if another item already holds 2.
            if (item != null)
            {
                item.ItemParent = this;

                hashSetCam3DId.Remove(this[index].Id);
                base.SetItem(index, item);
                hashSetCam3DId.Add(item.Id);
            }
            else
            {
                // As with insert, a null item clears the list.
                hashSetCam3DId.Clear();
                base.ClearItems();
            }

            OnItemChanged(new ItemEventArgs(this));
        }

        #endregion Base List Overrides

        #endregion Overrides



        #region Methods

        #region Lists

        public void RemoveById(int id)
        {
            int indexSel = -1;

            // Only the first item with a matching Id is removed; if none matches, nothing happens.
            // RemoveAt goes through RemoveItem, so the Id set and event stay in step.
            for (int i = 0; i < this.Count; i++)
            {
                T item = this[i];
                if (item.Id == id)
                {
                    indexSel = i;
                    break;
                }
            }
            if (indexSel > -1)
            {
                this.RemoveAt(indexSel);
            }
        }

        public T GetFirst()
        {
            if (this.Count > 0)
            {
                return this[0];
            }
            return default;
        }

        public T GetLast()
        {
            if (this.Count > 0)
            {
                return this[this.Count - 1];
            }
            return default;
        }

        /// <summary>
        /// Returns the first item of the given type, or default when none matches.
        /// </summary>
        public T GetItemByType(ItemType itemType)
        {
            foreach (T item in this)
            {
                if (item.ItemType == itemType)
                {
                    return item;
                }
            }
            return default;
        }

        public T GetItemById(int id)
        {
            // Negative Ids return at once, so an unnumbered item (Id -1) is never found by Id.
            if (id > -1)
            {
                foreach (T item in this)
                {
                    if (item.Id == id)
                    {
                        return item;
                    }
                }
            }
            return default;
        }

        public int GetItemIndexById(int id)
        {
            if (id > -1)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    T item = this[i];
                    if (item.Id == id)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public bool ContainsId(int id)
        {
            if (id > -1)
            {
                foreach (T item in this)
                {
                    if (item.Id == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public T GetItemByKey(string key)
        {
            foreach (T item in this)
            {
                // The key comparison is ordinal and case-sensitive.
                if (item.Key == key)
                {
                    return item;
                }
            }
            return default;
        }

        /// <summary>
        /// The index counts every position, including null entries that are skipped for the type
        /// test.
        /// </summary>
        public int GetItemIndexByType(ItemType itemType)
        {
            int index = -1;
            foreach (T item in this)
            {
                index++;
                if (item != null)
                {
                    if (item.ItemType == itemType)
                    {
                        return index;
                    }
                }
            }
            return -1;
        }
        #endregion List

        #region Private

        private void ItemIdValidate(T item, int id)
        {
            if (item != null)
            {
                // Only unnumbered items are touched; an item that already has an Id keeps it
                // whatever number is passed.
                if (item.Id == -1)
                {
                    if (id != item.Id)
                    {
                        item.Id = id;
                    }
                }
            }            
        }

        #endregion Private

        #endregion Methods

        #region Event Handlers

        private void OnItemIdChanged(ItemEventArgs e)
        {
            if (this.ItemIdChanged != null)
            {
                this.ItemIdChanged(this, e);
            }
        }

        /// <summary>
        /// Called after every list change; being public and virtual, outside code and derived
        /// classes can raise or extend it.
        /// </summary>
        public virtual void OnItemChanged(ItemEventArgs e)
        {
            if (this.ItemChanged != null)
            {
                this.ItemChanged(this, e);
            }
        }

        protected virtual void ItemIdChangedHandler(object sender, ItemEventArgs e)
        {
            // A fixed key, set by the typed-list constructor or copied by the clone constructor,
            // is left alone. Otherwise the key becomes the type name followed by the new Id.
            if (isKeyDefined == false)
            {
                key = Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
            }
        }

        /// <summary>
        /// Does nothing here; since the constructor subscribes it, an override in a derived class
        /// runs on every list change.
        /// </summary>
        protected virtual void ItemChangedHandler(object sender, ItemEventArgs e)
        {
        }

        #endregion Event Handlers

        #region Cloneable

        public virtual object Clone()
        {
            // Returns the empty copy built by the clone constructor, with the same key and
            // metadata but no items.
            Cam3DList<T> list = new Cam3DList<T>(this);
            return list;
        }



        #endregion Cloneable

        #region SortableBindingList

        /// <summary>
        /// Reports searching and sorting as supported to data-binding consumers.
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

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
            get { return sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        /// <summary>
        /// The filter always reads as empty, and assignments are ignored.
        /// </summary>
        public override string Filter
        {
            get { return string.Empty; }
            set { }
        }

        #endregion SortableBindingList

        #region Metadata

        /// <summary>
        /// Writes the list's type name and Id into its metadata; the Cam3DMetadata getter calls
        /// this before returning it.
        /// </summary>
        public virtual void UpdateMetadata()
        {
            cam3DMetadata.Add(CamMetadata.ItemType, itemType.ToString());
            cam3DMetadata.Add(CamMetadata.ItemId, id);
        }

        #endregion Metadata
    }
}
