using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A constant property filter expression.
    /// </summary>
[Serializable]public class TStringConstantFilterExpression : TDataFilterExpression, IStringConstantFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the StringConstantFilterExpression class.
        /// </summary>
        /// <param name="Value">The value of the parameter.</param>
        public TStringConstantFilterExpression(String Value) : base()
        {
            // Value is handed to the platform constant unchanged. Any handling of a null or empty
            // string is left to the platform.
            obj = new P.StringConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the StringConstantFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TStringConstantFilterExpression(Object obj) : base(obj) { }
    }
}
