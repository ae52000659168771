/*
 * Abstract base for typed filter operands; both constructors only chain to TExpression's null or
 * given obj.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public abstract class TDataFilterExpression : TExpression, IDataFilterExpression
    {
        protected TDataFilterExpression() : base() { }
        public TDataFilterExpression(object obj) : base(obj) { }
    }
}
