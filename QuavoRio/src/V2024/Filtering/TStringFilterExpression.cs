/*
 * Base wrapper for string data expressions, such as the assembly Phase and both PositionNumber
 * categories that derive from it.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TStringFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IStringFilterExpression
    {
        protected TStringFilterExpression() { }

        public TStringFilterExpression(object obj) : base(obj)
        {
        }
    }
}
