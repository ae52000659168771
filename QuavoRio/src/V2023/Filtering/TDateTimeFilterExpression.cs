/*
 * Wrapper for date filter fields; the protected constructor leaves obj null for subclasses to set.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public class TDateTimeFilterExpression : TDataFilterExpression, IDateTimeFilterExpression
    {
        protected TDateTimeFilterExpression() : base() { }
        public TDateTimeFilterExpression(object obj) : base(obj) { }
    }
}
