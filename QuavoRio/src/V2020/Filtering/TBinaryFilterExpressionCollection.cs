/*
 * Presents a Tekla BinaryFilterExpressionCollection as an IList of IBinaryFilterExpressionItem
 * objects. Writes unwrap each item through Obj and cast it to the Tekla item before delegating.
 * Reads wrap each Tekla item in a new TBinaryFilterExpressionItem, so two reads of the same index
 * give distinct objects around one Tekla item. The property getters and the indexer tolerate a
 * null obj, while the list methods cast obj directly.
 */
using System.Collections;
using System.Collections.Generic;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public class TBinaryFilterExpressionCollection : TFilterExpression, IBinaryFilterExpressionCollection, IList<IBinaryFilterExpressionItem>
    {
        #region IBinaryFilterExpressionCollection members
        public virtual

        int

        Count
        {
            get
            {
                // With no wrapped collection the count is 0, which also makes enumeration yield
                // nothing.
                if (obj == null) return 0;
                return ((BinaryFilterExpressionCollection)obj).Count;
            }
        }

        public virtual

        bool

        IsReadOnly
        {
            get
            {
                if (obj == null) return false;
                return ((BinaryFilterExpressionCollection)obj).IsReadOnly;
            }
        }

        public virtual

        bool

        IsSynchronized
        {
            get
            {
                if (obj == null) return false;
                return ((BinaryFilterExpressionCollection)obj).IsSynchronized;
            }
        }

        public virtual

        object

        SyncRoot
        {
            get
            {
                if (obj == null) return null;
                return ((BinaryFilterExpressionCollection)obj).SyncRoot;
            }
        }

        public virtual

        IBinaryFilterExpressionItem

        this[int Index]
        {
            get
            {
                if (obj == null) return null;
                // Each read makes a new TBinaryFilterExpressionItem, so results of this indexer
                // are not reference-equal to each other. Contains, IndexOf and Remove work on the
                // unwrapped Tekla item instead.
                var item = ((BinaryFilterExpressionCollection)obj)[Index];
                return new TBinaryFilterExpressionItem(item);
            }
            set
            {
                // A set made while there is no wrapped collection is silently dropped.
                if (obj == null) return;
                ((BinaryFilterExpressionCollection)obj)[Index] = (BinaryFilterExpressionItem)value.Obj;
            }
        }

        public TBinaryFilterExpressionCollection() : base()
        {
            obj = new BinaryFilterExpressionCollection();
        }

        public TBinaryFilterExpressionCollection(object obj) : base(obj)
        {
        }

        public virtual

        void

        Add(IBinaryFilterExpressionItem Item)
        {
            ((BinaryFilterExpressionCollection)obj).Add((BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual

        void

        Clear()
        {
            ((BinaryFilterExpressionCollection)obj).Clear();
        }

        public virtual

        bool

        Contains(IBinaryFilterExpressionItem Item)
        {
            // Membership is decided by the Tekla collection on the unwrapped item, so two objects
            // wrapping the same Tekla item give the same answer.
            return ((BinaryFilterExpressionCollection)obj).Contains((BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual

        void

        CopyTo(IBinaryFilterExpressionItem[] Array, int ArrayIndex)
        {
            // Copies the Tekla items into an unwrapped array, then wraps each one into Array
            // starting at ArrayIndex.
            var items = new BinaryFilterExpressionItem[Count];
            ((BinaryFilterExpressionCollection)obj).CopyTo(items, 0);
            // Array must have room for Count entries from ArrayIndex on; with Count 3 and
            // ArrayIndex 2, slots 2, 3 and 4 are filled.
            for (int i = 0; i < items.Length; i++) Array[ArrayIndex + i] = new TBinaryFilterExpressionItem(items[i]);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public virtual

        IEnumerator<IBinaryFilterExpressionItem>

        GetEnumerator()
        {
            // Count and the indexer are read again on every step, so items added or removed during
            // enumeration change what is yielded rather than raising an error.
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        public virtual

        IBinaryFilterExpressionItem

        GetFirst()
        {
            // A new TBinaryFilterExpressionItem is returned whatever GetFirst gives back, so a
            // null result from Tekla arrives as an item with a null obj, not as null.
            return new TBinaryFilterExpressionItem(((BinaryFilterExpressionCollection)obj).GetFirst());
        }

        public virtual

        IBinaryFilterExpressionItem

        GetLast()
        {
            return new TBinaryFilterExpressionItem(((BinaryFilterExpressionCollection)obj).GetLast());
        }

        public virtual

        int

        IndexOf(IBinaryFilterExpressionItem Item)
        {
            return ((BinaryFilterExpressionCollection)obj).IndexOf((BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual

        void

        Insert(int Index, IBinaryFilterExpressionItem Item)
        {
            ((BinaryFilterExpressionCollection)obj).Insert(Index, (BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual

        bool

        IsFirst(IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((BinaryFilterExpressionCollection)obj).IsFirst((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual

        bool

        IsLast(IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((BinaryFilterExpressionCollection)obj).IsLast((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual

        bool

        Remove(IBinaryFilterExpressionItem Item)
        {
            // Returns the Tekla result, so false means the unwrapped item was not found.
            return ((BinaryFilterExpressionCollection)obj).Remove((BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual

        void

        RemoveAt(int Index)
        {
            ((BinaryFilterExpressionCollection)obj).RemoveAt(Index);
        }
        #endregion
    }
}
