using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// The base class for all filter expressions. This class cannot be used in filters but it can be cast to a boolean or data filter expression by using e.g. comparison operators. This is useful e.g. in situations where a filter expression needs to be assigned to a collection before the actual filter expression is known but the collection can only contain boolean filter expressions (or data filter expressions).
    /// </summary>
[Serializable]public class TFilterExpression : TExpression, IFilterExpression
    {
/// <summary>
        /// Gets or sets whether the filter expression is enable or disable. If the expression is disable it will not use in ModelObject.Select
        /// </summary>
        public bool IsEnable
        {
            get
            {
                if (obj == null)
                {
                    // A wrapper with no platform expression reports disabled rather than throwing.
                    return false;
                }
                return ((P.FilterExpression)obj).IsEnable;
            }
            set
            {
                // Setting the flag on an empty wrapper has no effect, and a later read returns
                // false.
                if (obj != null)
                {
                    ((P.FilterExpression)obj).IsEnable = value;
                }
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the FilterExpression class.
        /// </summary>
        protected TFilterExpression() : base(null) { }
        /// <summary>
        /// Initializes a new instance of the FilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TFilterExpression(Object obj) : base(obj) { }
    }
}
