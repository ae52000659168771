/*
 * Adapts a Tekla Structures BinaryFilterExpressionCollection to IBinaryFilterExpressionCollection
 * by forwarding each call to the inner collection held in obj. Arguments are unwrapped through
 * their Obj and cast to the Tekla item type. Results are wrapped in a fresh
 * TBinaryFilterExpressionItem on every read. The properties and the indexer tolerate a null obj by
 * returning defaults or ignoring writes, but the list operations cast obj directly and need a
 * wrapped collection. Enumeration is built on Count and the indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public class TBinaryFilterExpressionCollection : TFilterExpression, IBinaryFilterExpressionCollection
    {
        public virtual int Count
        {
            get
            {
                // A wrapper made from a null object reports zero items, so enumerating it yields
                // nothing.
                if (obj == null) { return 0; }
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Count;
            }
        }
        public virtual bool IsReadOnly
        {
            get
            {
                if (obj == null) { return false; }
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsReadOnly;
            }
        }
        public virtual bool IsSynchronized
        {
            get
            {
                if (obj == null) { return false; }
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsSynchronized;
            }
        }
        public virtual object SyncRoot
        {
            get
            {
                if (obj == null) { return null; }
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).SyncRoot;
            }
        }
        public virtual IBinaryFilterExpressionItem this[int Index]
        {
            get
            {
                // Each read builds a new wrapper, so two reads of one index are distinct wrapper
                // objects and are not reference-equal.
                if (obj == null) { return null; }
                return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index]);
            }
            set
            {
                // Writes are dropped silently when no collection is wrapped. Otherwise value must
                // be non-null, since its Obj is read and cast to the Tekla item type.
                if (obj != null)
                {
                    ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index] = (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)value.Obj;
                }
            }
        }
        public TBinaryFilterExpressionCollection() : base()
        { obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection(); }
        public TBinaryFilterExpressionCollection(object obj) : base(obj) {  }
        public virtual void Add(IBinaryFilterExpressionItem Item)
        { ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Add((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj); }
        public virtual void Clear() { ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Clear(); }
        public virtual bool Contains(IBinaryFilterExpressionItem Item)
        { return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Contains((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj); }
        public virtual void CopyTo(IBinaryFilterExpressionItem[] Array, int ArrayIndex)
        {
            var a = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[Array.Length];
            for (var n = 0; n < Array.Length; n++) { a[n] = Array[n] == null ? null : (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Array[n].Obj; }
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).CopyTo(a, ArrayIndex);
            for (var n = 0; n < Array.Length; n++) { if (a[n] != null) { Array[n] = new TBinaryFilterExpressionItem(a[n]); } }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        { return GetEnumerator(); }
        public virtual System.Collections.Generic.IEnumerator<IBinaryFilterExpressionItem> GetEnumerator()
        {
            // Count is read again before each step, so items added or removed during the loop
            // change how far it runs. Each yielded item is a new wrapper from the indexer.
            for (var n = 0; n < Count; n++) { yield return this[n]; }
        }
        /// <summary>
        /// The result is always wrapped, so if the inner collection returns null the caller gets a
        /// wrapper whose obj is null rather than null itself; GetLast behaves the same way.
        /// </summary>
        public virtual IBinaryFilterExpressionItem GetFirst()
        { return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetFirst()); }
        public virtual IBinaryFilterExpressionItem GetLast()
        { return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetLast()); }
        public virtual int IndexOf(IBinaryFilterExpressionItem Item)
        { return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IndexOf((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj); }
        public virtual void Insert(int Index, IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Insert(Index,
                (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual bool IsFirst(IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsFirst(
                (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }
        public virtual bool IsLast(IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsLast(
                (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }
        public virtual bool Remove(IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Remove(
                (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual void RemoveAt(int Index) { ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).RemoveAt(Index); }
    }
}
