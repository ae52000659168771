// Another version's select query of the treatments that 053's base nesting manager gives its cutting grid's treatment
// search column (FormNestingManager.BuildColumndgvOptimizeCutting); written from that caller. No piece shows the query, so it throws.
using System;

namespace NormeLin.Base.Treatment
{
    public static partial class Treatment_Factory
    {
        public static string RequeteSelect(bool value) => throw new NotImplementedException("Treatment_Factory.RequeteSelect: another version's query; no piece shows it");
    }
}
