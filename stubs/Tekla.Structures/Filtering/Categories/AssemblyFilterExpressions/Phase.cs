// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions
{

    /// <summary>The phase number of the assembly.</summary>
    [Serializable]
    public class Phase : NumericFilterExpression
    {
        internal override object GetValue(ModelObject o)
        {
            Assembly assembly = o as Assembly;
            ModelObject main = assembly == null ? null : assembly.GetMainPart();
            return main == null ? null : (object)(double)main.PhaseNumber;
        }
    }
}
