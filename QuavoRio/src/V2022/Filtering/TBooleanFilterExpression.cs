/*
 * Boolean data filter wrapper that can only adopt an existing native object from outside. Its
 * protected constructor chains down to TExpression, which leaves obj null for a subclass to set.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TBooleanFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IBooleanFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
    {
        protected TBooleanFilterExpression()
        {
        }
        public TBooleanFilterExpression(object obj) : base(obj)
        {
        }
    }
}
