/*
 * Wraps the vendor's filter-expression objects behind the project's API filtering interfaces. Each
 * wrapper keeps the vendor object in the inherited obj field. Arguments arrive as API interfaces,
 * and each one's Obj is cast back to the vendor type, so an argument that wraps some other type
 * throws InvalidCastException. Operator enums cross the boundary by member name, not by number.
 * The collection wrapper passes list operations on to the vendor collection and wraps every item
 * it hands out in a new TBinaryFilterExpressionItem.
 */
using System;
using System.Collections.Generic;

namespace QuavoRio.V2025.Filtering {
    using global::Tekla.Structures.Filtering;

    [Serializable]
    public class TBinaryFilterExpression : TFilterExpression , Api.Filtering.IBinaryFilterExpression {

        /// <summary>
        /// Each of the four overloads pairs a typed left expression with a constant of the same
        /// kind. The operator is translated by name: Enum.GetName gives the API member's name and
        /// Enum.Parse finds the vendor member with that name. An API value with no name makes
        /// GetName return null and Parse throw, and a name missing from the vendor enum throws
        /// ArgumentException.
        /// </summary>
        public TBinaryFilterExpression(Api.Filtering.IBooleanFilterExpression Left, Api.Filtering.BooleanOperatorType Oper, Api.Filtering.IBooleanConstantFilterExpression Right)
            => obj = new BinaryFilterExpression((BooleanFilterExpression) Left.Obj, (BooleanOperatorType) Enum.Parse(typeof(BooleanOperatorType), Enum.GetName(typeof(BooleanOperatorType), Oper)), (BooleanConstantFilterExpression) Right.Obj);

        public TBinaryFilterExpression(Api.Filtering.IDateTimeFilterExpression Left, Api.Filtering.DateTimeOperatorType Oper, Api.Filtering.IDateTimeConstantFilterExpression Right)
            => obj = new BinaryFilterExpression((DateTimeFilterExpression) Left.Obj, (DateTimeOperatorType) Enum.Parse(typeof(DateTimeOperatorType), Enum.GetName(typeof(DateTimeOperatorType), Oper)), (DateTimeConstantFilterExpression) Right.Obj);

        public TBinaryFilterExpression(Api.Filtering.INumericFilterExpression Left, Api.Filtering.NumericOperatorType Oper, Api.Filtering.INumericConstantFilterExpression Right)
            => obj = new BinaryFilterExpression((NumericFilterExpression) Left.Obj, (NumericOperatorType) Enum.Parse(typeof(NumericOperatorType), Enum.GetName(typeof(NumericOperatorType), Oper)), (NumericConstantFilterExpression) Right.Obj);

        public TBinaryFilterExpression(Api.Filtering.IStringFilterExpression Left, Api.Filtering.StringOperatorType Oper, Api.Filtering.IStringConstantFilterExpression Right)
            => obj = new BinaryFilterExpression((StringFilterExpression) Left.Obj, (StringOperatorType) Enum.Parse(typeof(StringOperatorType), Enum.GetName(typeof(StringOperatorType), Oper)), (StringConstantFilterExpression) Right.Obj);

        public TBinaryFilterExpression(object obj) : base(obj)
        { }
    }

    [Serializable]
    public class TBinaryFilterExpressionCollection : TFilterExpression, Api.Filtering.IBinaryFilterExpressionCollection {
        
        /// <summary>
        /// The read-only properties and the indexer treat a null obj as an empty, writable,
        /// unsynchronized collection instead of throwing. The methods below have no such guard and
        /// need obj set.
        /// </summary>
        public virtual int Count => obj == null ? 0 : ((BinaryFilterExpressionCollection) obj).Count;

        public virtual bool IsReadOnly => obj == null ? false : ((BinaryFilterExpressionCollection) obj).IsReadOnly;

        public virtual bool IsSynchronized => obj == null ? false : ((BinaryFilterExpressionCollection) obj).IsSynchronized;

        public virtual object SyncRoot => obj == null ? null : ((BinaryFilterExpressionCollection) obj).SyncRoot;

        public virtual Api.Filtering.IBinaryFilterExpressionItem this[int Index] {
            // Each read builds a new wrapper around the stored vendor item, so two reads of the
            // same index return different wrapper instances over one vendor item.
            get => obj == null ? null : new TBinaryFilterExpressionItem(((BinaryFilterExpressionCollection) obj)[Index]);
            // With obj null the assignment is dropped without notice; otherwise value must wrap a
            // BinaryFilterExpressionItem or the cast throws.
            set { if ( obj != null ) ((BinaryFilterExpressionCollection) obj)[Index] = (BinaryFilterExpressionItem) value.Obj; }
        }

        public TBinaryFilterExpressionCollection() => obj = new BinaryFilterExpressionCollection();

        /// <summary>
        /// Wraps an existing vendor object as it is; nothing checks its type here, so a wrong type
        /// shows up at the first cast in a member.
        /// </summary>
        public TBinaryFilterExpressionCollection(object obj) : base(obj)
        { }

        /// <summary>
        /// Stores the unwrapped vendor item, not the wrapper, so later reads return fresh wrappers
        /// rather than Item itself.
        /// </summary>
        public virtual void Add(Api.Filtering.IBinaryFilterExpressionItem Item) => ((BinaryFilterExpressionCollection) obj).Add((BinaryFilterExpressionItem) Item.Obj);

        public virtual void Clear() => ((BinaryFilterExpressionCollection) obj).Clear();

        public virtual bool Contains(Api.Filtering.IBinaryFilterExpressionItem Item) => ((BinaryFilterExpressionCollection) obj).Contains((BinaryFilterExpressionItem) Item.Obj);

        public virtual void CopyTo(Api.Filtering.IBinaryFilterExpressionItem[] Array, int ArrayIndex) {
            // The unwrapped array has the same length as Array; the items copied into it from
            // ArrayIndex on are wrapped into Array.
            BinaryFilterExpressionItem[] a = new BinaryFilterExpressionItem[Array.Length];

            ((BinaryFilterExpressionCollection) obj).CopyTo(a, ArrayIndex);

            // Count is read on each pass. Example: with ArrayIndex 2 and three items, a[2], a[3]
            // and a[4] are wrapped into Array[2] to Array[4], and the other slots of Array stay
            // unchanged.
            for ( int i = ArrayIndex ; i < ArrayIndex + Count ; i++ ) { Array[i] = new TBinaryFilterExpressionItem(a[i]); }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public virtual IEnumerator<Api.Filtering.IBinaryFilterExpressionItem> GetEnumerator() {
            // Yields through the indexer, so each element is a new wrapper; with obj null Count is
            // 0 and nothing is yielded. Count is read again at each step, so items added or
            // removed during enumeration change how far it runs.
            for ( int i = 0 ; i < Count ; i++ ) { yield return this[i]; }
        }

        /// <summary>
        /// Unlike the indexer, these need obj set, and they wrap the vendor result with no null
        /// check.
        /// </summary>
        public virtual Api.Filtering.IBinaryFilterExpressionItem GetFirst() => new TBinaryFilterExpressionItem(((BinaryFilterExpressionCollection) obj).GetFirst());

        public virtual Api.Filtering.IBinaryFilterExpressionItem GetLast() => new TBinaryFilterExpressionItem(((BinaryFilterExpressionCollection) obj).GetLast());

        public virtual int IndexOf(Api.Filtering.IBinaryFilterExpressionItem Item) => ((BinaryFilterExpressionCollection) obj).IndexOf((BinaryFilterExpressionItem) Item.Obj);

        public virtual void Insert(int Index, Api.Filtering.IBinaryFilterExpressionItem Item) => ((BinaryFilterExpressionCollection) obj).Insert(Index, (BinaryFilterExpressionItem) Item.Obj);

        public virtual bool IsFirst(Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem) => ((BinaryFilterExpressionCollection) obj).IsFirst((BinaryFilterExpressionItem) BinaryFilterExpressionItem.Obj);

        public virtual bool IsLast(Api.Filtering.IBinaryFilterExpressionItem BinaryFilterExpressionItem) => ((BinaryFilterExpressionCollection) obj).IsLast((BinaryFilterExpressionItem) BinaryFilterExpressionItem.Obj);

        /// <summary>
        /// Matching works on the vendor item that Item wraps, so a fresh wrapper obtained from the
        /// indexer still finds its item.
        /// </summary>
        public virtual bool Remove(Api.Filtering.IBinaryFilterExpressionItem Item) => ((BinaryFilterExpressionCollection) obj).Remove((BinaryFilterExpressionItem) Item.Obj);

        public virtual void RemoveAt(int Index) => ((BinaryFilterExpressionCollection) obj).RemoveAt(Index);
    }

    [Serializable]
    public class TBinaryFilterExpressionItem : TExpression, Api.Filtering.IBinaryFilterExpressionItem {

        /// <summary>
        /// The argument's Obj must be a vendor FilterExpression; this overload passes no operator
        /// to the vendor constructor.
        /// </summary>
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression) => obj = new BinaryFilterExpressionItem((FilterExpression) FilterExpression.Obj);

        /// <summary>
        /// The operator maps by member name, the same way as in TBinaryFilterExpression.
        /// </summary>
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, Api.Filtering.BinaryFilterOperatorType BinaryFilterItemOperatorType)
            => obj = new BinaryFilterExpressionItem((FilterExpression) FilterExpression.Obj, (BinaryFilterOperatorType) Enum.Parse(typeof(BinaryFilterOperatorType), Enum.GetName(typeof(BinaryFilterOperatorType), BinaryFilterItemOperatorType)));

        public TBinaryFilterExpressionItem(object obj) : base(obj)
        { }
    }

    [Serializable]
    public class TBooleanConstantFilterExpression : TDataFilterExpression, Api.Filtering.IBooleanConstantFilterExpression {
        
        public TBooleanConstantFilterExpression(bool Value) => obj = new BooleanConstantFilterExpression(Value);

        /// <summary>
        /// The second overload also hands Provider on to the vendor constructor.
        /// </summary>
        public TBooleanConstantFilterExpression(bool Value, IFormatProvider Provider) => obj = new BooleanConstantFilterExpression(Value, Provider);

        public TBooleanConstantFilterExpression(object obj) : base(obj)
        { }
    }

    [Serializable]
    public class TBooleanFilterExpression : TDataFilterExpression, Api.Filtering.IBooleanFilterExpression {

        /// <summary>
        /// Sets no obj, leaving that to a derived class or to the object constructor.
        /// </summary>
        protected TBooleanFilterExpression()
        { }

        public TBooleanFilterExpression(object obj) : base(obj)
        { }
    }
}
