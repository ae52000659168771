/*
 * Wraps a native BinaryFilterExpressionItem that holds one filter expression for a binary
 * collection, optionally together with a BinaryFilterOperatorType. Both typed constructors unwrap
 * the given TFilterExpression through Obj and cast it to the native FilterExpression.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TBinaryFilterExpressionItem : TExpression, QuavoRio.Api.Filtering.IBinaryFilterExpressionItem, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
    {
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, BinaryFilterOperatorType BinaryFilterItemOperatorType)
        {
            // The operator is converted by native member name, as in TBinaryFilterExpression, so a
            // value with no native name makes Enum.Parse throw.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj, (global::Tekla.Structures.Filtering.BinaryFilterOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), BinaryFilterItemOperatorType)));
        }
        public TBinaryFilterExpressionItem(object obj) : base(obj)
        {
        }
    }
}
