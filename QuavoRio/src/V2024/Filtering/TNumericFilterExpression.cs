/*
 * Base wrapper for numeric data expressions, such as the part Phase category, which pair with
 * numeric constants.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TNumericFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.INumericFilterExpression
    {
        protected TNumericFilterExpression() { }

        public TNumericFilterExpression(object obj) : base(obj) { }
    }
}
