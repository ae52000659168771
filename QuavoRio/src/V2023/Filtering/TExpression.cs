/*
 * Root of these filter wrappers: stores the given object in obj unchecked, or null for subclasses.
 */
using System;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public abstract class TExpression : QuavoRio.Api.Filtering.TExpression
    {
        protected TExpression() { obj = null; }
        public TExpression(object obj) { this.obj = obj; }
    }
}
