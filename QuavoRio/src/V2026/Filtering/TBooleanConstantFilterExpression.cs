/*
 * Wraps a core boolean constant filter expression built from a bool, with one overload passing an
 * IFormatProvider through to the core; the object overload wraps an existing core constant, such
 * as the right operand that TBinaryFilterExpression expects.
 */
using System;
using QuavoRio.Api.Filtering;

using Core = global::Tekla.Structures.Filtering;
using Tekla = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    [global::System.Serializable]
    public class TBooleanConstantFilterExpression: TDataFilterExpression, Api.Filtering.IBooleanConstantFilterExpression
    {
        public TBooleanConstantFilterExpression(bool Value) { obj = new Core.BooleanConstantFilterExpression(Value); }
        public TBooleanConstantFilterExpression(bool Value, System.IFormatProvider Provider) { obj = new Core.BooleanConstantFilterExpression(Value, Provider); }
        public TBooleanConstantFilterExpression(object obj) : base(obj) { }
    }
}
