/*
 * Wraps a Tekla binary filter expression item, which holds one filter expression and, in the
 * second constructor, a binary filter operator.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TBinaryFilterExpressionItem : TExpression, QuavoRio.Api.Filtering.IBinaryFilterExpressionItem
    {
        /// <summary>
        /// Takes a TFilterExpression rather than the interface, so any filter expression wrapper
        /// can be an item, including a binary expression or a whole collection.
        /// </summary>
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem(
                (global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }

        /// <summary>
        /// The operator is converted by numeric value to the name of the same-valued Tekla member
        /// and then parsed back. A value with no Tekla counterpart makes Parse throw.
        /// </summary>
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, QuavoRio.Api.Filtering.BinaryFilterOperatorType BinaryFilterItemOperatorType)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem(
                (global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj,
                (global::Tekla.Structures.Filtering.BinaryFilterOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), BinaryFilterItemOperatorType)));
        }
        public TBinaryFilterExpressionItem(object obj) : base(obj) { }
    }
}
