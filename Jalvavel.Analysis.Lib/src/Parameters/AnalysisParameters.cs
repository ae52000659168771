/*
 * Pairs the global and company analysis parameter types in a database-backed base bound to
 * BackendApplication.Analysis.
 */
using ObvaTec.Enums;
using ObvaTec.Parameters;

namespace Jalvavel.Analysis.Lib.Parameters
{
    public class AnalysisParameters : DataBaseApplicationParameters<AnalysisGlobalParameters, AnalysisCompanyParameters>
    {
        public AnalysisParameters() : base(BackendApplication.Analysis) { }
    }
}
