/*
 * Wrapper for boolean filter fields; the protected constructor leaves obj null for subclasses to
 * set.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public class TBooleanFilterExpression : TDataFilterExpression, IBooleanFilterExpression
    {
        protected TBooleanFilterExpression() : base() { }
        public TBooleanFilterExpression(object obj) : base(obj) { }
    }
}
