/*
 * Wraps a Tekla boolean constant for the right side of a boolean binary expression. It is built
 * from a value alone or with a format provider that the Tekla constructor receives.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TBooleanConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IBooleanConstantFilterExpression
    {
        public TBooleanConstantFilterExpression(bool Value)
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value);
        }
        public TBooleanConstantFilterExpression(bool Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value, Provider);
        }
        public TBooleanConstantFilterExpression(object obj) : base(obj) { }
    }
}
