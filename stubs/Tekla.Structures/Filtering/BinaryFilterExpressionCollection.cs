// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    /// <summary>Expressions joined left to right, each by its item's operator with the next; an empty collection lets everything through.</summary>
    [Serializable]
    public class BinaryFilterExpressionCollection : FilterExpression, IList<BinaryFilterExpressionItem>, ICollection
    {
        private readonly List<BinaryFilterExpressionItem> items = new List<BinaryFilterExpressionItem>();

        internal override bool Evaluate(ModelObject o)
        {
            if (items.Count == 0)
                return true;
            bool result = items[0].FilterExpression.Matches(o);
            for (int i = 1; i < items.Count; i++)
            {
                bool next = items[i].FilterExpression.Matches(o);
                result = items[i - 1].BinaryFilterItemOperatorType == BinaryFilterOperatorType.BOOLEAN_OR ? result || next : result && next;
            }
            return result;
        }

        public BinaryFilterExpressionItem this[int Index] { get { return items[Index]; } set { items[Index] = value; } }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return ((ICollection)items).SyncRoot; } }

        public void Add(BinaryFilterExpressionItem Item) { items.Add(Item); }
        public void Clear() { items.Clear(); }
        public bool Contains(BinaryFilterExpressionItem Item) { return items.Contains(Item); }
        public void CopyTo(BinaryFilterExpressionItem[] Array, int ArrayIndex) { items.CopyTo(Array, ArrayIndex); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public int IndexOf(BinaryFilterExpressionItem Item) { return items.IndexOf(Item); }
        public void Insert(int Index, BinaryFilterExpressionItem Item) { items.Insert(Index, Item); }
        public bool Remove(BinaryFilterExpressionItem Item) { return items.Remove(Item); }
        public void RemoveAt(int Index) { items.RemoveAt(Index); }
        public BinaryFilterExpressionItem GetFirst() { return items.Count == 0 ? null : items[0]; }
        public BinaryFilterExpressionItem GetLast() { return items.Count == 0 ? null : items[items.Count - 1]; }
        public bool IsFirst(BinaryFilterExpressionItem BinaryFilterExpressionItem) { return GetFirst() == BinaryFilterExpressionItem; }
        public bool IsLast(BinaryFilterExpressionItem BinaryFilterExpressionItem) { return GetLast() == BinaryFilterExpressionItem; }
        public IEnumerator<BinaryFilterExpressionItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}
