using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A filter expression that expresses a numeric value (integer, double or floating point). The value can be a constant, a property of a part or a calculation based on part properties, constants and mathematical operators.
    /// </summary>
[Serializable]public class TNumericFilterExpression : TDataFilterExpression, INumericFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the NumericFilterExpression class.
        /// </summary>
        protected TNumericFilterExpression() { }
        /// <summary>
        /// Initializes a new instance of the NumericFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TNumericFilterExpression(Object obj) : base(obj) { }
    }
}
