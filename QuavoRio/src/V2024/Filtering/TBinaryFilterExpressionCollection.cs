/*
 * Exposes a Tekla binary filter expression collection through the wrapper item interface. Items
 * going in are unwrapped through Obj, and items coming out are wrapped in new
 * TBinaryFilterExpressionItem objects. The properties and the indexer fall back to defaults when
 * no Tekla collection is wrapped, but the methods cast obj directly and need one. Enumeration runs
 * over Count and the indexer. Because the collection is a filter expression itself, it can be
 * placed inside an item and nested.
 */
using System;
using System.Collections.Generic;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TBinaryFilterExpressionCollection : TFilterExpression, QuavoRio.Api.Filtering.IBinaryFilterExpressionCollection
    {
        /// <summary>
        /// Count is 0 when no collection is wrapped, so enumeration then yields nothing.
        /// </summary>
        public virtual int Count
        {
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Count;
            }
        }
        /// <summary>
        /// When nothing is wrapped, IsReadOnly and IsSynchronized read false and SyncRoot reads
        /// null.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsReadOnly;
            }
        }
        public virtual bool IsSynchronized
        {
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsSynchronized;
            }
        }

        public virtual object SyncRoot
        {
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).SyncRoot;
            }
        }

        /// <summary>
        /// Each read builds a new wrapper around the Tekla item at Index, through the item's object
        /// constructor, so two reads of one index give different wrappers. Index goes straight to
        /// the Tekla collection, which decides what out-of-range values do.
        /// </summary>
        public virtual QuavoRio.Api.Filtering.IBinaryFilterExpressionItem this[int Index]
        {
            get
            {
                if (obj == null)
                    return default;
                return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index]);
            }
            set
            {
                // With no wrapped collection the assignment is dropped, and a null value throws on
                // value.Obj.
                if (obj != null)
                    ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj)[Index] = (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)value.Obj;
            }
        }

        public TBinaryFilterExpressionCollection()
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection();
        }
        public TBinaryFilterExpressionCollection(object obj) : base(obj) { }

        /// <summary>
        /// Add, Contains, IndexOf, Insert, IsFirst, IsLast and Remove all pass the argument's Obj.
        /// Lookups therefore compare the Tekla items inside the wrappers rather than the wrapper
        /// objects, which matters because the indexer hands out new wrappers.
        /// </summary>
        public virtual void Add(QuavoRio.Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Add((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void Clear()
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Clear();
        }

        public virtual bool Contains(QuavoRio.Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Contains((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        /// <summary>
        /// Builds a Tekla array the same length as Array, copies the Tekla items into it from
        /// ArrayIndex on, and wraps them into Array.
        /// </summary>
        public virtual void CopyTo(QuavoRio.Api.Filtering.IBinaryFilterExpressionItem[] Array, int ArrayIndex)
        {
            // For example, with Array of length 5, ArrayIndex 2 and Count 3, Tekla fills items[2]
            // to items[4], and the loop wraps just those into Array[2] to Array[4]. Array[0] and
            // Array[1] stay as they were. Sizing items to Array keeps both arrays' indexes
            // aligned.
            var items = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem[Array.Length];
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).CopyTo(items, ArrayIndex);

            for (int num = ArrayIndex; num < ArrayIndex + Count; num++)
            {
                Array[num] = new TBinaryFilterExpressionItem(items[num]);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Count is re-read before each step, so adding or removing items mid-enumeration changes
        /// what comes next instead of raising an error.
        /// </summary>
        public virtual IEnumerator<QuavoRio.Api.Filtering.IBinaryFilterExpressionItem> GetEnumerator()
        {
            for (int index = 0; index < Count; index++)
            {
                yield return this[index];
            }
        }

        /// <summary>
        /// GetFirst and GetLast wrap Tekla's result directly, with no empty-collection check here.
        /// </summary>
        public virtual QuavoRio.Api.Filtering.IBinaryFilterExpressionItem GetFirst()
        {
            return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetFirst());
        }

        public virtual QuavoRio.Api.Filtering.IBinaryFilterExpressionItem GetLast()
        {
            return new TBinaryFilterExpressionItem(((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).GetLast());
        }

        public virtual int IndexOf(QuavoRio.Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IndexOf((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void Insert(int Index, QuavoRio.Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Insert(Index, (global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual bool IsFirst(QuavoRio.Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsFirst((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual bool IsLast(QuavoRio.Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).IsLast((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)BinaryFilterExpressionItem.Obj);
        }

        public virtual bool Remove(QuavoRio.Api.Filtering.IBinaryFilterExpressionItem Item)
        {
            return ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).Remove((global::Tekla.Structures.Filtering.BinaryFilterExpressionItem)Item.Obj);
        }

        public virtual void RemoveAt(int Index)
        {
            ((global::Tekla.Structures.Filtering.BinaryFilterExpressionCollection)obj).RemoveAt(Index);
        }
    }
}
