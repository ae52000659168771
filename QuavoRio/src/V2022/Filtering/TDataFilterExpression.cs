/*
 * Abstract base for the data filter wrappers. Both constructors just forward to TExpression, so
 * the protected one leaves obj null and the public one stores the given object.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public abstract class TDataFilterExpression : TExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
    {
        protected TDataFilterExpression()
        { 
        }
        public TDataFilterExpression(object obj) : base(obj)
        {
        }
    }
}
