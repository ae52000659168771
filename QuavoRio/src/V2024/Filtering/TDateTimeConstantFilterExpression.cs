/*
 * Wraps a Tekla date-time constant for the right side of a date-time binary expression, optionally
 * with a format provider passed to the Tekla constructor.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TDateTimeConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IDateTimeConstantFilterExpression
    {
        public TDateTimeConstantFilterExpression(DateTime Value)
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value);
        }

        public TDateTimeConstantFilterExpression(DateTime Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value, Provider);
        }

        public TDateTimeConstantFilterExpression(object obj) : base(obj) { }
    }
}
