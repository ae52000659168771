using QuavoRio.Api.Filtering;
using System;
using System.Linq;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// The top class in the filter expression type hierarchy. All filter expressions are derived from this class.
    /// </summary>
[Serializable]public abstract class TExpression : Api.Filtering.TExpression
    {
        /// <summary>
        /// Initializes a new instance of the Expression class.
        /// </summary>
        protected TExpression() : base() 
        {
            // Subclasses that call this constructor must assign obj themselves. Until then every
            // null-guarded member returns its default.
            this.obj = null;
        }
        /// <summary>
        /// Initializes a new instance of the Expression class.
        /// </summary>
        /// <param name="obj"></param>
        public TExpression(Object obj) : base()
        {
            // The platform object is stored as given, with no type check. A wrong type only shows
            // up later as an InvalidCastException in a member that casts obj.
            this.obj = obj;
        }
    }
}
