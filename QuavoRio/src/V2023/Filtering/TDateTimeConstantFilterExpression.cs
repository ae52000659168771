/*
 * Wraps a Tekla Structures DateTimeConstantFilterExpression, the fixed date a date filter compares
 * against. The value and optional format provider go straight to the Tekla constructor, and the
 * object constructor adopts an existing one.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public class TDateTimeConstantFilterExpression : TDataFilterExpression, IDateTimeConstantFilterExpression
    {
        public TDateTimeConstantFilterExpression(DateTime Value) { obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value); }
        public TDateTimeConstantFilterExpression(DateTime Value, System.IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value, Provider); }
        public TDateTimeConstantFilterExpression(object obj) : base(obj) { }
    }
}
