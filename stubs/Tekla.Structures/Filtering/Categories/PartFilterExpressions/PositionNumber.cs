// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering.Categories.PartFilterExpressions
{

    /// <summary>The position of the part.</summary>
    [Serializable]
    public class PositionNumber : StringFilterExpression
    {
        internal override object GetValue(ModelObject o)
        {
            Part part = o as Part;
            return part == null ? null : part.GetPartMark();
        }
    }
}
