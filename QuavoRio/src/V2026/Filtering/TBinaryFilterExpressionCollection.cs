/*
 * Presents a core binary filter expression collection as a generic IList of item wrappers. Every
 * member forwards to the wrapped core collection. Items are unwrapped through their Obj on the way
 * in, and each core item is wrapped in a new TBinaryFilterExpressionItem on the way out. Property
 * getters fall back to 0, false or null when no core collection is held, while the methods cast
 * obj directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavoRio.Api.Filtering;

using Core = global::Tekla.Structures.Filtering;
using Tekla = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    [global::System.Serializable]
    public class TBinaryFilterExpressionCollection: TFilterExpression, Api.Filtering.IBinaryFilterExpressionCollection, System.Collections.Generic.IList<Api.Filtering.IBinaryFilterExpressionItem>
    {
        /// <summary>
        /// Count drives both the enumerator and CopyTo, so a missing core collection reads as
        /// empty.
        /// </summary>
        public virtual int Count { get { return obj == null ? 0 : ((Core.BinaryFilterExpressionCollection)obj).Count; } }
        public virtual bool IsReadOnly { get { return obj == null ? false : ((Core.BinaryFilterExpressionCollection)obj).IsReadOnly; } }
        public virtual bool IsSynchronized { get { return obj == null ? false : ((Core.BinaryFilterExpressionCollection)obj).IsSynchronized; } }
        public virtual object SyncRoot { get { return obj == null ? null : ((Core.BinaryFilterExpressionCollection)obj).SyncRoot; } }
        /// <summary>
        /// Each read creates a fresh wrapper, so two reads of one index give distinct wrapper
        /// objects. The setter is skipped when no core collection is held.
        /// </summary>
        public virtual Api.Filtering.IBinaryFilterExpressionItem this[int Index] { get { return obj == null ? null : new TBinaryFilterExpressionItem(((Core.BinaryFilterExpressionCollection)obj)[Index]); } set { if (obj != null) ((Core.BinaryFilterExpressionCollection)obj)[Index] = (Core.BinaryFilterExpressionItem)value.Obj; } }
    
        public TBinaryFilterExpressionCollection() { obj = new Core.BinaryFilterExpressionCollection(); }
        public TBinaryFilterExpressionCollection(object obj) : base(obj) { }
    
        /// <summary>
        /// Add, Insert and the lookups below cast Item.Obj to the core item type, so each item must
        /// wrap a core BinaryFilterExpressionItem.
        /// </summary>
        public virtual void Add(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            ((Core.BinaryFilterExpressionCollection)obj).Add((Core.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void Clear()
        {
            ((Core.BinaryFilterExpressionCollection)obj).Clear();
        }

        /// <summary>
        /// Membership is decided by the core collection on the unwrapped item, not by wrapper
        /// identity.
        /// </summary>
        public virtual bool Contains(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((Core.BinaryFilterExpressionCollection)obj).Contains((Core.BinaryFilterExpressionItem)Item.Obj);
        }

        /// <summary>
        /// Builds a core array the same length as Array; the core CopyTo fills it from ArrayIndex
        /// on, and those items are wrapped into Array.
        /// </summary>
        public virtual void CopyTo(Api.Filtering.IBinaryFilterExpressionItem[] Array, int ArrayIndex)
        {
            Core.BinaryFilterExpressionItem[] a = new Core.BinaryFilterExpressionItem[Array.Length];
            ((Core.BinaryFilterExpressionCollection)obj).CopyTo(a, ArrayIndex);
            // Only the Count slots starting at ArrayIndex are wrapped. For example, ArrayIndex 2
            // and Count 3 fill Array[2] to Array[4] and leave the other slots untouched.
            for (int i = ArrayIndex; i < ArrayIndex + Count; i++)
                Array[i] = new TBinaryFilterExpressionItem(a[i]);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public virtual System.Collections.Generic.IEnumerator<Api.Filtering.IBinaryFilterExpressionItem> GetEnumerator()
        {
            // Count is re-read on every step and items come through the indexer, so each yielded
            // item is a new wrapper.
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        public virtual Api.Filtering.IBinaryFilterExpressionItem GetFirst()
        {
            // The core result is always wrapped, so the caller gets a wrapper even when the core
            // returns null; GetLast below works the same way.
            return new TBinaryFilterExpressionItem(((Core.BinaryFilterExpressionCollection)obj).GetFirst());
        }

        public virtual Api.Filtering.IBinaryFilterExpressionItem GetLast()
        {
            return new TBinaryFilterExpressionItem(((Core.BinaryFilterExpressionCollection)obj).GetLast());
        }

        public virtual int IndexOf(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((Core.BinaryFilterExpressionCollection)obj).IndexOf((Core.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void Insert(int Index, Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            ((Core.BinaryFilterExpressionCollection)obj).Insert(Index, (Core.BinaryFilterExpressionItem)Item.Obj);
        }

        /// <summary>
        /// IsFirst and IsLast test the unwrapped core item against the core collection's ends.
        /// </summary>
        public virtual bool IsFirst(Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((Core.BinaryFilterExpressionCollection)obj).IsFirst((Core.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual bool IsLast(Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((Core.BinaryFilterExpressionCollection)obj).IsLast((Core.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual bool Remove(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((Core.BinaryFilterExpressionCollection)obj).Remove((Core.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void RemoveAt(int Index)
        {
            ((Core.BinaryFilterExpressionCollection)obj).RemoveAt(Index);
        }
    }
}
