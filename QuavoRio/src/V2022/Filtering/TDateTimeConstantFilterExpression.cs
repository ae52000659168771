/*
 * Wraps a native date-time constant that can serve as the right operand of a date-time
 * TBinaryFilterExpression. The DateTime and the optional IFormatProvider go unchanged to the
 * native constructor, while the object constructor adopts an existing native constant.
 */
using System;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TDateTimeConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IDateTimeConstantFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
    {
        public TDateTimeConstantFilterExpression(System.DateTime Value)
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value);
        }
        public TDateTimeConstantFilterExpression(System.DateTime Value, System.IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value, Provider);
        }
        public TDateTimeConstantFilterExpression(object obj) : base(obj)
        {
        }
    }
}
