/*
 * Wraps a Tekla DateTimeConstantFilterExpression that holds a fixed DateTime, the constant operand
 * of a date-time TBinaryFilterExpression. Value and the optional format provider go straight to
 * the Tekla constructor.
 */
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public class TDateTimeConstantFilterExpression : TDataFilterExpression, IDateTimeConstantFilterExpression, Api.Filtering.IDataFilterExpression
    {
        public TDateTimeConstantFilterExpression(

        System.DateTime Value) : base()
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value);
        }

        public TDateTimeConstantFilterExpression(

        System.DateTime Value,
        System.
        IFormatProvider Provider) : base()
        {
            obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value, Provider);
        }

        public TDateTimeConstantFilterExpression(object obj) : base(obj)
        {
        }
    }
}
