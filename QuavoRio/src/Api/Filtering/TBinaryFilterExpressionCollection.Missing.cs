using System;
using System.Collections;
using System.Collections.Generic;

namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece: the list of IBinaryFilterExpressionCollection, held here in a list of its
    /// own (the versions keep the items in the platform's collection).
    /// </summary>
    public partial class TBinaryFilterExpressionCollection
    {
        private readonly List<IBinaryFilterExpressionItem> items = new List<IBinaryFilterExpressionItem>();

        public virtual int Count => items.Count;
        public virtual bool IsReadOnly => false;
        public virtual bool IsSynchronized => false;
        public virtual object SyncRoot => items;

        public virtual IBinaryFilterExpressionItem this[int Index]
        {
            get => items[Index];
            set => items[Index] = value;
        }

        public virtual void Add(IBinaryFilterExpressionItem Item) => items.Add(Item);
        public virtual void Clear() => items.Clear();
        public virtual bool Contains(IBinaryFilterExpressionItem Item) => items.Contains(Item);
        public virtual void CopyTo(IBinaryFilterExpressionItem[] Array, int ArrayIndex) => items.CopyTo(Array, ArrayIndex);
        public virtual IEnumerator<IBinaryFilterExpressionItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public virtual int IndexOf(IBinaryFilterExpressionItem Item) => items.IndexOf(Item);
        public virtual void Insert(int Index, IBinaryFilterExpressionItem Item) => items.Insert(Index, Item);
        public virtual bool Remove(IBinaryFilterExpressionItem Item) => items.Remove(Item);
        public virtual void RemoveAt(int Index) => items.RemoveAt(Index);

        public virtual IBinaryFilterExpressionItem GetFirst() => items.Count == 0 ? null : items[0];
        public virtual IBinaryFilterExpressionItem GetLast() => items.Count == 0 ? null : items[items.Count - 1];
        public virtual bool IsFirst(IBinaryFilterExpressionItem BinaryFilterExpressionItem) => items.Count > 0 && ReferenceEquals(items[0], BinaryFilterExpressionItem);
        public virtual bool IsLast(IBinaryFilterExpressionItem BinaryFilterExpressionItem) => items.Count > 0 && ReferenceEquals(items[items.Count - 1], BinaryFilterExpressionItem);
    }
}
