using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A constant DateTime filter expression.
    /// </summary>
[Serializable]public class TDateTimeConstantFilterExpression : TDataFilterExpression, IDateTimeConstantFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the DateTimeConstantFilterExpression class.
        /// </summary>
        /// <param name="Value">The value of the parameter.</param>
        public TDateTimeConstantFilterExpression(DateTime Value) : base()
        {
            // Wraps a new platform constant. The base constructor leaves obj null, so this
            // assignment is what makes the instance usable.
            obj = new P.DateTimeConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the DateTimeConstantFilterExpression class.
        /// </summary>
        /// <param name="Value">The value of the parameter.</param>
        /// <param name="Provider">A System.IFormatProvider interface implementation that provides culture-specific formatting information for the parameter.</param>
        public TDateTimeConstantFilterExpression(DateTime Value, System.IFormatProvider Provider) : base()
        {
            // Provider is passed through to the platform constant, which uses it for
            // culture-specific formatting of the date.
            obj = new P.DateTimeConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the DateTimeConstantFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TDateTimeConstantFilterExpression(Object obj) : base(obj) { }
    }
}
