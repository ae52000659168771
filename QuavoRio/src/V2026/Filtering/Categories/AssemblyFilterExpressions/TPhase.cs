using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using System;

namespace QuavoRio.V2026.Filtering.Categories.AssemblyFilterExpressions
{
    /// <summary>
    /// A filter expression that expresses an assembly property - Phase.
    /// </summary>
[Serializable]public class TPhase : TStringFilterExpression, IPhase
    {
        /// <summary>
        /// Initializes a new instance of the Phase class.
        /// </summary>
        public TPhase() : base() 
        {
            // Assembly Phase derives from the string expression, whereas part Phase is numeric.
            obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.Phase();
        }
        /// <summary>
        /// Initializes a new instance of the Phase class.
        /// </summary>
        /// <param name="obj"></param>
        public TPhase(Object obj) : base(obj) { }
    }
}
