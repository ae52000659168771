/*
 * Wraps a host binary filter expression item, built from a filter expression and, in the second
 * form, also an operator. The expression must be a TFilterExpression whose Obj is a host filter
 * expression. The operator is mapped onto the host enum by underlying number, as in
 * TBinaryFilterExpression.
 */
using System;

namespace QuavoRio.V2019i.Filtering
{
    using Api=QuavoRio.Api.Filtering;

    [Serializable]
    public class TBinaryFilterExpressionItem : TExpression, Api.IBinaryFilterExpressionItem
    {
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression):base()
        {
            obj=new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, Api.BinaryFilterOperatorType BinaryFilterItemOperatorType):base()
        {
            // If the host enum has no member with BinaryFilterItemOperatorType's number, GetName
            // returns null and Parse throws.
            obj=new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj, (global::Tekla.Structures.Filtering.BinaryFilterOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), BinaryFilterItemOperatorType)));
        }
        public TBinaryFilterExpressionItem(object obj):base(obj)
        {
        }
    }
}
