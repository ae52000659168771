/*
 * Abstract base linking filter data expressions to TExpression; the protected constructor is for
 * subclasses that set obj themselves.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Filtering
{
    [Serializable()]
    public abstract class TDataFilterExpression : TExpression, Api.Filtering.IDataFilterExpression
    {
        protected TDataFilterExpression() : base() { }

        public TDataFilterExpression(object obj)
            : base(obj)
        { }
    }
}
