/*
 * Wraps a Tekla BinaryFilterExpressionItem, which holds one filter expression and optionally a
 * BinaryFilterOperatorType, so it can be placed in TBinaryFilterExpressionCollection. The
 * expression is unwrapped from a TFilterExpression through Obj, or an existing Tekla item is
 * wrapped as it is.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Filtering
{
    [Serializable()]
    public class TBinaryFilterExpressionItem : TExpression, Api.Filtering.IBinaryFilterExpressionItem
    {
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }

        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, Api.Filtering.BinaryFilterOperatorType BinaryFilterItemOperatorType)
        {
            // The operator is carried across by numeric value through Enum.GetName and Enum.Parse,
            // as in TBinaryFilterExpression.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj, (global::Tekla.Structures.Filtering.BinaryFilterOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), BinaryFilterItemOperatorType)));
        }

        public TBinaryFilterExpressionItem(object obj)
            : base(obj)
        { }
    }
}
