/*
 * Exposes a native BinaryFilterExpressionCollection as an IList of wrapper items, so callers see
 * IBinaryFilterExpressionItem values while the native collection holds the data. Items passed in
 * are unwrapped through Obj and cast to the native item type, and items read out are wrapped in
 * new TBinaryFilterExpressionItem objects. The parameterless constructor starts an empty native
 * collection, and the object constructor adopts an existing one. When obj is null, Count,
 * IsReadOnly, IsSynchronized, SyncRoot and the indexer fall back to 0, false, null or doing
 * nothing, while the other methods cast obj directly.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TBinaryFilterExpressionCollection : TFilterExpression, QuavoRio.Api.Filtering.IBinaryFilterExpressionCollection, QuavoRio.Api.Filtering.IFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla, System.Collections.Generic.IList<QuavoRio.Api.Filtering.IBinaryFilterExpressionItem>, System.Collections.Generic.ICollection<QuavoRio.Api.Filtering.IBinaryFilterExpressionItem>, System.Collections.Generic.IEnumerable<QuavoRio.Api.Filtering.IBinaryFilterExpressionItem>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is also the bound used by GetEnumerator and CopyTo, so with no native collection
        /// both see zero items.
        /// </summary>
        public virtual int Count
        {
            get
            {
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Count;
            }
        }
        public virtual bool IsReadOnly
        {
            get
            {
                if (obj == null) return false;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsReadOnly;
            }
        }
        public virtual bool IsSynchronized
        {
            get
            {
                if (obj == null) return false;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsSynchronized;
            }
        }
        public virtual object SyncRoot
        {
            get
            {
                if (obj == null) return null;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).SyncRoot;
            }
        }
        public virtual IBinaryFilterExpressionItem this[int Index]
        {
            get
            {
                if (obj == null) return null;
                // Each read builds a fresh wrapper around the native item, so two reads of the
                // same index give distinct wrapper objects. The valid index range is whatever the
                // native indexer accepts.
                return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index]);
            }
            set
            {
                // A value whose Obj is not a native BinaryFilterExpressionItem throws
                // InvalidCastException. When obj is null the assignment is dropped without error.
                if (obj != null) ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index] = (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)value.Obj;
            }
        }
        public TBinaryFilterExpressionCollection()
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection();
        }
        public TBinaryFilterExpressionCollection(object obj) : base(obj)
        {
        }
        /// <summary>
        /// Add, Contains, IndexOf, Remove and the other item methods pass on the unwrapped native
        /// item, so membership and position are decided by the native collection, not by wrapper
        /// identity.
        /// </summary>
        public virtual void Add(IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Add((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual void Clear()
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Clear();
        }
        public virtual bool Contains(IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Contains((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        /// <summary>
        /// The native items are copied into a native array from ArrayIndex on, then wrapped into
        /// Array.
        /// </summary>
        public virtual void CopyTo(IBinaryFilterExpressionItem[] Array, int ArrayIndex)
        {
            int i = ArrayIndex;
            // The native buffer has the same length as Array so that positions line up. For
            // example, with an Array of length 5, ArrayIndex 2 and Count 3, native CopyTo fills
            // slots 2 to 4, the loop wraps exactly those, and Array[0] and Array[1] are left
            // untouched.
            global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[] array = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[Array.Length];
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).CopyTo(array, ArrayIndex);
            // The upper bound reads Count again, and it has to match the number of items the
            // native CopyTo wrote.
            for(; i < ArrayIndex + Count; i++)
            {
                Array[i] = new TBinaryFilterExpressionItem(array[i]);
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the generic one, so both walk the same indexes.
            return GetEnumerator();
        }
        public virtual System.Collections.Generic.IEnumerator<IBinaryFilterExpressionItem> GetEnumerator()
        {
            // Iterates by index through the virtual indexer and re-reads Count on each step, so
            // each yielded item is a new wrapper.
            for(int i = 0; i < Count; i++)
                yield return this[i];
        }
        /// <summary>
        /// GetFirst and GetLast wrap whatever the native call returns in a new item wrapper.
        /// </summary>
        public virtual IBinaryFilterExpressionItem GetFirst()
        {
            return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetFirst());
        }
        public virtual IBinaryFilterExpressionItem GetLast()
        {
            return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetLast());
        }
        public virtual int IndexOf(IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IndexOf((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual void Insert(int Index, IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Insert(Index, (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual bool IsFirst(IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsFirst((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }
        public virtual bool IsLast(IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsLast((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }
        public virtual bool Remove(IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Remove((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual void RemoveAt(int Index)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).RemoveAt(Index);
        }
    }
}
