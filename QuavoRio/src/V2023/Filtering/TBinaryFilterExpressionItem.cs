/*
 * Wraps a Tekla Structures BinaryFilterExpressionItem, which pairs a filter expression with an
 * optional binary filter operator for use as an entry of TBinaryFilterExpressionCollection. The
 * constructors unwrap the expression's Obj, and the object constructor adopts an existing Tekla
 * item as is.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public class TBinaryFilterExpressionItem : TExpression, IBinaryFilterExpressionItem
    {
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression)
        { obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj); }
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, BinaryFilterOperatorType BinaryFilterItemOperatorType)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj,
                (global::Tekla.Structures.Filtering.BinaryFilterOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), BinaryFilterItemOperatorType)));
        }
        public TBinaryFilterExpressionItem(object obj) : base(obj) { }
    }
}
