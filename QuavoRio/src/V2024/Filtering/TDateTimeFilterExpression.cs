/*
 * Base wrapper for date-time data expressions; subclasses use the protected constructor and assign
 * obj themselves.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TDateTimeFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IDateTimeFilterExpression
    {
        protected TDateTimeFilterExpression() { }

        public TDateTimeFilterExpression(object obj) : base(obj) { }
    }
}
