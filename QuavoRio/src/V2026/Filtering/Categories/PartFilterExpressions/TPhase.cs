using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using System;

namespace QuavoRio.V2026.Filtering.Categories.PartFilterExpressions
{
    /// <summary>
    /// A filter expression that expresses a part property - Phase.
    /// </summary>
[Serializable]public class TPhase : TNumericFilterExpression, IPhase
    {
        /// <summary>
        /// Initializes a new instance of the Phase class.
        /// </summary>
        public TPhase() : base() 
        {
            // Part Phase is numeric here, unlike the assembly Phase, which derives from the string
            // expression. Choose the comparison type to match.
            obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.Phase();
        }
        /// <summary>
        /// Initializes a new instance of the Phase class.
        /// </summary>
        /// <param name="obj"></param>
        public TPhase(Object obj) : base(obj) { }
    }
}
