using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// Collection of guid parts keyed by part Id, so adding two parts with the same Id throws.
    /// Relays every part's selection change as its own SelectedGuidChanged event.
    /// </summary>
    public class GuidAssembly : KeyedCollection<int, GuidPart>
    {
        private int _id = -1;

        public int Id
        {
            get { return _id; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Event accessors swap the delegate with a compare-and-exchange loop, so concurrent
        /// subscribe and unsubscribe calls cannot lose a handler.
        /// </summary>
        private EventHandler _selectedGuidChanged;
        public event EventHandler SelectedGuidChanged
        {
            add
            {
                EventHandler handler2;
                EventHandler handler = _selectedGuidChanged;

                do
                {
                    handler2 = handler;
                    EventHandler combined = (EventHandler)Delegate.Combine(handler2, value);
                    // If another thread changed the field between the read and the exchange, the
                    // returned value differs from handler2 and the loop retries with the newer
                    // delegate.
                    handler = System.Threading.Interlocked.CompareExchange(ref _selectedGuidChanged, combined, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = _selectedGuidChanged;

                do
                {
                    handler2 = handler;
                    EventHandler removed = (EventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _selectedGuidChanged, removed, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidAssembly"/> class.
        /// </summary>
        /// <param name="id">Entry ID of the guid assembly.</param>
        /// <param name="name">Name of the guid assembly.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        ///		The parameter <paramref name="id"/> is less or equal zero.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        ///		The parameter <paramref name="name"/> is null or has only whitespaces.
        /// </exception>
        public GuidAssembly(int id, string name)
        {
            // Id must be positive; the field default of -1 marks an unset id.
            if (id <= 0)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException("name");
            }

            _id = id;
            _name = name;
        }

        protected virtual void OnSelectedGuidChanged()
        {
            // Raised through the field directly; with no subscribers nothing happens.
            if (_selectedGuidChanged != null)
            {
                _selectedGuidChanged(this, new EventArgs());
            }
        }

        protected override void InsertItem(int index, GuidPart item)
        {
            base.InsertItem(index, item);
            // Every inserted part is subscribed so a change on any of its instances bubbles up to
            // this assembly.
            item.SelectedGuidChanged += item_SelectedGuidChanged;
        }

        protected override void RemoveItem(int index)
        {
            // Unsubscribe before removal while the item is still reachable by index, so a removed
            // part stops raising this assembly's event.
            Items[index].SelectedGuidChanged -= item_SelectedGuidChanged;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (GuidPart item in this)
            {
                item.SelectedGuidChanged -= item_SelectedGuidChanged;
            }

            base.ClearItems();
        }

        protected override void SetItem(int index, GuidPart item)
        {
            GuidPart oldItem = Items[index];
            base.SetItem(index, item);
            oldItem.SelectedGuidChanged -= item_SelectedGuidChanged;
            item.SelectedGuidChanged += item_SelectedGuidChanged;
        }

        protected override int GetKeyForItem(GuidPart item)
        {
            // A null part has no key; rejecting it here keeps nulls out of the keyed collection.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            return item.Id;
        }

        void item_SelectedGuidChanged(object sender, EventArgs e)
        {
            OnSelectedGuidChanged();
        }

        /// <summary>
        /// <para>Validates the guid assembly and its guid parts.</para>
        /// <para>The guid assembly is valid if every guid part in the collection is valid.</para>
        /// <para>A guid part is valid if all guid part instances (virtual part instances that correspond to the quantity of the guid part) have a selected guid and every selected guid is unique.</para>
        /// </summary>
        /// <returns>true if the guid assembly is valid; otherwise, false.</returns>
        public bool Validate()
        {
            // Stops at the first invalid part; an assembly with no parts is valid.
            foreach (GuidPart item in this)
            {
                if (!item.Validate())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resets all selected guids to null.
        /// </summary>
        public void Reset()
        {
            foreach (GuidPart item in this)
            {
                item.Reset();
            }
        }

        /// <summary>
        /// Sets the selected guids of the guid parts.
        /// </summary>
        /// <param name="sub">The sub assemblies and their key objects that are previously persisted.</param>
        /// <exception cref="System.ArgumentException">
        /// 	<para>
        /// 		One or more elements are missing.
        /// 	</para>
        /// </exception>
        public void Load(List<IGuidInfo> sub)
        {
            // For each part, collects the values from its GuidList that match a stored record on
            // KeyRiId, KeyDiId and value. Matches are gathered in the order of sub, then GuidList.
            foreach (GuidPart item1 in this)
            {
                List<GuidPartValue> selectedPartGuidList = new List<GuidPartValue>();

                foreach (IGuidInfo item2 in sub)
                {
                    foreach (GuidPartValue item3 in item1.GuidList)
                    {
                        if (item3.KeyRiId == item2.KeyRiId && item3.KeyDiId == item2.KeyDiId && item3.Value == item2.GuidInt)
                        {
                            selectedPartGuidList.Add(item3);
                        }
                    }
                }

                // Assigns matches to instances by position: the first match goes to instance 0,
                // and so on. If fewer matches than the part's quantity were found, the list
                // indexer throws ArgumentOutOfRangeException. Surplus matches are ignored.
                for (int i = 0; i < item1.Count; i++)
                {
                    item1[i].SelectedGuid = selectedPartGuidList[i];
                }
            }
        }

        /// <summary>
        /// Gets the selected guids with references to their key objects in the sub assemblies to persist the data.
        /// </summary>
        /// <param name="ord">The order of the guid assembly in the parent assembly.</param>
        /// <returns></returns>
        public List<IGuidInfo> Save(int ord)
        {
            // One record per part instance, all carrying this assembly's Id and the given ord.
            // Every instance needs a selected guid here, or reading its fields throws; callers are
            // expected to check Validate first.
            GuidInfo subAssGuid = default(GuidInfo);
            List<IGuidInfo> list = new List<IGuidInfo>();

            foreach (GuidPart guidPart in this)
            {
                foreach (GuidPartInstance guidPartInstance in guidPart)
                {
                    subAssGuid = new GuidInfo();

                    subAssGuid.AssId = _id;
                    subAssGuid.Ord = ord;
                    subAssGuid.KeyRiId = guidPartInstance.SelectedGuid.KeyRiId;
                    subAssGuid.KeyDiId = guidPartInstance.SelectedGuid.KeyDiId;
                    subAssGuid.GuidInt = guidPartInstance.SelectedGuid.Value;
                    subAssGuid.SubAssId = guidPartInstance.SelectedGuid.SubAssId;

                    list.Add(subAssGuid);
                }
            }

            return list;
        }
    }
}
