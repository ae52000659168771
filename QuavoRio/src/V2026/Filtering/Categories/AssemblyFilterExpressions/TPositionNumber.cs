using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using System;

namespace QuavoRio.V2026.Filtering.Categories.AssemblyFilterExpressions
{
    /// <summary>
    /// A filter expression that expresses an assembly property - PositionNumber.
    /// </summary>
[Serializable]public class TPositionNumber : TStringFilterExpression, IPositionNumber
    {
        /// <summary>
        /// Initializes a new instance of the PositionNumber class.
        /// </summary>
        public TPositionNumber() : base() 
        {
            // Assembly position number wraps the platform assembly expression, not the part one.
            // The two share a name but belong to different categories.
            obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.PositionNumber();
        }
        /// <summary>
        /// Initializes a new instance of the PositionNumber class.
        /// </summary>
        /// <param name="obj"></param>
        public TPositionNumber(Object obj) : base(obj) { }
    }
}
