/*
 * Base wrapper for boolean data expressions, whose protected constructor leaves obj null for
 * subclasses to fill.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TBooleanFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IBooleanFilterExpression
    {
        protected TBooleanFilterExpression() { }

        public TBooleanFilterExpression(object obj) : base(obj) { }
    }
}
