using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A filter expression that expresses a value of type DateTime. The value can be a constant, a property of a part or a calculation based on part properties, constants and mathematical operators.
    /// </summary>
[Serializable]public class TDateTimeFilterExpression : TDataFilterExpression, IDateTimeFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the DateTimeFilterExpression class.
        /// </summary>
        protected TDateTimeFilterExpression() { }
        /// <summary>
        /// Initializes a new instance of the DateTimeFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TDateTimeFilterExpression(Object obj) : base(obj) { }
    }
}
