/*
 * Wraps a host boolean constant for use as the right side of a boolean binary filter expression;
 * it is built from a bool alone or with a format provider, or adopted from an existing host
 * object.
 */
using System;

namespace QuavoRio.V2019i.Filtering
{
    [Serializable]
    public class TBooleanConstantFilterExpression : TDataFilterExpression, Api.Filtering.IBooleanConstantFilterExpression
    {
        public TBooleanConstantFilterExpression(bool Value):base()
        {
            obj=new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value);
        }
        public TBooleanConstantFilterExpression(bool Value, IFormatProvider Provider):base()
        {
            obj=new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value, Provider);
        }
        public TBooleanConstantFilterExpression(object obj):base(obj)
        {
        }
    }
}
