// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering.Categories.PartFilterExpressions
{

    /// <summary>The phase number of the part.</summary>
    [Serializable]
    public class Phase : NumericFilterExpression
    {
        internal override object GetValue(ModelObject o)
        {
            Part part = o as Part;
            return part == null ? null : (object)(double)part.PhaseNumber;
        }
    }
}
