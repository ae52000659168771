/*
 * Abstract base for data expressions that passes either nothing or a given wrapped object down to
 * TExpression.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public abstract class TDataFilterExpression : TExpression, QuavoRio.Api.Filtering.IDataFilterExpression
    {
        protected TDataFilterExpression() { }

        public TDataFilterExpression(object obj) : base(obj) { }
    }
}
