// Another version's column of the assembly analysis row, written from its caller (053's project analysis screen, whose progress
// monitor collects it): no assembly analysis query of this version gives an OAC_ID column, so reading it throws.
using System;

namespace NormeLin.Plm.Analysis.AssemblyAnalysis
{
    public partial class AssemblyAnalysis_Row
    {
        public object OAC_ID => throw new NotImplementedException("OAC_ID: no assembly analysis query of this version gives that column");
    }
}
