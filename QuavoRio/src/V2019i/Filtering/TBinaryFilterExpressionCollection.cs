/*
 * Presents a host collection of binary filter expression items through this library's item
 * interface. The properties guard against a missing host object and fall back to 0, false or null,
 * while the methods cast obj straight away. Items leave the collection wrapped in a fresh
 * TBinaryFilterExpressionItem on each read and enter it unwrapped through their Obj. Membership,
 * search and removal are therefore decided on host items rather than on wrapper instances.
 */
using System;

namespace QuavoRio.V2019i.Filtering
{
    using Api=QuavoRio.Api.Filtering;

    [Serializable]
    public class TBinaryFilterExpressionCollection : TFilterExpression, Api.IBinaryFilterExpressionCollection
    {
        public virtual int Count {
            get { return this.obj!=null?((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Count:0; }
        }
        public virtual bool IsReadOnly {
            get { return this.obj!=null?((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsReadOnly:false; }
        }
        public virtual bool IsSynchronized {
            get { return this.obj!=null?((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsSynchronized:false; }
        }
        public virtual object SyncRoot {
            get { return this.obj!=null?((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).SyncRoot:null; }
        }
        public virtual Api.IBinaryFilterExpressionItem this[int Index] {
            // Each read builds a new wrapper around the host item, so two reads of the same index
            // give two different wrapper objects over one host item. The setter does nothing when
            // obj is missing.
            get { return this.obj!=null?new TBinaryFilterExpressionItem((object)((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index]):null; }
            set { if(this.obj!=null) ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index]=(global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)value.Obj; }
        }
        
        /// <summary>
        /// Creates the host collection that this wrapper holds; the object form adopts one built
        /// elsewhere.
        /// </summary>
        public TBinaryFilterExpressionCollection():base()
        {
            obj=new global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection();
        }
        public TBinaryFilterExpressionCollection(object obj):base(obj)
        {
        }
        public virtual void Add(Api.IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Add((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual void Clear()
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Clear();
        }
        /// <summary>
        /// Contains, IndexOf and Remove hand the item's host object to the host collection. The
        /// wrapper itself is never stored, so what matters is the host item it carries.
        /// </summary>
        public virtual bool Contains(Api.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Contains((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        /// <summary>
        /// For a five-slot Array, ArrayIndex 2 and a Count of 3, the host fills buffer slots 2 to
        /// 4, and the loop wraps those same slots into Array[2] to Array[4]. Slots 0 and 1 of Array
        /// are left as they were.
        /// </summary>
        public virtual void CopyTo(Api.IBinaryFilterExpressionItem[] Array, int ArrayIndex)
        {
            // The buffer is sized to the whole target array; the host fills it from ArrayIndex on.
            var array = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[Array.Length];
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).CopyTo(array, ArrayIndex);
            // Each copied host item is wrapped into the caller's array.
            for(int i = 0; i<Count; i++)
                Array[ArrayIndex+i] = new TBinaryFilterExpressionItem((object)array[ArrayIndex+i]);
        }
        /// <summary>
        /// The non-generic enumerator is the generic one, so both walk the collection the same way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// Count is read again on every step, so adding or removing items while enumerating changes
        /// how far the loop runs. Each yielded item is a new wrapper from the indexer.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerator<Api.IBinaryFilterExpressionItem> GetEnumerator()
        {
            for(int i = 0; i<Count; i++)
                yield return this[i];
        }
        /// <summary>
        /// GetFirst and GetLast wrap the host's result in a new wrapper on every call.
        /// </summary>
        public virtual Api.IBinaryFilterExpressionItem GetFirst()
        {
            return new TBinaryFilterExpressionItem((object)((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetFirst());
        }
        public virtual Api.IBinaryFilterExpressionItem GetLast()
        {
            return new TBinaryFilterExpressionItem((object)((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetLast());
        }
        public virtual int IndexOf(Api.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IndexOf((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        /// <summary>
        /// Index is passed to the host unchanged, so range checks are the host's.
        /// </summary>
        public virtual void Insert(int Index, Api.IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Insert(Index, (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual bool IsFirst(Api.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsFirst((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }
        public virtual bool IsLast(Api.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsLast((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }
        public virtual bool Remove(Api.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Remove((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }
        public virtual void RemoveAt(int Index)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).RemoveAt(Index);
        }
    }
}
