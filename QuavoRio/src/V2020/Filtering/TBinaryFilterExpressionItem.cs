/*
 * Wraps a Tekla BinaryFilterExpressionItem, the entry type that TBinaryFilterExpressionCollection
 * stores, built from a filter expression with or without an operator. Each building constructor
 * unwraps the expression through Obj and stores the new Tekla item in obj.
 */
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public class TBinaryFilterExpressionItem : TExpression, IBinaryFilterExpressionItem
    {
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression) : base()
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem(
            (global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }

        public TBinaryFilterExpressionItem(
        TFilterExpression FilterExpression,
        Api.Filtering.
        BinaryFilterOperatorType BinaryFilterItemOperatorType) : base()
        {
            // The operator is converted as in TBinaryFilterExpression: the Tekla member with the
            // same numeric value as the given one is chosen.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem(
            (global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj,
            (global::Tekla.Structures.Filtering.BinaryFilterOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), BinaryFilterItemOperatorType)));
        }

        public TBinaryFilterExpressionItem(object obj) : base(obj)
        {
        }
    }
}
