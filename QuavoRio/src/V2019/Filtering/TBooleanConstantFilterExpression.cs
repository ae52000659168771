/*
 * Wraps a Tekla BooleanConstantFilterExpression, the constant side of a boolean
 * TBinaryFilterExpression. It is built from a bool, optionally with an IFormatProvider passed
 * straight to Tekla, or from an existing Tekla object.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Filtering
{
    [Serializable()]
    public class TBooleanConstantFilterExpression : TDataFilterExpression, Api.Filtering.IBooleanConstantFilterExpression
    {
        public TBooleanConstantFilterExpression(bool Value)
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value);
        }

        public TBooleanConstantFilterExpression(bool Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value, Provider);
        }

        public TBooleanConstantFilterExpression(object obj)
            : base(obj)
        { }
    }
}
