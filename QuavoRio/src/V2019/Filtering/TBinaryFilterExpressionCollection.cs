/*
 * Wraps a Tekla BinaryFilterExpressionCollection, stored in the inherited obj field, behind the
 * wrapper interface for a list of binary filter items. Items cross the boundary in both
 * directions. Incoming items are unwrapped through Obj and cast to the Tekla item type, and
 * outgoing Tekla items are wrapped in new TBinaryFilterExpressionItem objects. The properties and
 * indexer fall back to defaults when obj is null, while the methods cast obj directly and so need
 * it set. Enumeration is built on Count and the indexer, not on the Tekla enumerator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace QuavoRio.V2019.Filtering
{
    [Serializable()]
    public class TBinaryFilterExpressionCollection : TFilterExpression, Api.Filtering.IBinaryFilterExpressionCollection
    {
        /// <summary>
        /// Reports 0 when obj is null, so GetEnumerator yields nothing for a wrapper without a
        /// Tekla collection.
        /// </summary>
        public virtual int Count
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Count;
                else
                    return 0;
            }
        }

        public virtual bool IsReadOnly
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsReadOnly;
                else
                    return false;
            }
        }

        public virtual bool IsSynchronized
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsSynchronized;
                else
                    return false;
            }
        }

        public virtual object SyncRoot
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).SyncRoot;
                else
                    return null;
            }
        }

        /// <summary>
        /// Each read builds a new TBinaryFilterExpressionItem around the Tekla item at Index, so
        /// two reads of the same slot give distinct wrapper objects holding the same Tekla item.
        /// </summary>
        public virtual Api.Filtering.IBinaryFilterExpressionItem this[int Index]
        {
            get
            {
                if (obj != null)
                    return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index]);
                else
                    return null;
            }

            // With obj null the assignment is dropped without error. Otherwise value.Obj must be a
            // Tekla BinaryFilterExpressionItem, or the cast throws.
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index] = (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)value.Obj;
            }
        }

        public TBinaryFilterExpressionCollection()
            : base()
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection();
        }

        public TBinaryFilterExpressionCollection(object obj)
            : base(obj)
        { }

        /// <summary>
        /// Stores the Tekla item the wrapper holds, not the wrapper itself, so later reads return
        /// new wrappers around it.
        /// </summary>
        public virtual void Add(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Add((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void Clear()
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Clear();
        }

        /// <summary>
        /// Contains, IndexOf, Remove, IsFirst and IsLast all pass the unwrapped Tekla item, so the
        /// Tekla collection decides matches against its own items.
        /// </summary>
        public virtual bool Contains(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Contains((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void CopyTo(Api.Filtering.IBinaryFilterExpressionItem[] Array, int ArrayIndex)
        {
            // The Tekla array has the same length as the caller's array; slots of Array may be
            // null before the call.
            global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[] t = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[Array.Length];
            // The Tekla CopyTo fills t from ArrayIndex onwards; those items are wrapped and
            // written back to Array.
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).CopyTo(t, ArrayIndex);
            // Copies Count items. With Count 2 and ArrayIndex 3, t[3] and t[4] are wrapped into
            // Array[3] and Array[4], and slots before ArrayIndex stay untouched.
            for (int i = ArrayIndex; i < ArrayIndex + Count; i++)
                Array[i] = new TBinaryFilterExpressionItem(t[i]);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the same index
        /// loop.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Reads Count and the indexer again on each step, so items added or removed during
        /// enumeration change what is yielded; no change check is made.
        /// </summary>
        public virtual IEnumerator<Api.Filtering.IBinaryFilterExpressionItem> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        public virtual Api.Filtering.IBinaryFilterExpressionItem GetFirst()
        {
            return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetFirst());
        }

        public virtual Api.Filtering.IBinaryFilterExpressionItem GetLast()
        {
            return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetLast());
        }

        public virtual int IndexOf(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IndexOf((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void Insert(int Index, Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Insert(Index, (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual bool IsFirst(Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsFirst((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual bool IsLast(Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsLast((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual bool Remove(Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Remove((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        /// <summary>
        /// RemoveAt and Insert pass Index straight to the Tekla collection, which decides how
        /// out-of-range values are handled.
        /// </summary>
        public virtual void RemoveAt(int Index)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).RemoveAt(Index);
        }
    }
}
