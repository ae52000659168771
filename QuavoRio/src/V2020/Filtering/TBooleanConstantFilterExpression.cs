/*
 * Wraps a Tekla BooleanConstantFilterExpression that holds a fixed bool, the constant operand of a
 * boolean TBinaryFilterExpression. The constructors pass Value, and optionally a format provider,
 * straight to Tekla.
 */
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public class TBooleanConstantFilterExpression : TDataFilterExpression, IBooleanConstantFilterExpression, Api.Filtering.IDataFilterExpression
    {
        public TBooleanConstantFilterExpression(

        bool Value) : base()
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value);
        }

        public TBooleanConstantFilterExpression(

        bool Value,
        System.
        IFormatProvider Provider) : base()
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value, Provider);
        }

        public TBooleanConstantFilterExpression(object obj) : base(obj)
        {
        }
    }
}
