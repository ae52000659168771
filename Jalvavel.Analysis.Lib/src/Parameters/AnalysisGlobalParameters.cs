/*
 * Defines the global analysis parameter set, adding nothing to its parameterless base.
 */
using ObvaTec.Parameters;

namespace Jalvavel.Analysis.Lib.Parameters
{
    public class AnalysisGlobalParameters : ApplicationParameters
    {
        public AnalysisGlobalParameters() : base()
        {
        }
    }
}
