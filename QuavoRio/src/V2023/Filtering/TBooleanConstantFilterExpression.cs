/*
 * Wraps a Tekla Structures BooleanConstantFilterExpression that holds a fixed boolean to compare
 * against. The value and any format provider are passed straight to the Tekla constructor, and the
 * object constructor adopts an existing one.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public class TBooleanConstantFilterExpression : TDataFilterExpression, IBooleanConstantFilterExpression
    {
        public TBooleanConstantFilterExpression(bool Value) { obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value); }
        public TBooleanConstantFilterExpression(bool Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression(Value, Provider); }
        public TBooleanConstantFilterExpression(object obj) : base(obj) { }
    }
}
