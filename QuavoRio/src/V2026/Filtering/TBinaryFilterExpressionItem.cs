/*
 * Wraps a core binary filter expression item for use in TBinaryFilterExpressionCollection. It is
 * built from a filter expression wrapper, optionally together with an operator.
 */
using System;
using QuavoRio.Api.Filtering;

using Core = global::Tekla.Structures.Filtering;
using Tekla = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    [global::System.Serializable]
    public class TBinaryFilterExpressionItem: TExpression, Api.Filtering.IBinaryFilterExpressionItem
    {
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression) { obj = new Core.BinaryFilterExpressionItem((Core.FilterExpression)FilterExpression.Obj); }
        /// <summary>
        /// The operator goes from the API enum to the core enum through Enum.GetName and
        /// Enum.Parse, as in TBinaryFilterExpression.
        /// </summary>
        public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, Api.Filtering.BinaryFilterOperatorType BinaryFilterItemOperatorType) { obj = new Core.BinaryFilterExpressionItem((Core.FilterExpression)FilterExpression.Obj, (Core.BinaryFilterOperatorType)Enum.Parse(typeof(Core.BinaryFilterOperatorType), Enum.GetName(typeof(Core.BinaryFilterOperatorType), BinaryFilterItemOperatorType))); }
        public TBinaryFilterExpressionItem(object obj) : base(obj) { }
    }
}
