/*
 * Date-time data filter wrapper that can only adopt an existing native object from outside. Its
 * protected constructor leaves obj null through the TExpression chain.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TDateTimeFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IDateTimeFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
    {
        protected TDateTimeFilterExpression()
        { 
        }
        public TDateTimeFilterExpression(object obj) : base(obj)
        {
        }
    }
}
