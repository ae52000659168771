using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A filter expression that expresses a the value of a string. The value can be a constant, a property of a part or a calculation based on part properties, constants and mathematical operators.
    /// </summary>
[Serializable]public class TStringFilterExpression : TDataFilterExpression, IStringFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the StringFilterExpression class.
        /// </summary>
        protected TStringFilterExpression() { }
        /// <summary>
        /// Initializes a new instance of the StringFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TStringFilterExpression(Object obj) : base(obj) { }
    }
}
