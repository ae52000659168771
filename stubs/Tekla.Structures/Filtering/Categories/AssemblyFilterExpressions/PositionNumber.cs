// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions
{

    /// <summary>The position of the assembly.</summary>
    [Serializable]
    public class PositionNumber : StringFilterExpression
    {
        internal override object GetValue(ModelObject o)
        {
            Assembly assembly = o as Assembly;
            return assembly == null ? null : assembly.GetReportValue("ASSEMBLY_POS");
        }
    }
}
