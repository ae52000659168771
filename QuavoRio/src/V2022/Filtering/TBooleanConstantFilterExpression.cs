/*
 * Wraps a native boolean constant that can serve as the right operand of a boolean
 * TBinaryFilterExpression. The value and the optional IFormatProvider are passed straight to the
 * native constructor, while the object constructor adopts an existing native constant.
 */
using System;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TBooleanConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IBooleanConstantFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
    {
        public TBooleanConstantFilterExpression(bool Value)
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value);
        }
        public TBooleanConstantFilterExpression(bool Value, System.IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value, Provider);
        }
        public TBooleanConstantFilterExpression(object obj) : base(obj)
        {
        }
    }
}
