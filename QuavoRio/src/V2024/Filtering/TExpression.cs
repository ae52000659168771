/*
 * Root of the filter wrappers: the protected constructor starts obj at null for subclasses to
 * assign, and the public one stores the given object.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public abstract class TExpression : QuavoRio.Api.Filtering.TExpression
    {
        protected TExpression()
        {
            obj = null;
        }
        public TExpression(object obj)
        {
            this.obj = obj;
        }
    }
}
