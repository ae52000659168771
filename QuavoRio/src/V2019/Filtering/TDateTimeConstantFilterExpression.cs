/*
 * Wraps a Tekla DateTimeConstantFilterExpression, the constant right operand of a date-time
 * TBinaryFilterExpression. It is built from a DateTime, optionally with an IFormatProvider handed
 * to Tekla unchanged, or it wraps an existing Tekla object.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Filtering
{
    [Serializable()]
    public class TDateTimeConstantFilterExpression : TDataFilterExpression, Api.Filtering.IDateTimeConstantFilterExpression
    {
        public TDateTimeConstantFilterExpression(DateTime Value)
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value);
        }

        public TDateTimeConstantFilterExpression(DateTime Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value, Provider);
        }

        public TDateTimeConstantFilterExpression(object obj)
            : base(obj)
        { }
    }
}
