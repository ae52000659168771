/*
 * Presents a Tekla BinaryFilterExpressionCollection as an IList of IBinaryFilterExpressionItem.
 * Each member casts obj to the Tekla collection and forwards the call, unwrapping item arguments
 * through Obj and wrapping returned Tekla items in a new TBinaryFilterExpressionItem. Count,
 * IsReadOnly, IsSynchronized, SyncRoot and the indexer fall back to 0, false, null or a no-op when
 * obj is null, while the list methods use obj directly. Enumeration runs over Count and the
 * indexer, not over the Tekla collection's own enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {

   [System.Serializable()]
   public class TBinaryFilterExpressionCollection : TFilterExpression, QuavoRio.Api.Filtering.IBinaryFilterExpressionCollection
      , IList<QuavoRio.Api.Filtering.IBinaryFilterExpressionItem> {
      /// <summary>
      /// Read again at each step of GetEnumerator and CopyTo, so it reflects the collection at that
      /// moment.
      /// </summary>
      public virtual int Count {
         get {
            if (obj == null) return 0;
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Count;
         }
      }
      public virtual bool IsReadOnly {
         get {
            if (obj == null) return false;
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsReadOnly;
         }
      }
      public virtual bool IsSynchronized {
         get {
            if (obj == null) return false;
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsSynchronized;
         }
      }
      public virtual object SyncRoot {
         get {
            if (obj == null) return null;
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).SyncRoot;
         }
      }
      /// <summary>
      /// Each get wraps the Tekla item in a new object, so two reads of one index never return the
      /// same reference. A null value throws NullReferenceException on value.Obj.
      /// </summary>
      public virtual IBinaryFilterExpressionItem this[int Index] {
         set { if (obj != null) ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index] = (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)value.Obj; }         get {
            if (obj == null) return null;
            return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index]);
         }
      }
      /// <summary>
      /// Gives obj a fresh Tekla collection, so the list methods, which do not check obj, have
      /// something to act on.
      /// </summary>
      public TBinaryFilterExpressionCollection() {
         obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection();
      }
      public TBinaryFilterExpressionCollection(object obj) 
      : base(obj) {
      }
      /// <summary>
      /// Item.Obj must wrap a Tekla BinaryFilterExpressionItem. Contains, IndexOf, Insert, Remove,
      /// IsFirst and IsLast cast the same way, so the Tekla collection does the matching on the
      /// wrapped item, not on the wrapper.
      /// </summary>
      public virtual void Add(IBinaryFilterExpressionItem Item) {
         ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Add((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
      }
      public virtual void Clear() {
         ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Clear();
      }
      public virtual bool Contains(IBinaryFilterExpressionItem Item) {
         return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Contains((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
      }
      /// <summary>
      /// The Tekla items are copied into a Tekla array from ArrayIndex on, then wrapped into Array.
      /// </summary>
      public virtual void CopyTo(IBinaryFilterExpressionItem[] Array, int ArrayIndex) {

         // Sized to the whole target array so the Tekla copy can use the same ArrayIndex offset.
         var objs = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[Array.Length];
         ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).CopyTo((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[])objs, ArrayIndex);
         // Only the filled slots are wrapped: with Array.Length 5, ArrayIndex 2 and Count 3, the
         // loop sets Array[2] to Array[4], and Array[0] and Array[1] stay as they were.
         for (int i = ArrayIndex; i < ArrayIndex + Count; i++) {
            Array[i] = new TBinaryFilterExpressionItem(objs[i]);
         }
      }
      IEnumerator IEnumerable.GetEnumerator() {
         return GetEnumerator();
      }
      /// <summary>
      /// Deferred: nothing runs until the first MoveNext. With obj null, Count is 0, so the loop
      /// ends at once.
      /// </summary>
      public virtual IEnumerator<IBinaryFilterExpressionItem> GetEnumerator() {
         for (int i = 0; i < Count; i++) {
            yield return this[i];
         }
      }
      /// <summary>
      /// Like the indexer, GetFirst and GetLast return a new wrapper on each call.
      /// </summary>
      public virtual IBinaryFilterExpressionItem GetFirst() {
         return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetFirst());
      }
      public virtual IBinaryFilterExpressionItem GetLast() {
         return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetLast());
      }
      public virtual int IndexOf(IBinaryFilterExpressionItem Item) {
         return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IndexOf((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
      }
      public virtual void Insert(int Index, IBinaryFilterExpressionItem Item) {
         ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Insert(Index, (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
      }
      public virtual bool IsFirst(IBinaryFilterExpressionItem BinaryFilterExpressionItem) {
         return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsFirst((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
      }
      public virtual bool IsLast(IBinaryFilterExpressionItem BinaryFilterExpressionItem) {
         return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsLast((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
      }
      public virtual bool Remove(IBinaryFilterExpressionItem Item) {
         return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Remove((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
      }
      public virtual void RemoveAt(int Index) {
         ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).RemoveAt((int)Index);
      }


   }
}
