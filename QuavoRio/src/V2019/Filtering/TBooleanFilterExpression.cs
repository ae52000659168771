/*
 * Types a wrapped Tekla boolean filter expression as the left operand for boolean
 * TBinaryFilterExpressions; it adds no behaviour of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Filtering
{
    [Serializable()]
    public class TBooleanFilterExpression : TDataFilterExpression, Api.Filtering.IBooleanFilterExpression
    {
        protected TBooleanFilterExpression() : base() { }

        public TBooleanFilterExpression(object obj)
            : base(obj)
        { }
    }
}
