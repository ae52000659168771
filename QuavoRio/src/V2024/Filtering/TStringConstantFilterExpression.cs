/*
 * Wraps a Tekla string constant for the right side of a string binary expression; unlike the other
 * constants, it has no format-provider overload.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TStringConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IStringConstantFilterExpression
    {

        public TStringConstantFilterExpression(string Value)
        {
            obj = new global::Tekla.Structures.Filtering.StringConstantFilterExpression(Value);
        }

        public TStringConstantFilterExpression(object obj) : base(obj) { }
    }
}
