using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A filter expression that expresses a value of type Boolean.The value can be a constant, a property of a part or a calculation based on part properties, constants and mathematical operators.
    /// </summary>
[Serializable]public class TBooleanFilterExpression : TDataFilterExpression, IBooleanFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the BooleanFilterExpression class.
        /// </summary>
        protected TBooleanFilterExpression() { }
        /// <summary>
        /// Initializes a new instance of the BooleanFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TBooleanFilterExpression(Object obj) : base(obj) { }
    }
}
