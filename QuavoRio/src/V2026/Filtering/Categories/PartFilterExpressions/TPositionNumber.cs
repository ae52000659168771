using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using System;

namespace QuavoRio.V2026.Filtering.Categories.PartFilterExpressions
{
    /// <summary>
    /// A filter expression that expresses a part property - PositionNumber.
    /// </summary>
[Serializable]public class TPositionNumber : TStringFilterExpression, IPositionNumber
    {
        /// <summary>
        /// Initializes a new instance of the PositionNumber class.
        /// </summary>
        public TPositionNumber() : base() 
        {
            // Part position number is a string expression. Comparisons therefore need a string
            // operand, not a number.
            obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.PositionNumber();
        }
        /// <summary>
        /// Initializes a new instance of the PositionNumber class.
        /// </summary>
        /// <param name="obj"></param>
        public TPositionNumber(Object obj) : base(obj) { }
    }
}
