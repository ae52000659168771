/*
 * Root of the filtering wrappers: the protected constructor starts with no native object, and the
 * public one stores the given object without checking it.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2022.Filtering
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
